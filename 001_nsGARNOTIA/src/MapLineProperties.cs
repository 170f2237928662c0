/*
 * Edits the properties of a line stored as an XML element: its colour and its two endpoints, each
 * of which is either a reference to a device or group entity or a fixed X, Y position. The
 * constructor builds a group box with a colour row and two identical endpoint boxes, From and To,
 * and wires up their events. Loading and saving go through MapLineProperties_UpdateData: with
 * false it fills the combo boxes from the active document and reads the XML into the controls, and
 * with true it writes the controls back through Colour, SetEntityNode, SetPosX and the PosY
 * indexer. An endpoint's "position" element holds either an "id" attribute or "x"/"y" attributes,
 * and each setter removes the other kind, so switching mode replaces the old data rather than
 * mixing it. The combo indexes recorded on load let SelectionChangeCommitted undo a pick that
 * would make both ends the same entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace nsGARNOTIA
{
    // ------------------------------------------------------------------------
    class MapLineProperties : MapOptionsPanel
    {
        // ------------------------------------------------------------------------
        public MapLineProperties(ref List<MapEmptyPanel> panelCollection)
            : base(panelCollection)
        {
            // Set to true only as the last step of the try block, so the finally block can tell a
            // completed build from one interrupted by an exception.
            bool panelBuilt = false;

            try
            {
                this.Name = "MapLineProperties";
                Text = "Line properties";

                m_mapPropertiesGroupbox = new GroupBox();

                int top;
                int left;

                // The outer group box starts at the panel's own margin. Its 256 by 256 size is
                // only a starting value, because MapLineProperties_SizeChanged resizes it to fill
                // the parent.
                m_mapPropertiesGroupbox.Location = new Point(Margin.Left, Margin.Top);
                m_mapPropertiesGroupbox.Size = new Size(256, 256);
                m_mapPropertiesGroupbox.Name = "groupBox1";
                m_mapPropertiesGroupbox.Text = "Line Properties";
                this.Controls.Add(m_mapPropertiesGroupbox);

                // Each control row moves top down by the previous control's height plus a margin.
                top = m_mapPropertiesGroupbox.Font.Height; // add font height as a top margin;

                m_colourLabel = new Label();
                m_colourLabel.Location = new Point(8, top);
                m_colourLabel.AutoSize = true;
                m_colourLabel.Name = "label1";
                m_colourLabel.Text = "Colour:";
                m_mapPropertiesGroupbox.Controls.Add(m_colourLabel);

                // Example: with top starting at a font height of 13, a label height of 23 and a
                // margin of 3, the text box lands at 39.
                top = m_colourLabel.Height + m_mapPropertiesGroupbox.Margin.Top + top;
                m_colourTextbox = new TextBox();
                m_colourTextbox.Location = new Point(8, top);
                m_colourTextbox.Size = new Size(64, m_colourLabel.Height);
                m_colourTextbox.Name = "textBox1";
                m_colourTextbox.Text = "0";
                // The text is read back into the XML only when MapLineProperties_UpdateData runs
                // with true. The shared base-class handlers wired here receive every key release
                // and text change.
                m_colourTextbox.KeyUp += new KeyEventHandler(MapOptionsPanel_KeyUp);
                m_colourTextbox.TextChanged += new EventHandler(MapOptionsPanel_TextChanged);
                m_mapPropertiesGroupbox.Controls.Add(m_colourTextbox);

                // The button's left edge is the group box's left margin plus the text box width
                // plus 8, which places it just right of the text box on the same row.
                left = m_mapPropertiesGroupbox.Margin.Left + m_colourTextbox.Width + 8;
                m_colourSelectionButton = new Button();
                m_colourSelectionButton.Location = new Point(left, top);
                m_colourSelectionButton.Name = "button1";
                m_colourSelectionButton.Text = "...";
                // The width is the measured width of the "..." caption plus 8 pixels of padding,
                // and the height matches the text box so both sit on one line.
                m_colourSelectionButton.Size = new Size(System.Windows.Forms.TextRenderer.MeasureText(m_colourSelectionButton.Text, m_colourSelectionButton.Font).Width + 8, m_colourTextbox.Height);
                m_mapPropertiesGroupbox.Controls.Add(m_colourSelectionButton);

                // Moves below the colour row. The From group box is placed at this offset.
                top = m_colourSelectionButton.Height + top + m_mapPropertiesGroupbox.Margin.Top;
                int comboLeft;
                // Holds the largest combo-box left edge seen across both endpoint boxes. After the
                // loop, all four combo boxes are moved to it so their left edges line up.
                int widestComboLeft = 0;

                // Runs exactly twice, building the From box on pass 0 and the To box on pass 1
                // from one shared set of layout steps. The new controls are created first and then
                // stored in the matching m_from or m_to fields by the switch.
                for (int propGroup = 0; propGroup < 2; ++propGroup)
                {
                    GroupBox tmpGroupbox = new GroupBox();

                    RadioButton tmpDeviceRadiobutton = new RadioButton();
                    ComboBox tmpDeviceCombobox = new ComboBox();
                    RadioButton tmpGroupRadiobutton = new RadioButton();
                    ComboBox tmpGroupCombobox = new ComboBox();
                    Label tmpOrLabel = new Label();
                    RadioButton tmpPositionRadiobutton = new RadioButton();
                    TextBox tmpXPositionTextbox = new TextBox();
                    TextBox tmpYPositionTextbox = new TextBox();

                    switch (propGroup)
                    {
                        case 0:
                            {
                                m_fromGroupbox = tmpGroupbox;
                                m_fromDeviceRadiobutton = tmpDeviceRadiobutton;
                                m_fromDeviceCombobox = tmpDeviceCombobox;
                                m_fromGroupRadiobutton = tmpGroupRadiobutton;
                                m_fromGroupCombobox = tmpGroupCombobox;
                                m_fromOrLabel = tmpOrLabel;
                                m_fromPositionRadiobutton = tmpPositionRadiobutton;
                                m_fromXPositionTextbox = tmpXPositionTextbox;
                                m_fromYPositionTextbox = tmpYPositionTextbox;

                                m_fromGroupbox.Location = new Point(8, top);
                                m_fromGroupbox.Text = "From Properties";

                                break;
                            }

                        case 1:
                            {
                                m_toGroupbox = tmpGroupbox;
                                m_toDeviceRadiobutton = tmpDeviceRadiobutton;
                                m_toDeviceCombobox = tmpDeviceCombobox;
                                m_toGroupRadiobutton = tmpGroupRadiobutton;
                                m_toGroupCombobox = tmpGroupCombobox;
                                m_toOrLabel = tmpOrLabel;
                                m_toPositionRadiobutton = tmpPositionRadiobutton;
                                m_toXPositionTextbox = tmpXPositionTextbox;
                                m_toYPositionTextbox = tmpYPositionTextbox;

                                // The To box goes directly below the From box, at the From box's Y
                                // plus its height, which is still the 256 set on the previous
                                // pass.
                                top = m_fromGroupbox.Height + m_fromGroupbox.Location.Y;
                                m_toGroupbox.Location = new Point(8, top);
                                m_toGroupbox.Text = "To Properties";

                                break;
                            }

                        default:
                            {
                                Debug.Assert(false, "Impossible integer loop value encountered!");
                                break;
                            }
                    }

                    tmpGroupbox.Size = new Size(256, 256);
                    // This gives the names groupBox0 and groupBox1.
                    tmpGroupbox.Name = "groupBox" + propGroup;
                    m_mapPropertiesGroupbox.Controls.Add(tmpGroupbox);

                    // top starts again for each inner group box because the controls that
                    // follow are positioned inside it.
                    top = tmpGroupbox.Font.Height; // add font height as a top margin;

                    tmpDeviceRadiobutton.Location = new Point(8, top);
                    tmpDeviceRadiobutton.Name = "radiobutton1";
                    tmpDeviceRadiobutton.Text = "Device:";
                    tmpDeviceRadiobutton.AutoCheck = true;
                    // All six radio buttons share one Click handler. It enables only the controls
                    // that belong to the clicked choice and clears the other selections of that
                    // endpoint.
                    tmpDeviceRadiobutton.Click += new EventHandler(MapLineProperties_ClickRadio);
                    tmpGroupbox.Controls.Add(tmpDeviceRadiobutton);

                    // Each combo box starts just right of its radio button, at the inner box's
                    // left margin plus the radio width plus 8. Example: a margin of 3 and a radio
                    // width of 104 give 115.
                    comboLeft = tmpGroupbox.Margin.Left + tmpDeviceRadiobutton.Width + 8;
                    widestComboLeft = Math.Max(comboLeft, widestComboLeft);

                    tmpDeviceCombobox.Location = new Point(comboLeft, top);
                    tmpDeviceCombobox.AutoSize = true;
                    tmpDeviceCombobox.Size = new Size(64, tmpDeviceRadiobutton.Height);
                    tmpDeviceCombobox.Name = "combobox1";
                    tmpDeviceCombobox.Text = "";
                    // DropDownList lets the user pick only listed items, so SelectedIndex is
                    // either -1 or the index of a ListboxXmlItemObject added by
                    // PopulateWithMapEntities, which MapLineProperties_UpdateData casts to.
                    tmpDeviceCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Commits from any of the four combo boxes go through
                    // MapLineProperties_SelectionChangeCommitted, which rejects picking the same
                    // entity for both ends.
                    tmpDeviceCombobox.SelectionChangeCommitted += new EventHandler(MapLineProperties_SelectionChangeCommitted);
                    tmpGroupbox.Controls.Add(tmpDeviceCombobox);

                    top = tmpDeviceCombobox.Height + tmpGroupbox.Margin.Top + top;

                    tmpGroupRadiobutton.Location = new Point(8, top);
                    tmpGroupRadiobutton.Name = "radiobutton2";
                    tmpGroupRadiobutton.Text = "Group:";
                    tmpGroupRadiobutton.AutoCheck = true;
                    tmpGroupRadiobutton.Click += new EventHandler(MapLineProperties_ClickRadio);
                    tmpGroupbox.Controls.Add(tmpGroupRadiobutton);

                    comboLeft = tmpGroupbox.Margin.Left + tmpGroupRadiobutton.Width + 8;
                    widestComboLeft = Math.Max(comboLeft, widestComboLeft);

                    tmpGroupCombobox.Location = new Point(comboLeft, top);
                    tmpGroupCombobox.AutoSize = true;
                    tmpGroupCombobox.Size = new Size(64, tmpGroupRadiobutton.Height);
                    tmpGroupCombobox.Name = "combobox2";
                    tmpGroupCombobox.Text = "";
                    tmpGroupCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
                    tmpGroupCombobox.SelectionChangeCommitted += new EventHandler(MapLineProperties_SelectionChangeCommitted);
                    tmpGroupbox.Controls.Add(tmpGroupCombobox);

                    top = tmpGroupCombobox.Height + tmpGroupbox.Margin.Top + top;

                    tmpOrLabel.Location = new Point(8, top);
                    tmpOrLabel.AutoSize = true;
                    tmpOrLabel.Name = "label4";
                    tmpOrLabel.Text = "-or-";
                    tmpGroupbox.Controls.Add(tmpOrLabel);

                    top = tmpOrLabel.Height + tmpGroupbox.Margin.Top + top;

                    tmpPositionRadiobutton.Location = new Point(8, top);
                    tmpPositionRadiobutton.Name = "radiobutton4";
                    tmpPositionRadiobutton.Text = "Position (X, Y):";
                    tmpPositionRadiobutton.AutoCheck = true;
                    tmpPositionRadiobutton.Click += new EventHandler(MapLineProperties_ClickRadio);
                    tmpGroupbox.Controls.Add(tmpPositionRadiobutton);

                    // The X and Y text boxes follow the position radio button on the same row.
                    // Each is 64 wide with the inner box's left margin between them, and they are
                    // not aligned to widestComboLeft.
                    left = tmpGroupbox.Margin.Left + tmpPositionRadiobutton.Width + 8;

                    tmpXPositionTextbox.Location = new Point(left, top);
                    tmpXPositionTextbox.Size = new Size(64, tmpPositionRadiobutton.Height);
                    tmpXPositionTextbox.Name = "textBox1";
                    tmpXPositionTextbox.Text = "0";
                    tmpXPositionTextbox.KeyUp += new KeyEventHandler(MapOptionsPanel_KeyUp);
                    tmpXPositionTextbox.TextChanged += new EventHandler(MapOptionsPanel_TextChanged);
                    tmpGroupbox.Controls.Add(tmpXPositionTextbox);

                    left = tmpXPositionTextbox.Width + tmpGroupbox.Margin.Left + left;

                    tmpYPositionTextbox.Location = new Point(left, top);
                    tmpYPositionTextbox.Size = new Size(64, tmpPositionRadiobutton.Height);
                    tmpYPositionTextbox.Name = "textBox2";
                    tmpYPositionTextbox.Text = "0";
                    tmpYPositionTextbox.KeyUp += new KeyEventHandler(MapOptionsPanel_KeyUp);
                    tmpYPositionTextbox.TextChanged += new EventHandler(MapOptionsPanel_TextChanged);
                    tmpGroupbox.Controls.Add(tmpYPositionTextbox);
                }

                // Radio captions differ in width, so the combo boxes were placed at different x
                // values. Moving all four to the widest left edge aligns them; only X changes, and
                // each box keeps its own row.
                m_fromDeviceCombobox.Location = new Point(widestComboLeft, m_fromDeviceCombobox.Location.Y);
                m_fromGroupCombobox.Location = new Point(widestComboLeft, m_fromGroupCombobox.Location.Y);

                m_toDeviceCombobox.Location = new Point(widestComboLeft, m_toDeviceCombobox.Location.Y);
                m_toGroupCombobox.Location = new Point(widestComboLeft, m_toGroupCombobox.Location.Y);

                m_colourSelectionButton.Click += new EventHandler(MapLineProperties_ColourClick);

                // The size handler reads the endpoint boxes and the combo boxes, all of which
                // exist by this point.
                this.SizeChanged += new EventHandler(MapLineProperties_SizeChanged);
                m_okButton.Click += new EventHandler(MapLineProperties_ClickOK);
                m_cancelButton.Click += new EventHandler(MapLineProperties_ClickCancel);

                // Adds MapLineProperties_UpdateData to the base class's update delegate. Its bool
                // argument selects saving (true) or loading (false).
                m_updateDataDelegate += new UpdateDataDelegate(MapLineProperties_UpdateData);

                EnableControls(false);
                panelBuilt = true;
            }
            finally
            {
                // A false value here means the try block threw before finishing. Disposing through
                // the base class with true also disposes the child controls already added.
                if (false == panelBuilt)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Reads and writes the line colour as the text of the "color" child element, converted
        /// with ConversionTools.
        /// </summary>
        public Color Colour
        {
            get
            {
                // Black is the fallback when there is no XML node, or no "color" child.
                Color colour = Color.Black;

                if (null != XmlNode)
                {
                    XmlNode colourNode = XmlNode["color"];
                    if (null != colourNode)
                    {
                        colour = ConversionTools.StringToColour(colourNode.InnerXml);
                    }
                }
                return colour;
            }

            set
            {
                // The setter updates an existing "color" element or appends a new one. It does
                // nothing when XmlNode is null.
                XmlNode colourNode;
                if (null != XmlNode)
                {
                    colourNode = XmlNode["color"];
                    if (null != colourNode)
                    {
                        colourNode.InnerXml = ConversionTools.ColourToString(value);
                    }
                    else
                    {
                        colourNode = XmlNode.OwnerDocument.CreateElement("color");
                        colourNode.InnerXml = ConversionTools.ColourToString(value);
                        XmlNode.AppendChild(colourNode);
                    }
                }
            }
        }

        // ------------------------------------------------------------------------
        public int GetEntityID(LineDirection direction)
        {
            if (null != XmlNode)
            {
                string key = (direction == LineDirection.LineDirection_From) ? "startpoint" : "endpoint";
                XmlNode pointNode = XmlNode[key];
                if (null != pointNode)
                {
                    XmlNode positionNode = pointNode["position"];
                    if (null != positionNode)
                    {
                        XmlAttribute idAttribute = positionNode.Attributes["id"];
                        if (null != idAttribute)
                        {
                            int id = 0;
                            if (int.TryParse(idAttribute.Value, out id))
                            {
                                return id;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        // ------------------------------------------------------------------------
        public string GetEntityName(LineDirection direction)
        {
            int id = GetEntityID(direction);
            // Get name from entity id
            if (0 != id)
            {
                MapApplication app = Module1.FindApplication();
                XmlNode entityNode = app.ActiveDocument.FindEntityByInternalID(id);
                if ((null != entityNode) && MapDocument.IsEntityNode(entityNode))
                {
                    XmlAttribute inmidAttribute = entityNode.Attributes["inmid"];
                    int inmid = 0;
                    if (int.TryParse(inmidAttribute.Value, out inmid))
                    {
                        MapEntityListItem entityItem = app.GetEntityFromID(entityNode.Name, inmid);
                        if (null != entityItem)
                        {
                            return entityItem.EntityName;
                        }
                    }
                }
            }

            return string.Empty;
        }

        // ------------------------------------------------------------------------
        public int GetPosX(LineDirection direction)
        {
            if (null != XmlNode)
            {
                string key = (direction == LineDirection.LineDirection_From) ? "startpoint" : "endpoint";
                XmlNode pointNode = XmlNode[key];
                if (null != pointNode)
                {
                    XmlNode positionNode = pointNode["position"];
                    if (null != positionNode)
                    {
                        XmlAttribute xAttribute = positionNode.Attributes["x"];
                        if (null != xAttribute)
                        {
                            int x = 0;
                            if (int.TryParse(xAttribute.Value, out x))
                            {
                                return x;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        // ------------------------------------------------------------------------
        public void SetPosX(LineDirection direction, int x)
        {
            if (null != XmlNode)
            {
                XmlNode positionNode;

                string key = (direction == LineDirection.LineDirection_From) ? "startpoint" : "endpoint";
                XmlNode pointNode = XmlNode[key];
                if (null != pointNode)
                {
                    positionNode = pointNode["position"];

                    if (null == positionNode)
                    {
                        positionNode = XmlNode.OwnerDocument.CreateElement("position");
                        pointNode.AppendChild(positionNode);
                    }

                    XmlAttribute xAttribute = positionNode.Attributes["x"];

                    if (null == xAttribute)
                    {
                        xAttribute = XmlNode.OwnerDocument.CreateAttribute("x");
                        positionNode.Attributes.Append(xAttribute);
                    }

                    // Removing "id" turns the endpoint from an entity reference into a fixed
                    // position. GetEntityID then returns 0 and the load path checks the Position
                    // radio button. SetEntityNode does the reverse by removing "x" and "y".
                    xAttribute.Value = x.ToString();

                    // Get rid of the internal ID attribute
                    positionNode.Attributes.RemoveNamedItem("id");
                }
            }
        }

        // ------------------------------------------------------------------------
        [IndexerName("PosY")]
        public int this[LineDirection direction]
        {
            get
            {
                if (null != XmlNode)
                {
                    XmlNode positionNode;

                    string key = (direction == LineDirection.LineDirection_From) ? "startpoint" : "endpoint";
                    XmlNode pointNode = XmlNode[key];
                    if (null != pointNode)
                    {
                        positionNode = pointNode["position"];
                        if (null != positionNode)
                        {
                            XmlAttribute yAttribute = positionNode.Attributes["y"];
                            if (null != yAttribute)
                            {
                                int y = 0;
                                if (int.TryParse(yAttribute.Value, out y))
                                {
                                    return y;
                                }
                            }
                        }
                    }
                }

                return 0;
            }

            set
            {
                if (null != XmlNode)
                {
                    XmlNode positionNode;

                    string key = (direction == LineDirection.LineDirection_From) ? "startpoint" : "endpoint";
                    XmlNode pointNode = XmlNode[key];
                    if (null != pointNode)
                    {
                        positionNode = pointNode["position"];

                        if (null == positionNode)
                        {
                            positionNode = XmlNode.OwnerDocument.CreateElement("position");
                            pointNode.AppendChild(positionNode);
                        }

                        XmlAttribute yAttribute = positionNode.Attributes["y"];

                        if (null == yAttribute)
                        {
                            yAttribute = XmlNode.OwnerDocument.CreateAttribute("y");
                            positionNode.Attributes.Append(yAttribute);
                        }

                        yAttribute.Value = value.ToString();

                        // Get rid of the internal ID attribute
                        positionNode.Attributes.RemoveNamedItem("id");
                    }
                }
            }
        }

        // ------------------------------------------------------------------------
        public XmlNode GetEntityNode(LineDirection direction)
        {
            if (null != XmlNode)
            {
                string key = (direction == LineDirection.LineDirection_From) ? "startpoint" : "endpoint";

                XmlNode pointNode = XmlNode[key];

                if (null != pointNode)
                {
                    XmlNode positionNode = pointNode["position"];
                    if (null != positionNode)
                    {
                        XmlAttribute idAttribute = positionNode.Attributes["id"];
                        if (null != idAttribute)
                        {
                            MapDocument doc = Module1.FindApplication().ActiveDocument;

                            int internalId = 0;
                            if (int.TryParse(idAttribute.Value, out internalId))
                            {
                                XmlNode entityNode = doc.FindEntityByInternalID(internalId);
                                if ((null != entityNode) && MapDocument.IsEntityNode(entityNode))
                                {
                                    return entityNode;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        // ------------------------------------------------------------------------
        public void SetEntityNode(LineDirection direction, XmlNode entityNode)
        {
            if ((null != XmlNode) && (null != entityNode))
            {
                MapDocument doc = Module1.FindApplication().ActiveDocument;

                // The value copied is the entity's internal "id" attribute, not its "inmid".
                // GetEntityNode and GetEntityID resolve the endpoint through this same value. If
                // the entity has no "id", nothing changes.
                XmlAttribute internalIdAttribute = entityNode.Attributes["id"];
                if (null != internalIdAttribute)
                {
                    string strId = internalIdAttribute.Value;

                    string strKey = (direction == LineDirection.LineDirection_From) ? "startpoint" : "endpoint";

                    XmlNode pointNode = XmlNode[strKey];
                    if (null != pointNode)
                    {
                        XmlNode positionNode = pointNode["position"];
                        if (null != positionNode)
                        {
                            XmlAttribute idAttribute = positionNode.Attributes["id"];
                            if (null != idAttribute)
                            {
                                idAttribute.Value = strId;
                            }
                            else
                            {
                                idAttribute = doc.XmlDocument.CreateAttribute("id");
                                idAttribute.Value = strId;
                                positionNode.Attributes.Append(idAttribute);
                            }

                            positionNode.Attributes.RemoveNamedItem("x");
                            positionNode.Attributes.RemoveNamedItem("y");
                        }
                    }
                }
            }
        }

        // ------------------------------------------------------------------------
        private void PopulateWithMapEntities(MapDocument doc)
        {
            // Clearing first keeps repeated loads from appending duplicate items.
            m_fromDeviceCombobox.Items.Clear();
            m_toDeviceCombobox.Items.Clear();

            m_fromGroupCombobox.Items.Clear();
            m_toGroupCombobox.Items.Clear();

            if (null != doc)
            {
                // Get devices and add to comboboxes
                List<XmlNode> deviceList = doc.DeviceNodes;

                foreach (XmlNode deviceNode in deviceList)
                {
                    ListboxXmlItemObject deviceItem = new ListboxXmlItemObject(deviceNode);
                    m_fromDeviceCombobox.Items.Add(deviceItem);
                    m_toDeviceCombobox.Items.Add(deviceItem);
                }

                // Get groups and add to comboboxes
                List<XmlNode> groupList = doc.GroupNodes;

                foreach (XmlNode groupNode in groupList)
                {
                    ListboxXmlItemObject groupItem = new ListboxXmlItemObject(groupNode);
                    m_fromGroupCombobox.Items.Add(groupItem);
                    m_toGroupCombobox.Items.Add(groupItem);
                }
            }
        }

        // ------------------------------------------------------------------------
        internal void MapLineProperties_UpdateData(bool saveAndValidate)
        {
            LineDirection[] directions = new LineDirection[2];
            directions[0] = LineDirection.LineDirection_From;
            directions[1] = LineDirection.LineDirection_To;

            ComboBox[] deviceComboboxes = new ComboBox[2];
            deviceComboboxes[0] = m_fromDeviceCombobox;
            deviceComboboxes[1] = m_toDeviceCombobox;

            ComboBox[] groupComboboxes = new ComboBox[2];
            groupComboboxes[0] = m_fromGroupCombobox;
            groupComboboxes[1] = m_toGroupCombobox;

            TextBox[] xPositionTextboxes = new TextBox[2];
            xPositionTextboxes[0] = m_fromXPositionTextbox;
            xPositionTextboxes[1] = m_toXPositionTextbox;

            TextBox[] yPositionTextboxes = new TextBox[2];
            yPositionTextboxes[0] = m_fromYPositionTextbox;
            yPositionTextboxes[1] = m_toYPositionTextbox;

            const int Count = 2;

            if (saveAndValidate)
            {
                int pos = 0;
                // If ConversionTools.StringToColour throws on this text, the exception leaves the
                // method before either endpoint is saved, and MapLineProperties_ClickOK reports
                // it.
                Colour = ConversionTools.StringToColour(m_colourTextbox.Text);

                // For each endpoint, the mode is chosen by which combo box has a selection, not by
                // the checked radio button. A device selection wins, then a group selection, and
                // the position text boxes are saved only when neither has one. The radio handler
                // clears the other combo boxes' selections, which keeps the two in step.
                for (int i = 0; i < Count; i++)
                {
                    int deviceIndex = deviceComboboxes[i].SelectedIndex;
                    int groupIndex = groupComboboxes[i].SelectedIndex;
                    if (deviceIndex >= 0)
                    {
                        ListboxXmlItemObject selectedItem = (ListboxXmlItemObject)deviceComboboxes[i].Items[deviceIndex];
                        if (null != selectedItem)
                        {
                            SetEntityNode(directions[i], selectedItem.XmlNode);
                        }
                    }
                    else if (groupIndex >= 0)
                    {
                        ListboxXmlItemObject selectedItem = (ListboxXmlItemObject)groupComboboxes[i].Items[groupIndex];
                        if (null != selectedItem)
                        {
                            SetEntityNode(directions[i], selectedItem.XmlNode);
                        }
                    }
                    else
                    {
                        // Each coordinate is saved only if its text parses as int, and a failed
                        // parse leaves that attribute as it was. Example: X "12" and Y "abc" write
                        // x="12" and keep the old y. Either write removes the endpoint's "id".
                        pos = 0;
                        if (int.TryParse(xPositionTextboxes[i].Text, out pos))
                        {
                            SetPosX(directions[i], pos);
                        }

                        pos = 0;
                        if (int.TryParse(yPositionTextboxes[i].Text, out pos))
                        {
                            this[directions[i]] = pos;
                        }
                    }
                }
            }
            else
            {
                // The lists are rebuilt before matching, so the indexes found below refer to the
                // current document's devices and groups.
                PopulateWithMapEntities(Module1.FindApplication().ActiveDocument);

                m_colourTextbox.Text = ConversionTools.ColourToString(Colour);

                // GetEntityID returns 0 when the endpoint has no usable "id". That ID falls
                // through to the position branch unless a listed item also reports ID 0.
                int[] entityIDs = new int[2];
                entityIDs[0] = GetEntityID(directions[0]);
                entityIDs[1] = GetEntityID(directions[1]);

                RadioButton[] deviceRadiobuttons = new RadioButton[2];
                deviceRadiobuttons[0] = m_fromDeviceRadiobutton;
                deviceRadiobuttons[1] = m_toDeviceRadiobutton;

                RadioButton[] groupRadiobuttons = new RadioButton[2];
                groupRadiobuttons[0] = m_fromGroupRadiobutton;
                groupRadiobuttons[1] = m_toGroupRadiobutton;

                RadioButton[] positionRadiobuttons = new RadioButton[2];
                positionRadiobuttons[0] = m_fromPositionRadiobutton;
                positionRadiobuttons[1] = m_toPositionRadiobutton;

                int[] devices_index = new int[2];
                devices_index[0] = -1;
                devices_index[1] = -1;

                int[] groups_index = new int[2];
                groups_index[0] = -1;
                groups_index[1] = -1;

                // Each endpoint's id is compared with every item's ID, first among the devices and
                // then among the groups, and the first match in each list is kept. A device match
                // takes priority over a group match. With no match, the endpoint is shown as a
                // position read from its x and y attributes.
                for (int i = 0; i < Count; i++)
                {
                    int entityID = entityIDs[i];

                    int deviceCount = deviceComboboxes[i].Items.Count;
                    int groupCount = groupComboboxes[i].Items.Count;

                    int found_deviceIdx = -1; // start search at beginning
                    for (int j = 0; j < deviceCount; j++)
                    {
                        ListboxXmlItemObject deviceItem = ((ListboxXmlItemObject)deviceComboboxes[i].Items[j]);
                        if (deviceItem.ID == entityID)
                        {
                            found_deviceIdx = j;
                            break;
                        }
                    }

                    int found_groupIdx = -1; // start search at beginning
                    for (int j = 0; j < groupCount; j++)
                    {
                        ListboxXmlItemObject groupItem = ((ListboxXmlItemObject)groupComboboxes[i].Items[j]);
                        if (groupItem.ID == entityID)
                        {
                            found_groupIdx = j;
                            break;
                        }
                    }

                    if (found_deviceIdx >= 0)
                    {
                        deviceRadiobuttons[i].Checked = true;
                        groupRadiobuttons[i].Checked = false;
                        positionRadiobuttons[i].Checked = false;

                        deviceComboboxes[i].Enabled = true;
                        groupComboboxes[i].Enabled = false;
                        xPositionTextboxes[i].Enabled = false;
                        yPositionTextboxes[i].Enabled = false;

                        // Setting the index in code does not raise SelectionChangeCommitted, which
                        // fires only for user changes, so loading never runs the duplicate check.
                        deviceComboboxes[i].SelectedIndex = found_deviceIdx;
                        groupComboboxes[i].SelectedItem = null;
                    }
                    else if (found_groupIdx >= 0)
                    {
                        deviceRadiobuttons[i].Checked = false;
                        groupRadiobuttons[i].Checked = true;
                        positionRadiobuttons[i].Checked = false;

                        deviceComboboxes[i].Enabled = false;
                        groupComboboxes[i].Enabled = true;
                        xPositionTextboxes[i].Enabled = false;
                        yPositionTextboxes[i].Enabled = false;

                        deviceComboboxes[i].SelectedItem = null;
                        groupComboboxes[i].SelectedIndex = found_groupIdx;
                    }
                    else
                    {
                        deviceRadiobuttons[i].Checked = false;
                        groupRadiobuttons[i].Checked = false;
                        positionRadiobuttons[i].Checked = true;

                        deviceComboboxes[i].Enabled = false;
                        groupComboboxes[i].Enabled = false;
                        xPositionTextboxes[i].Enabled = true;
                        yPositionTextboxes[i].Enabled = true;

                        deviceComboboxes[i].SelectedItem = null;
                        groupComboboxes[i].SelectedItem = null;

                        xPositionTextboxes[i].Text = GetPosX(directions[i]).ToString();
                        yPositionTextboxes[i].Text = this[directions[i]].ToString();
                    }

                    devices_index[i] = found_deviceIdx;
                    groups_index[i] = found_groupIdx;
                }

                // Count - 2 is 0 (From) and Count - 1 is 1 (To). These indexes, -1 where nothing
                // matched, are what MapLineProperties_SelectionChangeCommitted restores when it
                // rejects a pick. They reflect the last load, not the last accepted pick.
                m_fromDeviceComboboxInitialIndex = devices_index[(Count - 2)];
                m_fromGroupComboboxInitialIndex = groups_index[(Count - 2)];

                m_toDeviceComboboxInitialIndex = devices_index[(Count - 1)];
                m_toGroupComboboxInitialIndex = groups_index[(Count - 1)];
            }
        }

        // ------------------------------------------------------------------------
        private void MapLineProperties_ColourClick(object sender, EventArgs e)
        {
            ColorDialog colourDialog = new ColorDialog();

            // The owning document is looked up through the application's indexer, using the line's
            // XML node.
            MapDocument doc = Module1.FindApplication()[XmlNode];

            colourDialog.Color = Colour;

            if (colourDialog.ShowDialog(m_colourSelectionButton) == DialogResult.OK)
            {
                Colour = colourDialog.Color;

                EnableControls(true);
                doc.UpdateAllViews();
            }
            colourDialog.Dispose();
        }

        // ------------------------------------------------------------------------
        private void MapLineProperties_ClickRadio(object sender, EventArgs e)
        {
            RadioButton radio = sender as RadioButton;

            if (radio == m_fromDeviceRadiobutton)
            {
                m_fromDeviceCombobox.Enabled = true;
                m_fromGroupCombobox.Enabled = false;
                m_fromGroupCombobox.SelectedItem = null;
                m_fromXPositionTextbox.Enabled = false;
                m_fromYPositionTextbox.Enabled = false;
            }
            else if (radio == m_fromGroupRadiobutton)
            {
                m_fromDeviceCombobox.Enabled = false;
                m_fromDeviceCombobox.SelectedItem = null;
                m_fromGroupCombobox.Enabled = true;
                m_fromXPositionTextbox.Enabled = false;
                m_fromYPositionTextbox.Enabled = false;
            }
            else if (radio == m_fromPositionRadiobutton)
            {
                m_fromDeviceCombobox.Enabled = false;
                m_fromDeviceCombobox.SelectedItem = null;
                m_fromGroupCombobox.Enabled = false;
                m_fromGroupCombobox.SelectedItem = null;
                m_fromXPositionTextbox.Enabled = true;
                m_fromYPositionTextbox.Enabled = true;
            }
            else if (radio == m_toDeviceRadiobutton)
            {
                m_toDeviceCombobox.Enabled = true;
                m_toGroupCombobox.Enabled = false;
                m_toGroupCombobox.SelectedItem = null;
                m_toXPositionTextbox.Enabled = false;
                m_toYPositionTextbox.Enabled = false;
            }
            else if (radio == m_toGroupRadiobutton)
            {
                m_toDeviceCombobox.Enabled = false;
                m_toDeviceCombobox.SelectedItem = null;
                m_toGroupCombobox.Enabled = true;
                m_toXPositionTextbox.Enabled = false;
                m_toYPositionTextbox.Enabled = false;
            }
            else if (radio == m_toPositionRadiobutton)
            {
                m_toDeviceCombobox.Enabled = false;
                m_toDeviceCombobox.SelectedItem = null;
                m_toGroupCombobox.Enabled = false;
                m_toGroupCombobox.SelectedItem = null;
                m_toXPositionTextbox.Enabled = true;
                m_toYPositionTextbox.Enabled = true;
            }

            EnableControls(true);
        }

        // ------------------------------------------------------------------------
        private void MapLineProperties_SizeChanged(object sender, EventArgs e)
        {
            PositionSelectionButtons();

            // Shifting left by one doubles the offset, which leaves the same gap on both sides.
            // Example: a parent 300 wide with the box at X 3 gives a width of 294.
            int width = Parent.Width - (m_mapPropertiesGroupbox.Location.X << 1);
            // The height also leaves room below the box for the OK button and m_margin.Height.
            int height = Parent.Height - (m_mapPropertiesGroupbox.Location.Y << 1) - m_okButton.Size.Height - m_margin.Height;

            m_mapPropertiesGroupbox.Size = new Size(width, height);

            width = width - (m_fromGroupbox.Location.X << 1);
            // Example: an outer height of 400, a From box at Y 60 and inner margins of 3 each give
            // (400 - 60 - 3 - 3) / 2 = 167 per endpoint box. Integer division drops any odd pixel.
            int endpointHeight = (height - m_fromGroupbox.Location.Y - m_fromGroupbox.Margin.Top - m_fromGroupbox.Margin.Bottom) / 2;

            m_fromGroupbox.Size = new Size(width, endpointHeight);
            // Each combo box stretches to the endpoint box's right edge, minus a gap equal to its
            // radio button's left offset, which mirrors the left padding.
            m_fromDeviceCombobox.Width = width - m_fromDeviceCombobox.Left - m_fromDeviceRadiobutton.Left;
            m_fromGroupCombobox.Width = width - m_fromGroupCombobox.Left - m_fromGroupRadiobutton.Left;

            // The To box moves to sit right below the From box at its new height, replacing the
            // fixed position set in the constructor.
            m_toGroupbox.Location = new Point(m_fromGroupbox.Location.X, m_fromGroupbox.Location.Y + endpointHeight);
            m_toGroupbox.Size = new Size(width, endpointHeight);

            m_toDeviceCombobox.Width = width - m_toDeviceCombobox.Left - m_toDeviceRadiobutton.Left;
            m_toGroupCombobox.Width = width - m_toGroupCombobox.Left - m_toGroupRadiobutton.Left;
        }

        // ------------------------------------------------------------------------
        private void MapLineProperties_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox combobox = (ComboBox)sender;

            int selectedIndex = combobox.SelectedIndex;
            string senderString;
            if (selectedIndex != -1)
            {
                senderString = combobox.Items[selectedIndex].ToString();
            }
            else
            {
                senderString = string.Empty;
            }

            string otherString = string.Empty; // now, figure out the other one

            // With no selection in the committing box, the other box is not read and otherString
            // stays empty, so the check below cannot trigger.
            if (selectedIndex != -1)
            {
                if (combobox == m_fromDeviceCombobox)
                {
                    int otherIndex = m_toDeviceCombobox.SelectedIndex;
                    if (otherIndex != -1)
                    {
                        otherString = m_toDeviceCombobox.Items[otherIndex].ToString();
                    }
                    else
                    {
                        otherString = string.Empty;
                    }
                }
                else if (combobox == m_toDeviceCombobox)
                {
                    int otherIndex = m_fromDeviceCombobox.SelectedIndex;
                    if (otherIndex != -1)
                    {
                        otherString = m_fromDeviceCombobox.Items[otherIndex].ToString();
                    }
                    else
                    {
                        otherString = string.Empty;
                    }
                }
                else if (combobox == m_fromGroupCombobox)
                {
                    int otherIndex = m_toGroupCombobox.SelectedIndex;
                    if (otherIndex != -1)
                    {
                        otherString = m_toGroupCombobox.Items[otherIndex].ToString();
                    }
                    else
                    {
                        otherString = string.Empty;
                    }
                }
                else if (combobox == m_toGroupCombobox)
                {
                    int otherIndex = m_fromGroupCombobox.SelectedIndex;
                    if (otherIndex != -1)
                    {
                        otherString = m_fromGroupCombobox.Items[otherIndex].ToString();
                    }
                    else
                    {
                        otherString = string.Empty;
                    }
                }
            }

            // Both strings must be non-empty, so an empty selection on either side never counts as
            // a duplicate.
            if (!string.IsNullOrEmpty(senderString) && (!string.IsNullOrEmpty(otherString)) && senderString == otherString)
            {
                MessageBox.Show("You are not allowed to select the same entity as the start- and endpoint of the line.", "QUARALOR Dashboard Map Editor");

                if (combobox == m_fromDeviceCombobox)
                {
                    // Setting SelectedIndex in code does not raise SelectionChangeCommitted again,
                    // so the revert cannot loop. A saved index of -1 clears the selection.
                    combobox.SelectedIndex = m_fromDeviceComboboxInitialIndex;
                }
                else if (combobox == m_toDeviceCombobox)
                {
                    combobox.SelectedIndex = m_toDeviceComboboxInitialIndex;
                }
                else if (combobox == m_fromGroupCombobox)
                {
                    combobox.SelectedIndex = m_fromGroupComboboxInitialIndex;
                }
                else if (combobox == m_toGroupCombobox)
                {
                    combobox.SelectedIndex = m_toGroupComboboxInitialIndex;
                }
            }
            else
            {
                // Only accepted picks reach the base-class handler; a rejected pick is reverted
                // without it.
                MapOptionsPanel_SelectionChangeCommitted(sender, e);
            }
        }

        // ------------------------------------------------------------------------
        private void MapLineProperties_ClickOK(object sender, EventArgs e)
        {
            try
            {
                UpdateData(true);
                EnableControls(false);

                Module1.FindApplication()[XmlNode].UpdateAllViews();
            }
            catch (Exception exception)
            {
                MessageBox.Show("Validation failed: " + exception.Message, "QUARALOR Dashboard Map Editor", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, false);
            }
        }

        // ------------------------------------------------------------------------
        private void MapLineProperties_ClickCancel(object sender, EventArgs e)
        {
            // UpdateData(false) is the load direction: MapLineProperties_UpdateData, registered on
            // the update delegate, treats false as reading the XML back into the controls. This
            // replaces unsaved edits and resets the saved initial indexes.
            UpdateData(false);
            EnableControls(false);
        }

        // Class members
        GroupBox m_mapPropertiesGroupbox;

        /// <summary>
        /// Colour row: the label, the text box holding the colour as ConversionTools text, and the
        /// button that opens the colour dialog.
        /// </summary>
        Label m_colourLabel;
        TextBox m_colourTextbox;
        Button m_colourSelectionButton;

        /// <summary>
        /// From endpoint controls, filled on pass 0 of the constructor loop. The To fields below
        /// mirror them and are filled on pass 1.
        /// </summary>
        GroupBox m_fromGroupbox;
        RadioButton m_fromDeviceRadiobutton;
        ComboBox m_fromDeviceCombobox;
        RadioButton m_fromGroupRadiobutton;
        ComboBox m_fromGroupCombobox;
        Label m_fromOrLabel;
        RadioButton m_fromPositionRadiobutton;
        TextBox m_fromXPositionTextbox;
        TextBox m_fromYPositionTextbox;

        GroupBox m_toGroupbox;
        RadioButton m_toDeviceRadiobutton;
        ComboBox m_toDeviceCombobox;
        RadioButton m_toGroupRadiobutton;
        ComboBox m_toGroupCombobox;
        Label m_toOrLabel;
        RadioButton m_toPositionRadiobutton;
        TextBox m_toXPositionTextbox;
        TextBox m_toYPositionTextbox;

        /// <summary>
        /// Combo box indexes found by the last load, or -1 when the endpoint did not match that
        /// list. MapLineProperties_SelectionChangeCommitted restores them when it rejects a
        /// duplicate pick.
        /// </summary>
        int m_fromDeviceComboboxInitialIndex;
        int m_fromGroupComboboxInitialIndex;
        int m_toDeviceComboboxInitialIndex;
        int m_toGroupComboboxInitialIndex;

        /// <summary>
        /// Selects which endpoint element a call works on: From maps to "startpoint" and To maps to
        /// "endpoint". Its values 0 and 1 match the order of the arrays in
        /// MapLineProperties_UpdateData.
        /// </summary>
        public enum LineDirection
        {
            LineDirection_From, // 0
            LineDirection_To // 1
        }
    }

}
