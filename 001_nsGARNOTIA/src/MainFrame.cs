/*
 * The main editor window: InitializeComponent builds a left pane with the tree and property views,
 * a right pane with the map tab control and a vertical toolbar, plus a menu strip above and a
 * status strip below. After the controls exist, the constructor creates a MainFrame_Impl for this
 * form. Most menu clicks, toolbar clicks, form lifecycle events and command keys are forwarded to
 * that object, so it holds the behaviour and this class holds the controls. Other code reaches the
 * panes, the status label and the Window menu through the public properties and internal methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace nsGARNOTIA
{
	public class MainFrame: Form
	{
		/// <summary>
		/// Created in the constructor after InitializeComponent, so every handler and property that
		/// reads it assumes construction has finished.
		/// </summary>
		private MainFrame_Impl m_pImpl;
		private SplitContainer splitContainer1;
		private MapTabControl tabControl1;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem newToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		/// <summary>
		/// A MapWndToolStripMenuItem rather than a plain item, so the Window menu's document
		/// entries are handled by that type; the three internal Window-menu methods only forward to
		/// it.
		/// </summary>
		private MapWndToolStripMenuItem windowToolStripMenuItem;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem optionsToolStripMenuItem;
		/// <summary>
		/// A MapPropertiesSplitContainer with horizontal orientation, so its two panels are
		/// stacked; the TreeView and PropertyView properties are read from it.
		/// </summary>
		private MapPropertiesSplitContainer splitContainer2;
		private ToolStripContainer toolStripContainer1;
		private StatusStrip statusStrip1;
		private ToolStripContainer toolStripContainer2;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButton2;
		private ToolStripMenuItem dashboToolStripMenuItem;
		private ToolStripMenuItem publishMapToolStripMenuItem;
		private ToolStripButton toolStripButton1;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton toolStripButton3;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem deleteToolStripMenuItem;
		private ToolStripButton toolStripButton4;
		private ToolStripMenuItem synchronizeConfigToolStripMenuItem;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ToolStripMenuItem importiconsToolStripMenuItem;
		private ToolStripMenuItem importImagesToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolStripButton6;
		private ToolStripMenuItem editToolStripMenuItem;
		private ToolStripMenuItem selectallToolStripMenuItem;
		private ToolStripMenuItem deleteSelectedToolStripMenuItem;
		private ToolStripMenuItem newobjectToolStripMenuItem;
		private ToolStripMenuItem newnetworkToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem newlayerToolStripMenuItem;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainFrame()
		{
			// If InitializeComponent or the MainFrame_Impl constructor throws, succeeded stays
			// false and the finally block releases the partly built form before the exception
			// propagates. On success, disposal is left to whoever owns the form.
			bool succeeded = false;
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

                // Passing this only after InitializeComponent means the impl receives a form whose
                // controls and fields are already set.
                m_pImpl = new MainFrame_Impl(this);
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void CleanUp()
		{
			// Called only from Dispose(true). It disposes the designer container when one was
			// assigned.
			if (components != null) 
			{
				components.Dispose();
			}
		}

		#region Public interface
        public MapApplication Application
        {
            get { return m_pImpl.Application; }
        }

		public MapTreeView TreeView
		{
			get { return splitContainer2.TreeView; }
		}

		public MapPropertyView PropertyView
		{
			get { return splitContainer2.PropertyView; }
		}

		public MapTabControl TabViews
		{
			get { return tabControl1; }
		}

		public ContextMenuStrip EntityContextMenu
		{
			get { return m_pImpl.EntityContextMenu; }
		}
		#endregion

		#region MainFrame public methods
		/// <summary>
		/// The status strip holds only this text-only label, so writing its Text is how status
		/// messages are shown.
		/// </summary>
		internal ToolStripStatusLabel GetStatusLabel()
		{
			return toolStripStatusLabel1;
		}

        internal ContextMenuStrip CreateContextMenu(MapDocument doc)
        {
            return m_pImpl.CreateContextMenu(doc);
        }

		internal void AddDocumentToWindowMenu(MapDocument doc)
		{
			windowToolStripMenuItem.AddDocument(doc);
		}

		internal void RemoveDocumentFromWindowMenu(MapDocument doc)
		{
			windowToolStripMenuItem.RemoveDocument(doc);
		}

		internal void UpdateDocumentsOnWindowMenu()
		{
			windowToolStripMenuItem.UpdateHandler();
		}
		#endregion

		#region System generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainFrame));
            splitContainer1 = new SplitContainer();
            splitContainer2 = new MapPropertiesSplitContainer();
            toolStripContainer2 = new ToolStripContainer();
            tabControl1 = new MapTabControl();
            toolStrip1 = new ToolStrip();
            toolStripButton2 = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            toolStripButton1 = new ToolStripButton();
            toolStripButton4 = new ToolStripButton();
            toolStripButton6 = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            toolStripButton3 = new ToolStripButton();
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            newToolStripMenuItem = new ToolStripMenuItem();
            deleteToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            exitToolStripMenuItem = new ToolStripMenuItem();
            dashboToolStripMenuItem = new ToolStripMenuItem();
            publishMapToolStripMenuItem = new ToolStripMenuItem();
            synchronizeConfigToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            importiconsToolStripMenuItem = new ToolStripMenuItem();
            importImagesToolStripMenuItem = new ToolStripMenuItem();
            editToolStripMenuItem = new ToolStripMenuItem();
            newobjectToolStripMenuItem = new ToolStripMenuItem();
            newnetworkToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            selectallToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            deleteSelectedToolStripMenuItem = new ToolStripMenuItem();
            newlayerToolStripMenuItem = new ToolStripMenuItem();
            toolsToolStripMenuItem = new ToolStripMenuItem();
            optionsToolStripMenuItem = new ToolStripMenuItem();
            windowToolStripMenuItem = new MapWndToolStripMenuItem();
            toolStripContainer1 = new ToolStripContainer();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            ((ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)(splitContainer2)).BeginInit();
            splitContainer2.SuspendLayout();
            toolStripContainer2.ContentPanel.SuspendLayout();
            toolStripContainer2.LeftToolStripPanel.SuspendLayout();
            toolStripContainer2.SuspendLayout();
            toolStrip1.SuspendLayout();
            menuStrip1.SuspendLayout();
            toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            toolStripContainer1.ContentPanel.SuspendLayout();
            toolStripContainer1.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(toolStripContainer2);
            splitContainer1.Size = new System.Drawing.Size(792, 429);
            splitContainer1.SplitterDistance = 163;
            splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new System.Drawing.Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            splitContainer2.Size = new System.Drawing.Size(163, 429);
            splitContainer2.SplitterDistance = 221;
            splitContainer2.TabIndex = 0;
            // 
            // toolStripContainer2
            // 
            // 
            // toolStripContainer2.ContentPanel
            // 
            toolStripContainer2.ContentPanel.Controls.Add(tabControl1);
            toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(601, 404);
            toolStripContainer2.Dock = DockStyle.Fill;
            // 
            // toolStripContainer2.LeftToolStripPanel
            // 
            toolStripContainer2.LeftToolStripPanel.Controls.Add(toolStrip1);
            toolStripContainer2.Location = new System.Drawing.Point(0, 0);
            toolStripContainer2.Name = "toolStripContainer2";
            toolStripContainer2.Size = new System.Drawing.Size(625, 429);
            toolStripContainer2.TabIndex = 1;
            toolStripContainer2.Text = "toolStripContainer2";
            // 
            // tabControl1
            // 
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(601, 404);
            tabControl1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            toolStrip1.Dock = DockStyle.None;
            toolStrip1.Items.AddRange(new ToolStripItem[] {
                toolStripButton2,
                toolStripSeparator4,
                toolStripButton1,
                toolStripButton4,
                toolStripButton6,
                toolStripSeparator3,
                toolStripButton3});
            toolStrip1.Location = new System.Drawing.Point(0, 3);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(24, 115);
            toolStrip1.TabIndex = 0;
            // 
            // toolStripButton2
            // 
            toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton2.Image = (Image)resources.GetObject("toolStripButton2.Image");
            toolStripButton2.ImageTransparentColor = Color.Magenta;
            toolStripButton2.Name = "toolStripButton2";
            toolStripButton2.Size = new System.Drawing.Size(22, 20);
            toolStripButton2.Text = "toolStripButton2";
            toolStripButton2.ToolTipText = "Select";
            toolStripButton2.Click += new System.EventHandler(toolStripButton2_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(22, 6);
            // 
            // toolStripButton1
            // 
            toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton1.Image = (Image)resources.GetObject("toolStripButton1.Image");
            toolStripButton1.ImageTransparentColor = Color.Magenta;
            toolStripButton1.Name = "toolStripButton1";
            toolStripButton1.Size = new System.Drawing.Size(22, 20);
            toolStripButton1.Text = "toolStripButton1";
            toolStripButton1.ToolTipText = "New device";
            toolStripButton1.Click += new System.EventHandler(toolStripButton1_Click);
            // 
            // toolStripButton4
            // 
            toolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton4.Image = (Image)resources.GetObject("toolStripButton4.Image");
            toolStripButton4.ImageTransparentColor = Color.Magenta;
            toolStripButton4.Name = "toolStripButton4";
            toolStripButton4.Size = new System.Drawing.Size(22, 20);
            toolStripButton4.Text = "toolStripButton4";
            toolStripButton4.ToolTipText = "New group";
            toolStripButton4.Click += new System.EventHandler(toolStripButton4_Click);
            // 
            // toolStripButton6
            // 
            toolStripButton6.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton6.Enabled = false;
            toolStripButton6.Image = (Image)resources.GetObject("toolStripButton6.Image");
            toolStripButton6.ImageTransparentColor = Color.Magenta;
            toolStripButton6.Name = "toolStripButton6";
            toolStripButton6.Size = new System.Drawing.Size(22, 20);
            toolStripButton6.Text = "New line";
            toolStripButton6.Visible = false;
            toolStripButton6.Click += new System.EventHandler(toolStripButton6_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(22, 6);
            // 
            // toolStripButton3
            // 
            toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton3.Image = (Image)resources.GetObject("toolStripButton3.Image");
            toolStripButton3.ImageTransparentColor = Color.Magenta;
            toolStripButton3.Name = "toolStripButton3";
            toolStripButton3.Size = new System.Drawing.Size(22, 20);
            toolStripButton3.Text = "toolStripButton3";
            toolStripButton3.ToolTipText = "Delete selected entities";
            toolStripButton3.Click += new System.EventHandler(toolStripButton3_Click);
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] {
                fileToolStripMenuItem,
                dashboToolStripMenuItem,
                editToolStripMenuItem,
                toolsToolStripMenuItem,
                windowToolStripMenuItem});
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(792, 24);
            menuStrip1.TabIndex = 1;
            menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                newToolStripMenuItem,
                deleteToolStripMenuItem,
                toolStripSeparator2,
                exitToolStripMenuItem});
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            fileToolStripMenuItem.Text = "&Maps";
            // 
            // newToolStripMenuItem
            // 
            newToolStripMenuItem.Name = "newToolStripMenuItem";
            newToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            newToolStripMenuItem.Text = "&New";
            newToolStripMenuItem.Click += new System.EventHandler(newToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            deleteToolStripMenuItem.Text = "&Delete";
            deleteToolStripMenuItem.Click += new System.EventHandler(deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            exitToolStripMenuItem.Text = "E&xit";
            exitToolStripMenuItem.Click += new System.EventHandler(exitToolStripMenuItem_Click);
			// 
			// dashboToolStripMenuItem
			// 
			dashboToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                publishMapToolStripMenuItem,
                synchronizeConfigToolStripMenuItem,
                toolStripSeparator1,
                importiconsToolStripMenuItem,
                importImagesToolStripMenuItem});
            dashboToolStripMenuItem.Name = "dashboToolStripMenuItem";
			dashboToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
			dashboToolStripMenuItem.Text = "&QUARALOR";
            // 
            // publishMapToolStripMenuItem
            // 
            publishMapToolStripMenuItem.Name = "publishMapToolStripMenuItem";
			publishMapToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            publishMapToolStripMenuItem.Text = "&Publish map";
            publishMapToolStripMenuItem.Click += new System.EventHandler(publishMapToolStripMenuItem_Click);
            // 
            // synchronizeConfigToolStripMenuItem
            // 
            synchronizeConfigToolStripMenuItem.Name = "synchronizeConfigToolStripMenuItem";
			synchronizeConfigToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            synchronizeConfigToolStripMenuItem.Text = "&Synchronize config";
            synchronizeConfigToolStripMenuItem.Click += new System.EventHandler(synchronizeConfigToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(172, 6);
            // 
            // importiconsToolStripMenuItem
            // 
            importiconsToolStripMenuItem.Name = "importiconsToolStripMenuItem";
			importiconsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			importiconsToolStripMenuItem.Text = "Import &icons";
            importiconsToolStripMenuItem.Click += new System.EventHandler(importiconsToolStripMenuItem_Click);
            // 
            // importImagesToolStripMenuItem
            // 
            importImagesToolStripMenuItem.Name = "importImagesToolStripMenuItem";
			importImagesToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			importImagesToolStripMenuItem.Text = "Import i&mages";
            importImagesToolStripMenuItem.Click += new System.EventHandler(importImagesToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                newobjectToolStripMenuItem,
                newnetworkToolStripMenuItem,
                toolStripSeparator5,
                selectallToolStripMenuItem,
                toolStripSeparator6,
                deleteSelectedToolStripMenuItem,
                newlayerToolStripMenuItem});
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            editToolStripMenuItem.Text = "&Edit";
            // 
            // newobjectToolStripMenuItem
            // 
            newobjectToolStripMenuItem.Name = "newobjectToolStripMenuItem";
            newobjectToolStripMenuItem.ShortcutKeys = Keys.D | Keys.Control;
            newobjectToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            newobjectToolStripMenuItem.Text = "New &device";
            newobjectToolStripMenuItem.Click += new System.EventHandler(newobjectToolStripMenuItem_Click);
            // 
            // newnetworkToolStripMenuItem
            // 
            newnetworkToolStripMenuItem.Name = "newnetworkToolStripMenuItem";
            newnetworkToolStripMenuItem.ShortcutKeys = Keys.R | Keys.Control;
            newnetworkToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            newnetworkToolStripMenuItem.Text = "New g&roup";
            newnetworkToolStripMenuItem.Click += new System.EventHandler(newnetworkToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(174, 6);
            // 
            // selectallToolStripMenuItem
            // 
            selectallToolStripMenuItem.Name = "selectallToolStripMenuItem";
            selectallToolStripMenuItem.ShortcutKeys = Keys.A | Keys.Control;
            selectallToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            selectallToolStripMenuItem.Text = "Select &all";
            selectallToolStripMenuItem.Click += new System.EventHandler(selectallToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(174, 6);
            // 
            // deleteSelectedToolStripMenuItem
            // 
            deleteSelectedToolStripMenuItem.Name = "deleteSelectedToolStripMenuItem";
            deleteSelectedToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            deleteSelectedToolStripMenuItem.Text = "&Delete selection";
            deleteSelectedToolStripMenuItem.Click += new System.EventHandler(deleteSelectedToolStripMenuItem_Click);
            // 
            // newlayerToolStripMenuItem
            // 
            newlayerToolStripMenuItem.Enabled = false;
            newlayerToolStripMenuItem.Name = "newlayerToolStripMenuItem";
            newlayerToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            newlayerToolStripMenuItem.Text = "New &layer";
            newlayerToolStripMenuItem.Visible = false;
            newlayerToolStripMenuItem.Click += new System.EventHandler(newlayerToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                optionsToolStripMenuItem});
            toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            toolsToolStripMenuItem.Text = "&Tools";
            // 
            // optionsToolStripMenuItem
            // 
            optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            optionsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            optionsToolStripMenuItem.Text = "&Options";
            optionsToolStripMenuItem.Click += new System.EventHandler(optionsToolStripMenuItem_Click);
            // 
            // windowToolStripMenuItem
            // 
            windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            windowToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            windowToolStripMenuItem.Text = "&Window";
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            toolStripContainer1.BottomToolStripPanel.Controls.Add(statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            toolStripContainer1.ContentPanel.Controls.Add(splitContainer1);
            toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(792, 429);
            toolStripContainer1.Dock = DockStyle.Fill;
            toolStripContainer1.Location = new System.Drawing.Point(0, 24);
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.Size = new System.Drawing.Size(792, 476);
            toolStripContainer1.TabIndex = 2;
            toolStripContainer1.Text = "toolStripContainer1";
            // 
            // statusStrip1
            //
            statusStrip1.Dock = DockStyle.None;
            statusStrip1.Items.AddRange(new ToolStripItem[] {
                toolStripStatusLabel1});
            statusStrip1.Location = new System.Drawing.Point(0, 0);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(792, 22);
            statusStrip1.TabIndex = 0;
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // MainFrame
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(792, 500);
            Controls.Add(toolStripContainer1);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Name = "MainFrame";
            Text = "Dashboard Map Editor";
            WindowState = FormWindowState.Maximized;
            FormClosing += new FormClosingEventHandler(MainFrame_FormClosing);
            FormClosed += new FormClosedEventHandler(MainFrame_FormClosed);
            Load += new System.EventHandler(MainFrame_Load);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(splitContainer2)).EndInit();
            splitContainer2.ResumeLayout(false);
            toolStripContainer2.ContentPanel.ResumeLayout(false);
            toolStripContainer2.LeftToolStripPanel.ResumeLayout(false);
            toolStripContainer2.LeftToolStripPanel.PerformLayout();
            toolStripContainer2.ResumeLayout(false);
            toolStripContainer2.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            toolStripContainer1.BottomToolStripPanel.PerformLayout();
            toolStripContainer1.ContentPanel.ResumeLayout(false);
            toolStripContainer1.ResumeLayout(false);
            toolStripContainer1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
		}
		#endregion 

		#region Form event handler methods
		private void MainFrame_Load(object sender, System.EventArgs e)
		{
            m_pImpl.FormLoadHandler();
		}		

		private void MainFrame_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Setting Cancel keeps the window open, and FormClosed then does not fire.
			// FormUnloadHandler therefore runs only after FormTryUnloadHandler allowed the close.
			if (!m_pImpl.FormTryUnloadHandler())
			{
				// prevent closing
				e.Cancel = true;
			}
		}

		private void MainFrame_FormClosed(object sender, FormClosedEventArgs e)
		{
            m_pImpl.FormUnloadHandler();
		}

		private void newToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            m_pImpl.FileNewHandler();
		}

		private void openToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            m_pImpl.FileSaveHandler();
		}

		private void saveAsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		private void saveallToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		private void closeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            m_pImpl.FileDeleteHandler();
		}

		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            m_pImpl.FileExitHandler();
		}

        private void publishMapToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            m_pImpl.QUARALORPublishmapHandler();
        }

		private void optionsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            m_pImpl.ToolsOptionsHandler();
		}

		private void toolStripButton2_Click(object sender, System.EventArgs e)
		{
		}

		private void toolStripButton1_Click(object sender, EventArgs e)
		{
            // A toolbar click carries no map position, so Point.Empty (0,0) is passed as the
            // location argument. The group and line buttons do the same.
            m_pImpl.CreateDeviceHandler(Point.Empty);
		}

		private void toolStripButton3_Click(object sender, EventArgs e)
		{
			// Unlike the other buttons, this calls a static method on MapPropertyView instead of
			// going through m_pImpl or the PropertyView instance.
			MapPropertyView.DeleteSelectedNodes(true);
		}

		private void toolStripButton4_Click(object sender, EventArgs e)
		{
            m_pImpl.CreateGroupHandler(Point.Empty);
		}

		private void toolStripButton6_Click(object sender, EventArgs e)
		{
            // toolStripButton6 and newlayerToolStripMenuItem are set hidden and disabled in
            // InitializeComponent, so these handlers run only if other code makes them available.
            m_pImpl.CreateLineHandler(Point.Empty);
		}

		private void synchronizeConfigToolStripMenuItem_Click(object sender, EventArgs e)
		{
            m_pImpl.QUARALORSynchronizeconfigHandler();
		}

		private void importiconsToolStripMenuItem_Click(object sender, EventArgs e)
		{
            m_pImpl.QUARALORImporticonHandler();
		}

		private void importImagesToolStripMenuItem_Click(object sender, EventArgs e)
		{
            m_pImpl.QUARALORImportimageHandler();
		}

		private void selectallToolStripMenuItem_Click(object sender, EventArgs e)
		{
            m_pImpl.EditSelectallHandler();
		}

		private void deleteSelectedToolStripMenuItem_Click(object sender, EventArgs e)
		{
            m_pImpl.EditDeleteselectionHandler();
		}

		private void newobjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
            m_pImpl.EditNewDeviceHandler();
		}

		private void newnetworkToolStripMenuItem_Click(object sender, EventArgs e)
		{
            m_pImpl.EditNewGroupHandler();
		}

		private void newlayerToolStripMenuItem_Click(object sender, EventArgs e)
		{
            m_pImpl.NewLayerHandler();
		}
		#endregion

		#region Message processing and overrides
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The impl sees every command key before the base class processes menu shortcuts. If
            // it consumes Ctrl+D, Ctrl+R or Ctrl+A, the matching Edit menu item's shortcut never
            // fires.
            if (m_pImpl.ProcessCmdKey(ref msg, keyData)) 	
            {
                return true;    // The keystroke was processed and consumed by the control
            }
            else
            {
                // The control did not process the key; pass along to the default handler
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block makes base.Dispose(true) run even when CleanUp throws. The
                // non-disposing path skips CleanUp and only lets the base release its own
                // resources.
                try
                {
                    CleanUp();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
		#endregion
	}	
}
