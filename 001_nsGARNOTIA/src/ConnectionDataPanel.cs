/*
 * Builds an options page for a server host name and port: the constructor fills in defaults,
 * stacks two label and text box rows inside a group box, and hooks resizing. The values live in
 * two fields that HostName and PortNo expose. ConnectionDataPanel_UpdateData moves them between
 * the fields and the text boxes: false pushes the fields into the boxes, true reads the boxes back
 * into the fields.
 */
namespace nsGARNOTIA {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    internal class ConnectionDataPanel: OptionsDlgPanel {
        private GroupBox m_connDataGroupbox;
        private Label m_hostNameLabel;
        private TextBox m_hostNameTextbox;
        private Label m_portNoLabel;
        private TextBox m_portNoTextbox;

        /// <summary>
        /// Working values behind the properties; they change only through the properties or when
        /// UpdateData(true) reads the boxes, not while the user types.
        /// </summary>
        private string m_hostName;
        private int m_portNo;

        public ConnectionDataPanel(ref List<OptionsDlgPanel> panelCollection)
            : base(panelCollection)
        {
            try {
                // On a fresh instance both fields still hold their type defaults (null and 0), so
                // the Misc_Consts defaults are filled in before the text boxes copy them below.
                if (String.IsNullOrEmpty(m_hostName)) {
                    m_hostName = Misc_Consts.DefaultQUARALORHost;
                }
                if (0 == m_portNo) {
                    m_portNo = Misc_Consts.DefaultQUARALORPort;
                }

                #region form
                Name = "ConnectionData";
                Text = "QUARALOR Webhost Connection Data";

                m_connDataGroupbox = new GroupBox();
                int offset = m_connDataGroupbox.Font.Height;
                m_connDataGroupbox.Location = new Point(Margin.Left, Margin.Top);
                m_connDataGroupbox.Size = new Size(256, 256);
                m_connDataGroupbox.Name = "groupBox1";
                m_connDataGroupbox.Text = "Connection Data";
                Controls.Add(m_connDataGroupbox);

                #region control group box children
                offset = m_connDataGroupbox.Font.Height;

                m_hostNameLabel = new Label();
                m_hostNameLabel.Location = new Point(8, offset);
                m_hostNameLabel.AutoSize = true;
                m_hostNameLabel.Name = "label1";
                m_hostNameLabel.Text = "QUARALOR Server Name:";
                m_connDataGroupbox.Controls.Add(m_hostNameLabel);

                // Rows stack downward: each new top is the previous top plus the previous
                // control's height plus the group box's Margin.Top. With a Font.Height of 13, a
                // label 13 high and a margin of 3, the host text box sits at y = 29.
                offset = m_hostNameLabel.Height + m_connDataGroupbox.Margin.Top + offset;

                m_hostNameTextbox = new TextBox();
                m_hostNameTextbox.Location = new Point(8, offset);
                // The 64-pixel width is only a starting value; the SizeChanged handler stretches
                // both text boxes to the group box's width.
                m_hostNameTextbox.Size = new Size(64, m_hostNameLabel.Height);
                m_hostNameTextbox.Name = "textBox1";
                m_hostNameTextbox.Text = m_hostName;
                m_connDataGroupbox.Controls.Add(m_hostNameTextbox);

                offset = m_hostNameTextbox.Height + m_connDataGroupbox.Margin.Top + offset;

                m_portNoLabel = new Label();
                m_portNoLabel.Location = new Point(8, offset);
                m_portNoLabel.AutoSize = true;
                m_portNoLabel.Name = "label2";
                m_portNoLabel.Text = "QUARALOR Server Port Number:";
                m_connDataGroupbox.Controls.Add(m_portNoLabel);

                offset = m_portNoLabel.Height + m_connDataGroupbox.Margin.Top + offset;

                m_portNoTextbox = new TextBox();
                m_portNoTextbox.Location = new Point(8, offset);
                m_portNoTextbox.Size = new Size(64, m_portNoLabel.Height);
                m_portNoTextbox.Name = "textBox2";
                // A zero port shows as an empty box rather than "0".
                m_portNoTextbox.Text = ((0 != m_portNo) ? m_portNo.ToString() : "");
                m_connDataGroupbox.Controls.Add(m_portNoTextbox);
                #endregion
                // Subscribed only after every child exists, because the handler resizes the group
                // box and both text boxes.
                SizeChanged += ConnectionDataPanel_SizeChanged;

                #endregion
            }
            catch {
                // Releases whatever controls were already built, then passes the original
                // exception on unchanged.
                Dispose(true);
                throw;
            }
        }
        
        public string HostName {
            get { return m_hostName; }
            set { m_hostName = value; }
        }

        public int PortNo {
            get { return m_portNo; }
            set { m_portNo = value; }
        }

        /// <summary>
        /// true copies the text boxes into the fields; false writes the fields back into the boxes,
        /// overwriting any unsaved edits.
        /// </summary>
        internal void ConnectionDataPanel_UpdateData(bool saveAndValidate)
        {
            if (saveAndValidate) {
                m_hostName = m_hostNameTextbox.Text;
                int portNo;
                // Text that int.TryParse rejects, such as an empty box or "abc", becomes
                // Misc_Consts.DefaultQUARALORPort instead of failing; leading or trailing spaces
                // are accepted.
                if (!int.TryParse(m_portNoTextbox.Text, out portNo)) {
                    portNo = Misc_Consts.DefaultQUARALORPort;
                }
                m_portNo = portNo;
            }
            else {
                m_hostNameTextbox.Text = m_hostName;
                m_portNoTextbox.Text = m_portNo.ToString();
            }
        }

        private void ConnectionDataPanel_SizeChanged(object sender, EventArgs e)
        {
            // Sizes the group box from Parent, not from this panel, keeping its Location offset as
            // a margin on both sides (<< 1 doubles it). With a 3-pixel offset and a 400 x 300
            // parent the box becomes 394 x 294. Parent must be set when this runs.
            m_connDataGroupbox.Size = new Size(Parent.Width - (m_connDataGroupbox.Location.X << 1), Parent.Height - (m_connDataGroupbox.Location.Y << 1));

            // Each text box keeps its 8-pixel left inset on the right as well, so in a 394-wide
            // box it becomes 378 wide; the port box simply copies the host box's width.
            m_hostNameTextbox.Width = m_connDataGroupbox.Width - (m_hostNameTextbox.Left << 1);
            m_portNoTextbox.Width = m_hostNameTextbox.Width;
        }
    }
}
