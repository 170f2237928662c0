using System;
using System.Windows.Forms;

/// <summary>
/// Hosts a TreeView in a tool strip, exposes its size, nodes and chosen node, and re-raises its
/// events so callers never reach the tree directly.
/// </summary>
class ToolStripTreeView : ToolStripControlHost
{
    public ToolStripTreeView()
        : base(new TreeView())
    {
        try
        {
            // Keeps the chosen node highlighted after focus leaves the tree, which happens as soon
            // as the user moves the pointer back to the menu or toolbar.
            TreeView.HideSelection = false;
        }
        catch
        {
            // If setting a property on the new tree throws, the host already owns that tree, so
            // disposing here releases it before the exception is rethrown to the caller.
            this.Dispose(true);
            throw;
        }

    }

    /// <summary>
    /// The host created the control as a TreeView in the constructor, so this cast holds for the
    /// life of the item.
    /// </summary>
    protected TreeView TreeView
    {
        get { return (TreeView)Control; }
    }

    /// <summary>
    /// Sizes the hosted tree directly, which sets how much room the drop-down gives the list.
    /// </summary>
    public int TreeViewHeight
    {
        get { return this.TreeView.Height; }
        set { this.TreeView.Height = value; }
    }

    public int TreeViewWidth
    {
        get { return this.TreeView.Width; }
        set { this.TreeView.Width = value; }
    }

    public event TreeViewEventHandler AfterCheck;

    public event TreeViewEventHandler AfterCollapse;

    public event TreeViewEventHandler AfterExpand;

    public event NodeLabelEditEventHandler AfterLabelEdit;

    public event TreeViewEventHandler AfterSelect;

    public event EventHandler BackgroundImageChanged;

    public event EventHandler BackgroundImageLayoutChanged;

    public event TreeViewCancelEventHandler BeforeCheck;

    public event TreeViewCancelEventHandler BeforeCollapse;

    public event TreeViewCancelEventHandler BeforeExpand;

    public event NodeLabelEditEventHandler BeforeLabelEdit;

    public event TreeViewCancelEventHandler BeforeSelect;

    public event DrawTreeNodeEventHandler DrawNode;

    public event ItemDragEventHandler ItemDrag;

    public event TreeNodeMouseClickEventHandler NodeMouseClick;

    public event TreeNodeMouseClickEventHandler NodeMouseDoubleClick;

    public event TreeNodeMouseHoverEventHandler NodeMouseHover;

    public event EventHandler PaddingChanged;

    /// <summary>
    /// The base class calls this when the hosted control is attached, and
    /// OnUnsubscribeControlEvents when it is detached. Each handler added here must be removed
    /// there with the same method, or the tree keeps a reference to this item and its events fire
    /// twice after a later attach.
    /// </summary>
    protected override void OnSubscribeControlEvents(Control control)
    {
        // Call the base so the base events are connected.
        base.OnSubscribeControlEvents(control);

        // Cast the control to a TreeView control.
        TreeView treeView = (TreeView)control;
        // Every tree event is passed on with the tree as sender, so subscribers receive the
        // TreeView and not this item.
        treeView.AfterCheck += new TreeViewEventHandler(AfterCheckHandler);
        treeView.AfterCollapse += new TreeViewEventHandler(AfterCollapseHandler);
        treeView.AfterExpand += new TreeViewEventHandler(AfterExpandHandler);
        treeView.AfterLabelEdit += new NodeLabelEditEventHandler(AfterLabelEditHandler);
        treeView.AfterSelect += new TreeViewEventHandler(AfterSelectHandler);
        treeView.BackgroundImageChanged += new EventHandler(BackgroundImageChangedHandler);
        treeView.BackgroundImageLayoutChanged += new EventHandler(BackgroundImageLayoutChangedHandler);
        treeView.BeforeCheck += new TreeViewCancelEventHandler(BeforeCheckHandler);
        treeView.BeforeCollapse += new TreeViewCancelEventHandler(BeforeCollapseHandler);
        treeView.BeforeExpand += new TreeViewCancelEventHandler(BeforeExpandHandler);
        treeView.BeforeLabelEdit += new NodeLabelEditEventHandler(BeforeLabelEditHandler);
        treeView.BeforeSelect += new TreeViewCancelEventHandler(BeforeSelectHandler);
        treeView.DrawNode += new DrawTreeNodeEventHandler(DrawNodeHandler);
        treeView.ItemDrag += new ItemDragEventHandler(ItemDragHandler);
        treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(NodeMouseClickHandler);
        treeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(NodeMouseDoubleClickHandler);
        treeView.NodeMouseHover += new TreeNodeMouseHoverEventHandler(NodeMouseHoverHandler);
        treeView.PaddingChanged += new EventHandler(PaddingChangedHandler);
    }

    /// <summary>
    /// Removing a new delegate works because delegates built on the same target and method compare
    /// equal, so each line removes the handler added in OnSubscribeControlEvents.
    /// </summary>
    protected override void OnUnsubscribeControlEvents(Control control)
    {
        // Call the base method so the basic events are unsubscribed.
        base.OnUnsubscribeControlEvents(control);

        // Cast the control to a TreeView control.
        TreeView treeView = (TreeView)control;

        // Unsubscribe all events.
        treeView.AfterCheck -= new TreeViewEventHandler(AfterCheckHandler);
        treeView.AfterCollapse -= new TreeViewEventHandler(AfterCollapseHandler);
        treeView.AfterExpand -= new TreeViewEventHandler(AfterExpandHandler);
        treeView.AfterLabelEdit -= new NodeLabelEditEventHandler(AfterLabelEditHandler);
        treeView.AfterSelect -= new TreeViewEventHandler(AfterSelectHandler);
        treeView.BackgroundImageChanged -= new EventHandler(BackgroundImageChangedHandler);
        treeView.BackgroundImageLayoutChanged -= new EventHandler(BackgroundImageLayoutChangedHandler);
        treeView.BeforeCheck -= new TreeViewCancelEventHandler(BeforeCheckHandler);
        treeView.BeforeCollapse -= new TreeViewCancelEventHandler(BeforeCollapseHandler);
        treeView.BeforeExpand -= new TreeViewCancelEventHandler(BeforeExpandHandler);
        treeView.BeforeLabelEdit -= new NodeLabelEditEventHandler(BeforeLabelEditHandler);
        treeView.BeforeSelect -= new TreeViewCancelEventHandler(BeforeSelectHandler);
        treeView.DrawNode -= new DrawTreeNodeEventHandler(DrawNodeHandler);
        treeView.ItemDrag -= new ItemDragEventHandler(ItemDragHandler);
        treeView.NodeMouseClick -= new TreeNodeMouseClickEventHandler(NodeMouseClickHandler);
        treeView.NodeMouseDoubleClick -= new TreeNodeMouseClickEventHandler(NodeMouseDoubleClickHandler);
        treeView.NodeMouseHover -= new TreeNodeMouseHoverEventHandler(NodeMouseHoverHandler);
        treeView.PaddingChanged -= new EventHandler(PaddingChangedHandler);
    }
    #region Event Handlers

    /// <summary>
    /// This method will handle the AfterCheck event of the tree view.
    /// </summary>
    private void AfterCheckHandler(object sender, TreeViewEventArgs e)
    {
        // An event with no subscribers is null, so each handler checks before invoking.
        if (AfterCheck != null)
            AfterCheck(sender, e);
    }

    /// <summary>
    /// This method will handle the AfterCollapse event of the tree view.
    /// </summary>
    private void AfterCollapseHandler(object sender, TreeViewEventArgs e)
    {
        if (AfterCollapse != null)
            AfterCollapse(sender, e);
    }

    /// <summary>
    /// This method will handle the AfterExpand event of the tree view.
    /// </summary>
    private void AfterExpandHandler(object sender, TreeViewEventArgs e)
    {
        if (AfterExpand != null)
            AfterExpand(sender, e);
    }

    /// <summary>
    /// This method will handle the AfterLabelEdit event of the tree view.
    /// </summary>
    private void AfterLabelEditHandler(object sender, NodeLabelEditEventArgs e)
    {
        if (AfterLabelEdit != null)
            AfterLabelEdit(sender, e);
    }

    /// <summary>
    /// This method will handle the AfterSelect event of the tree view.
    /// </summary>
    private void AfterSelectHandler(object sender, TreeViewEventArgs e)
    {
        if (AfterSelect != null)
            AfterSelect(sender, e);
    }

    /// <summary>
    /// This method will handle the BackgroundImageChanged event of the tree view.
    /// </summary>
    private void BackgroundImageChangedHandler(object sender, EventArgs e)
    {
        if (BackgroundImageChanged != null)
            BackgroundImageChanged(sender, e);
    }

    /// <summary>
    /// This method will handle the BackgroundImageLayoutChanged event of the tree view.
    /// </summary>
    private void BackgroundImageLayoutChangedHandler(object sender, EventArgs e)
    {
        if (BackgroundImageLayoutChanged != null)
            BackgroundImageLayoutChanged(sender, e);
    }

    /// <summary>
    /// This method will handle the BeforeCheck event of the tree view.
    /// </summary>
    private void BeforeCheckHandler(object sender, TreeViewCancelEventArgs e)
    {
        // Handlers receive the tree's own cancel arguments, so setting Cancel in a subscriber
        // stops the tree's check.
        if (BeforeCheck != null)
            BeforeCheck(sender, e);
    }

    /// <summary>
    /// This method will handle the BeforeCollapse event of the tree view.
    /// </summary>
    private void BeforeCollapseHandler(object sender, TreeViewCancelEventArgs e)
    {
        // Cancel set by a subscriber reaches the tree and keeps the node open.
        if (BeforeCollapse != null)
            BeforeCollapse(sender, e);
    }

    /// <summary>
    /// This method will handle the BeforeExpand event of the tree view.
    /// </summary>
    private void BeforeExpandHandler(object sender, TreeViewCancelEventArgs e)
    {
        // Cancel set by a subscriber reaches the tree and keeps the node closed.
        if (BeforeExpand != null)
            BeforeExpand(sender, e);
    }

    /// <summary>
    /// This method will handle the BeforeLabelEdit event of the tree view.
    /// </summary>
    private void BeforeLabelEditHandler(object sender, NodeLabelEditEventArgs e)
    {
        // Handlers receive the tree's own edit arguments, so setting CancelEdit blocks the edit.
        if (BeforeLabelEdit != null)
            BeforeLabelEdit(sender, e);
    }

    /// <summary>
    /// This method will handle the BeforeSelect event of the tree view.
    /// </summary>
    private void BeforeSelectHandler(object sender, TreeViewCancelEventArgs e)
    {
        // Cancel set by a subscriber reaches the tree and keeps the old selection.
        if (BeforeSelect != null)
            BeforeSelect(sender, e);
    }


    /// <summary>
    /// This method will handle the DrawNode event of the tree view.
    /// </summary>
    private void DrawNodeHandler(object sender, DrawTreeNodeEventArgs e)
    {
        // The tree raises DrawNode only when its DrawMode is not Normal.
        if (DrawNode != null)
            DrawNode(sender, e);
    }


    /// <summary>
    /// This method will handle the ItemDrag event of the tree view.
    /// </summary>
    private void ItemDragHandler(object sender, ItemDragEventArgs e)
    {
        if (ItemDrag != null)
            ItemDrag(sender, e);
    }



    /// <summary>
    /// This method will handle the NodeMouseClick event of the tree view.
    /// </summary>
    private void NodeMouseClickHandler(object sender, TreeNodeMouseClickEventArgs e)
    {
        if (NodeMouseClick != null)
            NodeMouseClick(sender, e);
    }

    /// <summary>
    /// This method will handle the NodeMouseDoubleClick event of the tree view.
    /// </summary>
    private void NodeMouseDoubleClickHandler(object sender, TreeNodeMouseClickEventArgs e)
    {
        if (NodeMouseDoubleClick != null)
            NodeMouseDoubleClick(sender, e);
    }

    /// <summary>
    /// This method will handle the NodeMouseHover event of the tree view.
    /// </summary>
    private void NodeMouseHoverHandler(object sender, TreeNodeMouseHoverEventArgs e)
    {
        if (NodeMouseHover != null)
            NodeMouseHover(sender, e);
    }



    /// <summary>
    /// This method will handle the PaddingChanged event of the tree view.
    /// </summary>
    private void PaddingChangedHandler(object sender, EventArgs e)
    {
        if (PaddingChanged != null)
            PaddingChanged(sender, e);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Returns the tree's live collection, so nodes added or removed through it appear in the tree
    /// at once.
    /// </summary>
    public TreeNodeCollection Nodes
    {
        get { return this.TreeView.Nodes; }
    }

    /// <summary>
    /// Null clears the selection, and a node must belong to this tree to be selected.
    /// </summary>
    public TreeNode SelectedNode
    {
        get { return this.TreeView.SelectedNode; }
        set
        {
            TreeView tv = this.TreeView;
            // Assigning only on a real change stops the tree from raising BeforeSelect and
            // AfterSelect again when a caller sets the node that is already chosen.
            if (tv.SelectedNode != value)
                tv.SelectedNode = value;
        }
    }

    #endregion


}
