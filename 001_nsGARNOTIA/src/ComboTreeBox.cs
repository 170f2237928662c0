/*
 * A combo-box-like control whose drop-down shows a tree instead of a list. A tool strip holds
 * either an editable text box or a fixed label, chosen by DropDownStyle, next to a drop-down
 * button whose drop-down hosts a ToolStripTreeView. A mouse click on a node sets a flag. The
 * tree's AfterSelect handler then copies the node text into both boxes, closes the drop-down and
 * raises SelectionChangeCommitted. Closing the drop-down clears the flag, and resizing recomputes
 * both boxes' widths to fill the space left of the button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace nsGARNOTIA
{
	public class ComboTreeBox : UserControl
	{
		public event EventHandler SelectionChangeCommitted;

		public ComboTreeBox()
		{
			InitializeComponent();
			Construct();
		}

		/// <summary>
		/// Drop-down size is held by the hosted tree, so both size properties pass straight through
		/// to it.
		/// </summary>
		public int DropDownHeight
		{
			get
			{
				return m_treeView.TreeViewHeight;
			}

			set
			{
				m_treeView.TreeViewHeight = value;
			}
		}

		public int DropDownWidth
		{
			get
			{
				return m_treeView.TreeViewWidth;
			}

			set
			{
				m_treeView.TreeViewWidth = value;
			}
		}

		/// <summary>
		/// Simple and DropDown both show the text box, and DropDownList shows the label. The box
		/// taken off the strip stays alive and is disposed in Dispose.
		/// </summary>
		public ComboBoxStyle DropDownStyle
		{	// hide editbox if not in _DROPDOWN style
			get
			{
				return m_comboBoxStyle;
			}

			set
			{
				m_comboBoxStyle = value;
				ToolStripItem oldItemBox = m_itemBox;

				// The index is read before m_itemBox changes. The new box can then be inserted at
				// the old box's place, left of the button, before the old one is removed.
				int index = m_toolStrip.Items.IndexOf(oldItemBox);

				switch (value)
				{
				case ComboBoxStyle.Simple:
					m_itemBox = m_textBox;
					break;
				case ComboBoxStyle.DropDown:
					m_itemBox = m_textBox;
					break;
				case ComboBoxStyle.DropDownList:
					m_itemBox = m_labelBox;
					break;
				}

				ToolStripItem newItemBox = m_itemBox;
				// Re-setting the same style, or switching between Simple and DropDown, leaves the
				// strip untouched.
				if (oldItemBox != newItemBox)
				{
					m_toolStrip.Items.Insert(index, newItemBox);
					m_toolStrip.Items.Remove(oldItemBox);
				}
			}
		}

		public override string Text
		{
			get
			{
				// Reads whichever box is on the strip, so in DropDownList style this is the
				// label's text.
				return m_itemBox.Text;
			}

			set
			{
				// Null or empty clears the hosted TextBox directly. The label always receives the
				// value as given, so both boxes agree after every set.
				if (string.IsNullOrEmpty(value))
				{
					m_textBox.TextBox.Clear();
				}
				else
				{	// note: TextBox's Text property is not virtual
					((ToolStripControlHost)m_textBox).Text = value;
				}

				m_labelBox.Text = value;
			}
		}

		public TreeNodeCollection TreeNodes
		{
			get
			{
				return m_treeView.Nodes;
			}
		}

		public TreeNode SelectedTreeNode
		{
			get
			{
				return m_treeView.SelectedNode;
			}

			set
			{
				m_treeView.SelectedNode = value;
			}
		}

		public void Clear()
		{
			TreeNodes.Clear();
			Text = string.Empty;
		}

		/// <summary>
		/// Walks the tree depth-first without recursion. The stack keeps each parent level's
		/// enumerator while a child collection is walked, and popping resumes at the parent's next
		/// sibling. For example, with roots A (children A1, A2) and B, searching "B" visits A, A1,
		/// A2, B. Matching uses String.CompareTo equal to zero, and the first match wins. The
		/// result is null once the root enumerator is exhausted.
		/// </summary>
		public TreeNode FindStringExact(string s)
		{
			Stack<IEnumerator> stack = new Stack<IEnumerator>();
			IEnumerator enumerator = m_treeView.Nodes.GetEnumerator();

			while (true)
			{
				if (enumerator.MoveNext())
				{
					TreeNode node = (TreeNode)enumerator.Current;
					if (node.Text.CompareTo(s) == 0)
					{
						return node;
					}

					if (node.Nodes.Count > 0)
					{
						stack.Push(enumerator);
						enumerator = node.Nodes.GetEnumerator();
					}
				}
				else
				{
					if (stack.Count <= 0)
					{
						return null;
					}

					enumerator = stack.Pop();
				}
			}
		}

		/// <summary>
		/// No click arms the commit here, so AfterSelect neither closes anything nor raises
		/// SelectionChangeCommitted. The text is set directly instead, or cleared with the
		/// selection set to null when nothing matches.
		/// </summary>
		public void SelectTreeNodeByStringExact(string s)
		{
			TreeNode treeNode = FindStringExact(s);
			SelectedTreeNode = treeNode;

			if (treeNode == null)
			{
				Text = string.Empty;
			}
			else
			{
				Text = treeNode.Text;
			}
		}

		protected virtual void OnSelectionChangeCommitted(EventArgs e)
		{
			EventHandler handler = SelectionChangeCommitted;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{	// Dispose of member components
					components.Dispose();
				}
				// Neither the drop-down with its tree nor the box that DropDownStyle took off
				// the strip is a child of this control.
				m_dropDown.Dispose();
				m_treeView.Dispose();
				m_textBox.Dispose();
				m_labelBox.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "ComboTreeBox";
			this.SizeChanged += new EventHandler(this.ComboTreeBox_SizeChanged);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// DropDown is the starting style, so the text box is the first item added to the strip.
		/// The label has AutoSize off so that ComboTreeBox_SizeChanged can set its width.
		/// </summary>
		private void Construct()
		{
			m_modified = false;
			m_comboBoxStyle = ComboBoxStyle.DropDown;
			m_toolStrip = new ToolStrip();
			m_textBox = new ToolStripTextBox();
			m_labelBox = new ToolStripLabel();
			m_labelBox.AutoSize = false;
			m_labelBox.TextAlign = ContentAlignment.MiddleLeft;

			switch (m_comboBoxStyle)
			{
			case ComboBoxStyle.Simple:
				m_itemBox = m_textBox;
				break;
			case ComboBoxStyle.DropDown:
				m_itemBox = m_textBox;
				break;
			case ComboBoxStyle.DropDownList:
				m_itemBox = m_labelBox;
				break;
			}

			m_dropDownButton = new ToolStripDropDownButton();
			m_dropDown = new ToolStripDropDown();
			m_treeView = new ToolStripTreeView();

			m_toolStrip.SuspendLayout();
			this.SuspendLayout();

			m_dropDown.AutoClose = true;
			m_dropDown.AutoSize = true;

			m_dropDownButton.DropDown = m_dropDown;
			// BelowLeft opens the tree below the button and extends it leftwards, under the text
			// area.
			m_dropDownButton.DropDownDirection = ToolStripDropDownDirection.BelowLeft;
			m_dropDownButton.ShowDropDownArrow = true;

			m_dropDown.Items.AddRange(new ToolStripItem[] { m_treeView });
			m_toolStrip.Items.AddRange(new ToolStripItem[] { m_itemBox, m_dropDownButton });
			this.Controls.Add(m_toolStrip);

			// The label-click, Opening, Opened and Closing handlers do nothing. Only Closed and
			// the two tree handlers affect state.
			m_labelBox.Click += new EventHandler(ToolStripLabel_Click);
			m_dropDown.Opening += new CancelEventHandler(ToolStripDropDown_Opening);
			m_dropDown.Opened += new EventHandler(ToolStripDropDown_Opened);
			m_dropDown.Closing += new ToolStripDropDownClosingEventHandler(ToolStripDropDown_Closing);
			m_dropDown.Closed += new ToolStripDropDownClosedEventHandler(ToolStripDropDown_Closed);
			m_treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeView_NodeMouseClick);
			m_treeView.AfterSelect += new TreeViewEventHandler(TreeView_AfterSelect);

			m_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			BorderStyle = BorderStyle.FixedSingle;

			m_toolStrip.ResumeLayout(false);
			m_toolStrip.PerformLayout();
			this.ResumeLayout(false);
		}

		private void ToolStripLabel_Click(object sender, EventArgs e)
		{
		}

		private void ToolStripDropDown_Opening(object sender, CancelEventArgs e)
		{
		}

		private void ToolStripDropDown_Opened(object sender, EventArgs e)
		{
		}

		private void ToolStripDropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
		{
		}

		private void ToolStripDropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			// Clears a flag armed by a click that never led to a commit, so it cannot carry over
			// to the next opening.
			m_modified = false;
		}

		private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Only a mouse click on a node whose text differs from the current text arms the
			// commit. Selecting by keyboard only closes the list and raises no event; a selection
			// no user made (SelectedTreeNode, or the tree re-selecting its node when the list
			// first opens and the tree's handle is created) leaves the list as it is.
			m_modified = Text != e.Node.Text;
		}

		private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// The flag is cleared before the text is set and the event raised. A selection caused
			// from inside the handler therefore does not commit again.
			if (m_modified)
			{
				m_modified = false;
				Text = e.Node.Text;
				m_dropDownButton.HideDropDown();
				OnSelectionChangeCommitted(new EventArgs());
			}
			else if (e.Action != TreeViewAction.Unknown)
			{
				// A user selection that did not arm the commit, such as one made by keyboard, only
				// closes the list.
				m_dropDownButton.HideDropDown();
			}
		}

		private void ComboTreeBox_SizeChanged(object sender, EventArgs e)
		{
			// InitializeComponent subscribes this handler before Construct creates the strip's
			// items, so these fields may still be null here.
			if (m_itemBox != null && m_dropDownButton != null)
			{
				int buttonWidth = m_dropDownButton.Width;

				int textBoxX = m_textBox.TextBox.Location.X;
				int itemMarginLeft = m_itemBox.Margin.Left;
				int itemMarginRight = m_itemBox.Margin.Right;

				int labelX = m_labelBox.Bounds.X;
				int labelMarginLeft = m_labelBox.Margin.Left;
				int labelMarginRight = m_labelBox.Margin.Right;

				int border;
				if (BorderStyle == BorderStyle.Fixed3D)
				{
					border = SystemInformation.Border3DSize.Width;
				}
				else if (BorderStyle == BorderStyle.FixedSingle)
				{
					border = SystemInformation.BorderSize.Width;
				}
				else
				{
					border = 0;
				}

				// For example, with Width 200 and a FixedSingle border of 1, clientWidth is 198.
				// With box X 0, margins 1 and 1 and a button width of 20, the text box width is
				// 198-1-1-0-20 = 176. The label is narrower by a further 3.
				int clientWidth = this.Width - border * 2;
				m_textBox.TextBox.Width = clientWidth - itemMarginRight - itemMarginLeft - textBoxX - buttonWidth;
				m_labelBox.Width = clientWidth - labelMarginRight - labelMarginLeft - labelX - buttonWidth - 3;
				m_toolStrip.PerformLayout();
			}
		}

		private Container components;
		private ComboBoxStyle m_comboBoxStyle;
		private ToolStrip m_toolStrip;
		private ToolStripTextBox m_textBox;
		private ToolStripLabel m_labelBox;
		/// <summary>
		/// Whichever of m_textBox and m_labelBox is currently on the strip. Text reads from it.
		/// </summary>
		private ToolStripItem m_itemBox;
		private ToolStripDropDownButton m_dropDownButton;
		private ToolStripDropDown m_dropDown;
		private ToolStripTreeView m_treeView;
		/// <summary>
		/// Set by a mouse click on a node whose text differs from Text, then consumed by
		/// AfterSelect or cleared when the drop-down closes.
		/// </summary>
		private bool m_modified;
	}
}
