/*
 * Builds an options page for one cache folder path: a group box holding a label, a text box and a
 * "..." button that opens a folder browser. The path lives in m_cacheFolderPath, exposed by
 * CacheFolderPath. FolderStructurePanel_UpdateData copies it between the field and the text box,
 * while choosing a folder through the button writes both at once. Resizing stretches the text box
 * and keeps the button at its right end.
 */
namespace nsGARNOTIA {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    internal class FolderStructurePanel : OptionsDlgPanel {
        private GroupBox m_cacheFoldersGroupbox;
        private Label m_cacheFolderPathLabel;
        private TextBox m_cacheFolderPathTextbox;
        private Button m_cacheFolderPathButton;

        private string m_cacheFolderPath;

        public FolderStructurePanel(ref List<OptionsDlgPanel> panelCollection)
            : base(panelCollection)
        {
            try {
                // The field is still null on a new instance, so the default becomes a "cache"
                // folder under the application's startup directory.
                if (String.IsNullOrEmpty(m_cacheFolderPath)) {
                    m_cacheFolderPath = Application.StartupPath + "\\cache";
                }

                // Layout is suspended while the controls are added and resumed at the end, so
                // positions are worked out in one pass.
                SuspendLayout();

                #region form
                Name = "FolderStructure";
                Text = "Folder Structure";

                m_cacheFoldersGroupbox = new GroupBox();
                int offset = m_cacheFoldersGroupbox.Font.Height;
                m_cacheFoldersGroupbox.Location = new Point(Margin.Left, Margin.Top);
                m_cacheFoldersGroupbox.Size = new Size(256, 256);
                m_cacheFoldersGroupbox.Name = "groupBox1";
                m_cacheFoldersGroupbox.Text = "Cache Folders";
                Controls.Add(m_cacheFoldersGroupbox);

                #region control group box children
                offset = m_cacheFoldersGroupbox.Font.Height;

                m_cacheFolderPathLabel = new Label();
                m_cacheFolderPathLabel.Location = new Point(8, offset);
                m_cacheFolderPathLabel.AutoSize = true;
                m_cacheFolderPathLabel.Name = "label1";
                m_cacheFolderPathLabel.Text = "Cache Folder Path:";
                m_cacheFoldersGroupbox.Controls.Add(m_cacheFolderPathLabel);

                // The text box goes below the label: the previous top plus the label's height plus
                // the group box's Margin.Top.
                offset = m_cacheFolderPathLabel.Height + m_cacheFoldersGroupbox.Margin.Top + offset;

                m_cacheFolderPathTextbox = new TextBox();
                m_cacheFolderPathTextbox.Location = new Point(8, offset);
                m_cacheFolderPathTextbox.Size = new Size(64, m_cacheFolderPathLabel.Height);
                m_cacheFolderPathTextbox.Name = "textBox1";
                m_cacheFolderPathTextbox.Text = m_cacheFolderPath;
                m_cacheFoldersGroupbox.Controls.Add(m_cacheFolderPathTextbox);

                // Provisional left edge to the right of the 64-pixel text box; the SizeChanged
                // handler later moves the button to the text box's right edge.
                int buttonLeft = m_cacheFoldersGroupbox.Margin.Left + m_cacheFolderPathTextbox.Width + 8;

                m_cacheFolderPathButton = new Button();
                m_cacheFolderPathButton.Location = new Point(buttonLeft, offset);
                m_cacheFolderPathButton.Size = new Size(16, m_cacheFolderPathTextbox.Height);
                m_cacheFolderPathButton.Name = "button1";
                m_cacheFolderPathButton.Text = "...";
                m_cacheFoldersGroupbox.Controls.Add(m_cacheFolderPathButton);
                Size sz = TextRenderer.MeasureText(m_cacheFolderPathButton.Text, m_cacheFolderPathButton.Font);

                int xPad = m_cacheFolderPathTextbox.Left << 1;
                // The button's width is its caption measured in its own font plus twice the text
                // box's left inset (16). A caption 15 pixels wide gives a 31-pixel button.
                m_cacheFolderPathButton.Width = sz.Width + xPad;
                #endregion

                // Both handlers are attached only after all the controls they touch exist.
                SizeChanged += FolderStructurePanel_SizeChanged;
                m_cacheFolderPathButton.Click += FolderStructurePanel_CacheFolderPathButton_Click;
                #endregion

                // Passing true performs the pending layout immediately.
                ResumeLayout(true);
            }
            catch {
                // Frees the partly built controls, then rethrows the original exception.
                Dispose(true);
                throw;
            }
        }

        public string CacheFolderPath {
            get { return m_cacheFolderPath; }
            set { m_cacheFolderPath = value; }
        }

        internal void FolderStructurePanel_UpdateData(bool saveAndValidate)
        {
            // true takes the typed path into the field; false puts the field back into the text
            // box, discarding edits.
            if (saveAndValidate) {
                m_cacheFolderPath = m_cacheFolderPathTextbox.Text;
            }
            else {
                m_cacheFolderPathTextbox.Text = m_cacheFolderPath;
            }
        }

        private void FolderStructurePanel_SizeChanged(object sender, EventArgs e)
        {
            int xOffset = m_cacheFoldersGroupbox.Location.X << 1;
            int width = Parent.Width - xOffset;
            int yOffset = m_cacheFoldersGroupbox.Location.Y << 1;
            int height = Parent.Height - yOffset;
            // The row is the group box width less the 8-pixel inset on each side, and the text box
            // gets what the button leaves. With a 400-wide parent, a 3-pixel offset and a 31-wide
            // button: width 394, rowWidth 378, text box 347 wide from x 8 to 355, button from 355
            // to 386, leaving 8 pixels on the right.
            int rowWidth = width - (m_cacheFolderPathTextbox.Left << 1);

            m_cacheFoldersGroupbox.Size = new Size(width, height);
            m_cacheFolderPathTextbox.Width = rowWidth - m_cacheFolderPathButton.Width;
            // The button follows the text box's new right edge on the same row.
            m_cacheFolderPathButton.Location = new Point(m_cacheFolderPathTextbox.Right, m_cacheFolderPathTextbox.Top);
        }
        private void FolderStructurePanel_CacheFolderPathButton_Click(object sender, EventArgs e)
        {
            // Browsing starts at My Computer, preselects the current path and allows new folders
            // to be created.
            FolderBrowserDialog dlg = new FolderBrowserDialog {
                RootFolder = Environment.SpecialFolder.MyComputer,
                SelectedPath = m_cacheFolderPath,
                ShowNewFolderButton = true
            };

            if (DialogResult.OK == dlg.ShowDialog(this)) {
                // On OK the chosen path goes into both the field and the text box, so it is stored
                // without waiting for UpdateData(true); any other result changes nothing.
                m_cacheFolderPathTextbox.Text = m_cacheFolderPath = dlg.SelectedPath;
            }
            dlg.Dispose();
        }
    }
}
