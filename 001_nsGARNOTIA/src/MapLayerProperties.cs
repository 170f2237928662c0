/*
 * A MapOptionsPanel page that edits the "name" and "zindex" attributes of the XmlNode it is bound
 * to. The constructor lays out a group box with a label and text box for each value, wires the
 * text boxes to the base class's edit handlers and registers MapLayerProperties_UpdateData on the
 * base update delegate. UpdateData(false) copies the attributes into the boxes and
 * UpdateData(true) writes them back. OK saves and then renames the selected tree node; Cancel
 * reloads the stored values. Both buttons start disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace nsGARNOTIA
{
    /// <summary>
    /// This Panel sets common Map-Layer Properties:
    ///     - DisplayName (displayed in the TreeView)
    ///     - ZIndex (default Layer ist 0)
    /// </summary>
    class MapLayerProperties : MapOptionsPanel
    {
        private System.Windows.Forms.GroupBox m_mapPropertiesGroupbox;
        private System.Windows.Forms.Label m_layerNameLabel;
        private System.Windows.Forms.TextBox m_layerNameTextbox;
        private System.Windows.Forms.Label m_zIndexLabel;
        private System.Windows.Forms.TextBox m_zIndexTextbox;

        public MapLayerProperties(ref List<MapEmptyPanel> panelCollection) : base(panelCollection)
        {
            this.Name = "MapLayerProperties";
            this.Text = "Map Layer Properties";

            // GroupBox
            m_mapPropertiesGroupbox = new GroupBox();
            m_mapPropertiesGroupbox.Location = new Point(Margin.Left, Margin.Top);
            m_mapPropertiesGroupbox.Size = new Size(256, 256);
            m_mapPropertiesGroupbox.Name = "groupBox1";
            m_mapPropertiesGroupbox.Text = "Map Layer Properties";
            this.Controls.Add(m_mapPropertiesGroupbox);

            // LayerName
            int yInc = m_mapPropertiesGroupbox.Font.Height; // enough space to Caption, then the label 
            m_layerNameLabel = new Label();
            m_layerNameLabel.Location = new Point(8, yInc);
            m_layerNameLabel.AutoSize = true;
            m_layerNameLabel.Name = "label1";
            m_layerNameLabel.Text = "Layer name:";
            m_mapPropertiesGroupbox.Controls.Add(m_layerNameLabel);

            // input box
            yInc += m_layerNameLabel.Height + m_mapPropertiesGroupbox.Margin.Top;
            m_layerNameTextbox = new TextBox();
            m_layerNameTextbox.Location = new Point(8, yInc);
            m_layerNameTextbox.Size = new Size(64, m_layerNameLabel.Height);
            m_layerNameTextbox.Name = "textBox1";
            // If no XmlNode is bound yet, LayerName yields an empty string and the box starts
            // empty.
            m_layerNameTextbox.Text = this.LayerName;
            m_layerNameTextbox.KeyUp += new KeyEventHandler(MapOptionsPanel_KeyUp);
            m_layerNameTextbox.TextChanged += new EventHandler(MapOptionsPanel_TextChanged);
            m_mapPropertiesGroupbox.Controls.Add(m_layerNameTextbox);

            // ZIndex
            yInc += m_layerNameTextbox.Height + m_mapPropertiesGroupbox.Margin.Top;
            m_zIndexLabel = new Label();
            m_zIndexLabel.Location = new Point(8, yInc);
            m_zIndexLabel.AutoSize = true;
            m_zIndexLabel.Name = "label2";
            m_zIndexLabel.Text = "Z-index:";
            m_mapPropertiesGroupbox.Controls.Add(m_zIndexLabel);

            // input box
            yInc += m_zIndexLabel.Height + m_mapPropertiesGroupbox.Margin.Top;
            m_zIndexTextbox = new TextBox();
            m_zIndexTextbox.Location = new Point(8, yInc);
            m_zIndexTextbox.Size = new Size(64, m_zIndexLabel.Height);
            m_zIndexTextbox.Name = "textBox2";
            m_zIndexTextbox.Text = ZIndex.ToString();
            m_zIndexTextbox.KeyUp += new KeyEventHandler(MapOptionsPanel_KeyUp);
            m_zIndexTextbox.TextChanged += new EventHandler(MapOptionsPanel_TextChanged);
            m_mapPropertiesGroupbox.Controls.Add(m_zIndexTextbox);
            yInc += m_zIndexTextbox.Height + m_mapPropertiesGroupbox.Margin.Top;

            // Ok-Button-Handler
            this.SizeChanged += new EventHandler(MapLayerProperties_SizeChanged);
            m_okButton.Click += new EventHandler(MapLayerProperties_ClickOK);
            m_cancelButton.Click += new EventHandler(MapLayerProperties_ClickCancel);

            // und der passende Lade- Speicherroutinen
            m_updateDataDelegate += new UpdateDataDelegate(this.MapLayerProperties_UpdateData);

            // Ok+Cancel disabled
            EnableControls(false);
        }

        public string LayerName
        {
            get
            {
                // Returns an empty string when there is no bound node or the node has no "name"
                // attribute.
                if(this.XmlNode!=null) {
                    XmlAttribute nameAttribute = this.XmlNode.Attributes["name"];
                    if( nameAttribute!=null ) {
                        return nameAttribute.Value;
                    }
                }
                return string.Empty;
            }
            set
            {
                // Without a bound node the value is dropped. A missing attribute is first created
                // through the node's OwnerDocument, because an XmlAttribute must come from the
                // document that owns the node.
                if (this.XmlNode != null)
                {
                    XmlAttribute nameAttribute = this.XmlNode.Attributes["name"];
                    if (nameAttribute == null)
                    {
                        nameAttribute = this.XmlNode.OwnerDocument.CreateAttribute("name");
                        this.XmlNode.Attributes.Append(nameAttribute);
                    }
                    nameAttribute.Value = value;
                }
            }
        }
        public int ZIndex
        {
            get
            {
                if (this.XmlNode != null)
                {
                    XmlAttribute zIndexAttribute = this.XmlNode.Attributes["zindex"];
                    if (zIndexAttribute != null)
                    {
                        int zIndex = 0;
                        // A missing or non-numeric attribute reads as 0: "abc" gives 0, while "-2"
                        // gives -2.
                        if(int.TryParse(zIndexAttribute.Value, out zIndex))
                            return zIndex;
                    }
                }
                return 0;
            }
            set
            {
                if (this.XmlNode != null)
                {
                    XmlAttribute zIndexAttribute = this.XmlNode.Attributes["zindex"];
                    if (zIndexAttribute == null)
                    {
                        zIndexAttribute = this.XmlNode.OwnerDocument.CreateAttribute("zindex");
                        this.XmlNode.Attributes.Append(zIndexAttribute);
                    }
                    // The value is stored as decimal text, so the getter's TryParse reads it back
                    // unchanged.
                    zIndexAttribute.Value = value.ToString();
                }
            }
        }

        // Lade- Speicherroutinen
        internal void MapLayerProperties_UpdateData([MarshalAs(UnmanagedType.U1)] bool saveAndValidate)
        {
            // Text that fails to parse as an int leaves the stored z-index untouched. For example,
            // typing "x" keeps the previous value, and a later reload shows that old value again.
            if (saveAndValidate)
            {
                // Edit-box -> LayerProperties
                this.LayerName = m_layerNameTextbox.Text;
                int zIndex = 0;
                if (int.TryParse(m_zIndexTextbox.Text, out zIndex)) {
                    ZIndex = zIndex;
                }
            }
            else
            {
                // Anzeige-Box <- LayerProperties
                m_layerNameTextbox.Text = this.LayerName;
                m_zIndexTextbox.Text = this.ZIndex.ToString();
            }
        }

        private void MapLayerProperties_SizeChanged(Object sender, EventArgs e)
        {
            PositionSelectionButtons();

            // The group box fills the parent, keeping its left/top offset on both sides and
            // leaving room below for the OK button and m_margin. For example, a 300x400 parent
            // with the box at (3,3), a 23-pixel button and a margin height of 10 gives a box of
            // 294 by 361.
            m_mapPropertiesGroupbox.Size = new Size(this.Parent.Width - (m_mapPropertiesGroupbox.Location.X * 2), this.Parent.Height - (m_mapPropertiesGroupbox.Location.Y * 2) - m_okButton.Size.Height - this.m_margin.Height);
            // Each text box spans the group box minus its left offset on both sides; with a left
            // offset of 8 and a width of 294, that is 278.
            m_layerNameTextbox.Width = m_mapPropertiesGroupbox.Width - (m_layerNameTextbox.Left* 2);
            m_zIndexTextbox.Width = m_mapPropertiesGroupbox.Width - (m_zIndexTextbox.Left * 2);
        }

        private void MapLayerProperties_ClickOK(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Saving runs before the tree node is renamed, so the node shows the name just
                // written. If any step throws, the message box appears, and if the save itself
                // fails the buttons stay enabled.
                UpdateData(true);
                EnableControls(false);
                Module1.FindMainFrame().TreeView.SelectedNode.Text = this.LayerName;  // TreeViewName-Änderung weitergeben an TV-Node
            }
            catch (Exception ex)
            {
                MessageBox.Show("Validation failed: " + ex.Message, "QUARALOR Dashboard Map Editor",
                                 MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1,
                                 MessageBoxOptions.DefaultDesktopOnly, false);
            }
        }

        private void MapLayerProperties_ClickCancel(System.Object sender, System.EventArgs e)
        {
            // Discards the edits by reloading both boxes from the XML attributes.
            UpdateData(false);
            EnableControls(false);
        }
    }
}
