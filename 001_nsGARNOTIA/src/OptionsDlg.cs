/*
 * Shows a tree of page names on the left and, on the right, a panel in which all three pages are
 * stacked, each docked to fill it. Picking a tree node calls PanelSelected on the page kept in
 * that node's Tag. The public properties forward straight to the page objects and keep no copy of
 * their own. On Load the dialog fills the icon page's list, has each page take its values with
 * UpdateData(false) and selects the first node. OK reverses the direction with UpdateData(true)
 * before setting the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace nsGARNOTIA
{
    /// <summary>
    /// Tools > Options: the pages ConnectionDataPanel, FolderStructurePanel and IconBackgroundsPanel,
    /// chosen in the tree on the left. The caller sets the properties before ShowDialog and reads
    /// them back after OK; Cancel leaves them as they were set.
    /// </summary>
    public class OptionsDlg : System.Windows.Forms.Form
    {
        public OptionsDlg()
        {
            // Builds the pages before anything else can touch them, so the forwarding properties
            // may be set as soon as the constructor returns.
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it was created; the pages and buttons are disposed
            // by base.Dispose through the form's Controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.TreeView m_pagesTreeview;
        private System.Windows.Forms.Panel m_pagePanel;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;

        // required designer variable
        private System.ComponentModel.Container components;

        /// <summary>
        /// the pages; showing one hides the others.
        /// </summary>
        private List<OptionsDlgPanel> m_panelCollection;
        /// <summary>
        /// Each page is also the Tag of its tree node, which is how the AfterSelect handler finds
        /// the page from the node alone.
        /// </summary>
        private ConnectionDataPanel m_connectionDataPanel;
        private FolderStructurePanel m_folderStructurePanel;
        private IconBackgroundsPanel m_iconBackgroundsPanel;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.m_panelCollection = new List<OptionsDlgPanel>();
            this.m_pagesTreeview = new System.Windows.Forms.TreeView();
            this.m_pagePanel = new System.Windows.Forms.Panel();
            this.m_connectionDataPanel = new ConnectionDataPanel(ref this.m_panelCollection);
            this.m_folderStructurePanel = new FolderStructurePanel(ref this.m_panelCollection);
            this.m_iconBackgroundsPanel = new IconBackgroundsPanel(ref this.m_panelCollection);
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_pagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pagesTreeview
            // 
            this.m_pagesTreeview.HideSelection = false;
            this.m_pagesTreeview.Location = new System.Drawing.Point(12, 12);
            this.m_pagesTreeview.Name = "m_pagesTreeview";
            this.m_pagesTreeview.Nodes.Add(new System.Windows.Forms.TreeNode(this.m_connectionDataPanel.Text) { Tag = this.m_connectionDataPanel });
            this.m_pagesTreeview.Nodes.Add(new System.Windows.Forms.TreeNode(this.m_folderStructurePanel.Text) { Tag = this.m_folderStructurePanel });
            this.m_pagesTreeview.Nodes.Add(new System.Windows.Forms.TreeNode(this.m_iconBackgroundsPanel.Text) { Tag = this.m_iconBackgroundsPanel });
            this.m_pagesTreeview.ShowLines = false;
            this.m_pagesTreeview.ShowRootLines = false;
            this.m_pagesTreeview.Size = new System.Drawing.Size(200, 400);
            this.m_pagesTreeview.TabIndex = 0;
            this.m_pagesTreeview.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_pagesTreeview_AfterSelect);
            // 
            // m_pagePanel
            // 
            this.m_pagePanel.Location = new System.Drawing.Point(218, 12);
            this.m_pagePanel.Name = "m_pagePanel";
            this.m_pagePanel.Size = new System.Drawing.Size(400, 400);
            this.m_pagePanel.TabIndex = 1;
            // The pages size themselves from their parent, so each is added before it is docked.
            this.m_pagePanel.Controls.Add(this.m_connectionDataPanel);
            this.m_pagePanel.Controls.Add(this.m_folderStructurePanel);
            this.m_pagePanel.Controls.Add(this.m_iconBackgroundsPanel);
            this.m_connectionDataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_folderStructurePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_iconBackgroundsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_okButton
            // 
            this.m_okButton.Location = new System.Drawing.Point(462, 424);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 24);
            this.m_okButton.TabIndex = 2;
            this.m_okButton.Text = "&OK";
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(543, 424);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 24);
            this.m_cancelButton.TabIndex = 3;
            this.m_cancelButton.Text = "&Cancel";
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // OptionsDlg
            // 
            this.AcceptButton = this.m_okButton;
            this.CancelButton = this.m_cancelButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 460);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_pagePanel);
            this.Controls.Add(this.m_pagesTreeview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.OptionsDlg_Load);
            this.m_pagePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public string HostName
        {
            get { return this.m_connectionDataPanel.HostName; }
            set { this.m_connectionDataPanel.HostName = value; }
        }

        public int PortNo
        {
            get { return this.m_connectionDataPanel.PortNo; }
            set { this.m_connectionDataPanel.PortNo = value; }
        }

        public string CacheFolderPath
        {
            get { return this.m_folderStructurePanel.CacheFolderPath; }
            set { this.m_folderStructurePanel.CacheFolderPath = value; }
        }

        public string Icon_bg_blue
        {
            get { return this.m_iconBackgroundsPanel.Icon_bg_blue; }
            set { this.m_iconBackgroundsPanel.Icon_bg_blue = value; }
        }

        public string Icon_bg_green
        {
            get { return this.m_iconBackgroundsPanel.Icon_bg_green; }
            set { this.m_iconBackgroundsPanel.Icon_bg_green = value; }
        }

        public string Icon_bg_green_grey
        {
            get { return this.m_iconBackgroundsPanel.Icon_bg_green_grey; }
            set { this.m_iconBackgroundsPanel.Icon_bg_green_grey = value; }
        }

        public string Icon_bg_grey
        {
            get { return this.m_iconBackgroundsPanel.Icon_bg_grey; }
            set { this.m_iconBackgroundsPanel.Icon_bg_grey = value; }
        }

        public string Icon_bg_red
        {
            get { return this.m_iconBackgroundsPanel.Icon_bg_red; }
            set { this.m_iconBackgroundsPanel.Icon_bg_red = value; }
        }

        public string Icon_bg_red_grey
        {
            get { return this.m_iconBackgroundsPanel.Icon_bg_red_grey; }
            set { this.m_iconBackgroundsPanel.Icon_bg_red_grey = value; }
        }

        public string Icon_bg_yellow
        {
            get { return this.m_iconBackgroundsPanel.Icon_bg_yellow; }
            set { this.m_iconBackgroundsPanel.Icon_bg_yellow = value; }
        }

        public string Icon_bg_yellow_grey
        {
            get { return this.m_iconBackgroundsPanel.Icon_bg_yellow_grey; }
            set { this.m_iconBackgroundsPanel.Icon_bg_yellow_grey = value; }
        }

        /// <summary>
        /// The properties are set after the constructor, so the pages show them only here. The
        /// icon lists hold the application's background icons and must be filled before the
        /// icon page loads its values.
        /// </summary>
        private void OptionsDlg_Load(object sender, System.EventArgs e)
        {
            MapApplication app = Module1.FindApplication();
            List<IconListItem> icons = new List<IconListItem>();
            foreach (string id in app.GetIconIDs())
            {
                IconListItem iconItem = app.GetIconFromID(id);
                // Only icons whose flags include the background bit reach the icon page; an
                // application with none gives it an empty list.
                if (IconFlags.HasFlag(iconItem.Flags, IconFlags.FlagKeys.FlagKeys_isBackgroundIcon))
                {
                    icons.Add(iconItem);
                }
            }
            this.m_iconBackgroundsPanel.PopulateWithItems(icons);

            // false pushes the stored values into the page controls; m_okButton_Click calls the
            // same methods with true to pull them back.
            this.m_connectionDataPanel.ConnectionDataPanel_UpdateData(false);
            this.m_folderStructurePanel.FolderStructurePanel_UpdateData(false);
            this.m_iconBackgroundsPanel.IconBackgroundsPanel_UpdateData(false);

            // Selecting node 0 raises AfterSelect, so the connection page is the one showing when
            // the dialog opens.
            this.m_pagesTreeview.SelectedNode = this.m_pagesTreeview.Nodes[0];
        }

        /// <summary>
        /// Every node is given a page as its Tag in InitializeComponent; a node added without one
        /// would throw here.
        /// </summary>
        private void m_pagesTreeview_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            ((OptionsDlgPanel)e.Node.Tag).PanelSelected();
        }

        /// <summary>
        /// called when OK button is clicked; takes every page's values into the properties.
        /// </summary>
        private void m_okButton_Click(object sender, System.EventArgs e)
        {
            // m_okButton has no DialogResult of its own, so the dialog closes only when the last
            // line runs, after all three pages have written their values back.
            this.m_connectionDataPanel.ConnectionDataPanel_UpdateData(true);
            this.m_folderStructurePanel.FolderStructurePanel_UpdateData(true);
            this.m_iconBackgroundsPanel.IconBackgroundsPanel_UpdateData(true);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
