using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace nsGARNOTIA
{
	// This panel class is abstract, because a derived class needs to implement GetEntityLink and SetEntityLink
	// to provide the specific XML data.
	abstract class MapEntityPropertyPanel : MapOptionsPanel
	{
		private GroupBox m_mapPropertiesGroupbox;
		private Label m_entityIDLabel;
		private ComboBox m_groupNameCombobox;
		private Label m_entityNameLabel;
		private ComboBox m_entityNameCombobox;
		private ComboTreeBox m_entityNameCombotreebox;
		private Label m_iconFileNameLabel;
		private ComboBox m_iconFileNameCombobox;
		private Label m_positionLabel;
		private TextBox m_xPositionTextbox;
		private TextBox m_yPositionTextbox;
		private GroupBox m_linkGroupbox;
		private RadioButton m_noLinkRadiobutton;
		private RadioButton m_linkToEntityRadiobutton;
		private ComboBox m_entityLinkCombobox;
		private RadioButton m_linkToMapRadiobutton;
		private ComboBox m_mapLinkCombobox;

		public int PosX
		{
			get
			{
				if (XmlNode != null)
				{
					XmlNode posnode = XmlNode["position"];
					if (posnode != null)
					{
						XmlAttribute attrib = posnode.Attributes["x"];
						if (attrib != null)
						{
							int posx = 0;
							if (Int32.TryParse(attrib.Value, out posx) == true)
							{
								return posx;
							}
						}
					}
				}

				return 0;
			}
			set
			{
				if (XmlNode != null)
				{
					XmlNode posnode = XmlNode["position"];
					if (posnode == null)
					{
						posnode = XmlNode.OwnerDocument.CreateElement("position");
						XmlNode.AppendChild(posnode);
					}
					XmlAttribute attrib = posnode.Attributes["x"];
					if (attrib == null)
					{
						attrib = XmlNode.OwnerDocument.CreateAttribute("x");
						posnode.Attributes.Append(attrib);
					}
					attrib.Value = value.ToString();
				}
			}
		}

		public int PosY
		{
			get
			{
				if (XmlNode != null)
				{
					XmlNode posnode = XmlNode["position"];
					if (posnode != null)
					{
						XmlAttribute attrib = posnode.Attributes["y"];
						if (attrib != null)
						{
							int posy = 0;
							if (Int32.TryParse(attrib.Value, out posy) == true)
							{
								return posy;
							}
						}
					}
				}
				return 0;
			}
			set
			{
				if (XmlNode != null)
				{
					XmlNode posnode = XmlNode["position"];
					if (posnode == null)
					{
						posnode = XmlNode.OwnerDocument.CreateElement("position");
						XmlNode.AppendChild(posnode);
					}
					XmlAttribute attrib = posnode.Attributes["y"];
					if (attrib == null)
					{
						attrib = XmlNode.OwnerDocument.CreateAttribute("y");
						posnode.Attributes.Append(attrib);
					}
					attrib.Value = value.ToString();
				}
			}
		}

		public int EntityID
		{
			get
			{
				int entity_id = 0;

				if (XmlNode != null)
				{
					XmlAttribute attrib = XmlNode.Attributes["id"];
					if (attrib != null)
					{
						Int32.TryParse(attrib.Value, out entity_id);
					}
				}

				return entity_id;
			}
		}

		public string EntityName
		{
			get
			{
				return GetEntityName();
			}
			set
			{
				SetEntityName(value);
			}
		}

		public string FileName
		{
			get
			{
				return GetFileName();
			}
			set
			{
				SetFileName(value);
			}
		}

		private enum LinkType
		{
			LinkType_NoLink = 0,
			LinkType_LinkToEntity,
			LinkType_LinkToMap
		}

		public int EntityLink
		{
			get
			{
				return GetEntityLink();
			}
			set
			{
				SetEntityLink(value);
			}
		}

		public int MapLink
		{
			get
			{
				return GetEntityLink("maplink");
			}
			set
			{
				SetEntityLink("maplink", value);
			}
		}

		// Properties
		protected GroupBox MapPropertiesGroupbox
		{
			get
			{
				return m_mapPropertiesGroupbox;
			}
		}

		protected ComboBox EntityNameCombobox
		{
			get
			{
				return m_entityNameCombobox;
			}
		}

		protected ComboTreeBox EntityNameCombotreebox
		{
			get
			{
				return m_entityNameCombotreebox;
			}
		}

		protected ComboBox IconFileNameCombobox
		{
			get
			{
				return m_iconFileNameCombobox;
			}
		}

		protected TextBox XPositionTextbox
		{
			get
			{
				return m_xPositionTextbox;
			}
		}

		protected TextBox YPositionTextbox
		{
			get
			{
				return m_yPositionTextbox;
			}
		}

		// Methods
		public MapEntityPropertyPanel(ref List<MapEmptyPanel> panelCollection, string entityTypeName, bool useDefaultOkButtonEventHandler, bool useComboTreeBoxForEntityName) : base(panelCollection)
		{
			uint top;
			uint linkTop;

			try
			{
				this.Name = "Map" + entityTypeName + "Properties";
				Text = entityTypeName + " Properties";

				m_mapPropertiesGroupbox = new GroupBox();
				m_mapPropertiesGroupbox.Location = new Point(Margin.Left, Margin.Top);
				m_mapPropertiesGroupbox.Size = new Size(256, 256);
				m_mapPropertiesGroupbox.Name = "groupBox1";
				m_mapPropertiesGroupbox.Text = entityTypeName + " Properties";
				this.Controls.Add(m_mapPropertiesGroupbox);

				top = (uint)m_mapPropertiesGroupbox.Font.Height;

				m_entityIDLabel = new Label();
				m_entityIDLabel.Location = new Point(8, (int)top);
				m_entityIDLabel.AutoSize = true;
				m_entityIDLabel.Name = "id";
				m_entityIDLabel.Text = "";
#if !DEBUG
				if (MapApplication.DebugLevel <= 0)
				{
					m_entityIDLabel.Visible = false;
				}
				else
#endif//!DEBUG
				{
					m_entityIDLabel.Visible = true;
				}
				m_mapPropertiesGroupbox.Controls.Add(m_entityIDLabel);
				if (m_entityIDLabel.Visible == true)
				{
					top = (uint)(m_entityIDLabel.Height + m_mapPropertiesGroupbox.Margin.Top + top);
				}

				m_entityNameLabel = new Label();
				m_entityNameLabel.Location = new Point(8, (int)top);
				m_entityNameLabel.AutoSize = true;
				m_entityNameLabel.Name = "label1";
				m_entityNameLabel.Text = entityTypeName + ":";
				m_mapPropertiesGroupbox.Controls.Add(m_entityNameLabel);
				top = (uint)(m_entityNameLabel.Height + m_mapPropertiesGroupbox.Margin.Top + top);

				if (useComboTreeBoxForEntityName == true)
				{
					m_entityNameCombotreebox = new ComboTreeBox();
					m_entityNameCombotreebox.Location = new Point(8, (int)top);
					m_entityNameCombotreebox.AutoSize = true;
					m_entityNameCombotreebox.Size = new Size(64, m_entityNameLabel.Height);
					m_entityNameCombotreebox.Name = "combotreebox1";
					m_entityNameCombotreebox.Text = "";
					m_entityNameCombotreebox.DropDownStyle = ComboBoxStyle.DropDownList;
					m_entityNameCombotreebox.SelectionChangeCommitted += MapOptionsPanel_SelectionChangeCommitted;
					m_mapPropertiesGroupbox.Controls.Add(m_entityNameCombotreebox);
					top = (uint)(m_entityNameCombotreebox.Height + m_mapPropertiesGroupbox.Margin.Top + top);
				}
				else
				{
					m_entityNameCombobox = new ComboBox();
					m_entityNameCombobox.Location = new Point(8, (int)top);
					m_entityNameCombobox.AutoSize = true;
					m_entityNameCombobox.Size = new Size(64, m_entityNameLabel.Height);
					m_entityNameCombobox.Name = "combobox2";
					m_entityNameCombobox.Text = "";
					m_entityNameCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
					m_entityNameCombobox.Sorted = true;
					m_entityNameCombobox.SelectionChangeCommitted += MapOptionsPanel_SelectionChangeCommitted;
					m_mapPropertiesGroupbox.Controls.Add(m_entityNameCombobox);
					top = (uint)(m_entityNameCombobox.Height + m_mapPropertiesGroupbox.Margin.Top + top);
				}

				m_iconFileNameLabel = new Label();
				m_iconFileNameLabel.Location = new Point(8, (int)top);
				m_iconFileNameLabel.AutoSize = true;
				m_iconFileNameLabel.Name = "label2";
				m_iconFileNameLabel.Text = "Icon:";
				m_mapPropertiesGroupbox.Controls.Add(m_iconFileNameLabel);
				top = (uint)(m_iconFileNameLabel.Height + m_mapPropertiesGroupbox.Margin.Top + top);

				m_iconFileNameCombobox = new ComboBox();
				m_iconFileNameCombobox.Location = new Point(8, (int)top);
				m_iconFileNameCombobox.AutoSize = true;
				m_iconFileNameCombobox.Size = new Size(64, m_iconFileNameLabel.Height);
				m_iconFileNameCombobox.Name = "combobox3";
				m_iconFileNameCombobox.Text = "";
				m_iconFileNameCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
				m_iconFileNameCombobox.Sorted = true;
				m_iconFileNameCombobox.SelectionChangeCommitted += MapOptionsPanel_SelectionChangeCommitted;
				m_mapPropertiesGroupbox.Controls.Add(m_iconFileNameCombobox);
				top = (uint)(m_iconFileNameCombobox.Height + m_mapPropertiesGroupbox.Margin.Top + top);

				m_positionLabel = new Label();
				m_positionLabel.Location = new Point(8, (int)top);
				m_positionLabel.AutoSize = true;
				m_positionLabel.Name = "label3";
				m_positionLabel.Text = "Position (X, Y):";
				m_mapPropertiesGroupbox.Controls.Add(m_positionLabel);
				uint left = (uint)m_mapPropertiesGroupbox.Margin.Left + (uint)m_positionLabel.Width + 8;

				m_xPositionTextbox = new TextBox();
				m_xPositionTextbox.Location = new Point((int)left, (int)top);
				m_xPositionTextbox.Size = new Size(64, m_positionLabel.Height);
				m_xPositionTextbox.Name = "textBox2";
				m_xPositionTextbox.Text = PosX.ToString();
				m_xPositionTextbox.KeyUp += MapOptionsPanel_KeyUp;
				m_xPositionTextbox.TextChanged += MapOptionsPanel_TextChanged;
				m_mapPropertiesGroupbox.Controls.Add(m_xPositionTextbox);
				left = (uint)m_xPositionTextbox.Width + (uint)m_mapPropertiesGroupbox.Margin.Left + left;

				m_yPositionTextbox = new TextBox();
				m_yPositionTextbox.Location = new Point((int)left, (int)top);
				m_yPositionTextbox.Size = new Size(64, m_positionLabel.Height);
				m_yPositionTextbox.Name = "textBox3";
				m_yPositionTextbox.Text = PosY.ToString();
				m_yPositionTextbox.KeyUp += MapOptionsPanel_KeyUp;
				m_yPositionTextbox.TextChanged += MapOptionsPanel_TextChanged;
				m_mapPropertiesGroupbox.Controls.Add(m_yPositionTextbox);
				top = (uint)m_yPositionTextbox.Height + (uint)m_mapPropertiesGroupbox.Margin.Top + top;

				m_linkGroupbox = new GroupBox();
				m_linkGroupbox.Location = new Point(8, (int)top);
				m_linkGroupbox.Size = new Size(256, 256);
				m_linkGroupbox.Name = "groupBox2";
				m_linkGroupbox.Text = "Link Properties";
				m_mapPropertiesGroupbox.Controls.Add(m_linkGroupbox);

				linkTop = (uint)m_linkGroupbox.Font.Height;

				m_noLinkRadiobutton = new RadioButton();
				m_noLinkRadiobutton.Location = new Point(8, (int)linkTop);
				m_noLinkRadiobutton.Name = "radiobutton1";
				m_noLinkRadiobutton.Text = "No link";
				m_noLinkRadiobutton.AutoCheck = true;
				m_linkGroupbox.Controls.Add(m_noLinkRadiobutton);
				linkTop = (uint)m_noLinkRadiobutton.Height + (uint)m_linkGroupbox.Margin.Top + linkTop;

				m_linkToEntityRadiobutton = new RadioButton();
				m_linkToEntityRadiobutton.Location = new Point(8, (int)linkTop);
				m_linkToEntityRadiobutton.Name = "radiobutton2";
				m_linkToEntityRadiobutton.Text = "Link to " + entityTypeName.ToLower();
				m_linkToEntityRadiobutton.AutoCheck = true;
				m_linkGroupbox.Controls.Add(m_linkToEntityRadiobutton);
				uint entityLinkLeft = (uint)m_linkGroupbox.Margin.Left + (uint)m_linkToEntityRadiobutton.Width + 8;

				m_entityLinkCombobox = new ComboBox();
				m_entityLinkCombobox.Location = new Point((int)entityLinkLeft, (int)linkTop);
				m_entityLinkCombobox.AutoSize = true;
				m_entityLinkCombobox.Size = new Size(64, m_linkToEntityRadiobutton.Height);
				m_entityLinkCombobox.Name = "combobox4";
				m_entityLinkCombobox.Text = "";
				m_entityLinkCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
				m_entityLinkCombobox.Sorted = true;
				m_entityLinkCombobox.SelectionChangeCommitted += MapOptionsPanel_SelectionChangeCommitted;
				m_linkGroupbox.Controls.Add(m_entityLinkCombobox);
				linkTop = (uint)m_linkToEntityRadiobutton.Height + (uint)m_linkGroupbox.Margin.Top + linkTop;

				m_linkToMapRadiobutton = new RadioButton();
				m_linkToMapRadiobutton.Location = new Point(8, (int)linkTop);
				m_linkToMapRadiobutton.Name = "radiobutton3";
				m_linkToMapRadiobutton.Text = "Link to map";
				m_linkToMapRadiobutton.AutoCheck = true;
				m_linkGroupbox.Controls.Add(m_linkToMapRadiobutton);
				uint mapLinkLeft = (uint)m_linkGroupbox.Margin.Left + (uint)m_linkToMapRadiobutton.Width + 8;

				m_mapLinkCombobox = new ComboBox();
				m_mapLinkCombobox.Location = new Point((int)mapLinkLeft, (int)linkTop);
				m_mapLinkCombobox.AutoSize = true;
				m_mapLinkCombobox.Size = new Size(64, m_linkToEntityRadiobutton.Height);
				m_mapLinkCombobox.Name = "combobox5";
				m_mapLinkCombobox.Text = "";
				m_mapLinkCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
				m_mapLinkCombobox.Sorted = true;
				m_mapLinkCombobox.SelectionChangeCommitted += MapOptionsPanel_SelectionChangeCommitted;
				m_linkGroupbox.Controls.Add(m_mapLinkCombobox);

				SizeChanged += MapEntityPropertyPanel_SizeChanged;

				m_noLinkRadiobutton.Click += MapEntityPropertyPanel_ClickRadio;
				m_linkToEntityRadiobutton.Click += MapEntityPropertyPanel_ClickRadio;
				m_linkToMapRadiobutton.Click += MapEntityPropertyPanel_ClickRadio;

				if (useDefaultOkButtonEventHandler == true)
				{
					m_okButton.Click += MapEntityPropertyPanel_ClickOK;
				}
				m_cancelButton.Click += MapEntityPropertyPanel_ClickCancel;

				m_updateDataDelegate += MapEntityPropertyPanel_UpdateData;

				// Start off with disabled controls
				EnableControls(false);
			}
			catch
			{
				Dispose(true);
				throw;
			}
		}

		protected void ClearEntityNameComboBox()
		{
			ClearEntityNameCtrl();
		}

		protected void ClearEntityLinkComboBox()
		{
			m_entityLinkCombobox.Items.Clear();
		}

		protected void AddEntityLinkToComboBox(int entityParentID, int entityID, string entityName)
		{
			m_entityLinkCombobox.Items.Add(new MapEntityComboboxItem(entityParentID, entityID, entityName));
		}

		protected void AddEntityLinkToComboBox(int entityID, string entityName)
		{
			m_entityLinkCombobox.Items.Add(new MapEntityComboboxItem(entityID, entityName));
		}

		protected int GetEntityLink(string xmlTag)
		{
			if (XmlNode != null)
			{
				XmlNode node = XmlNode[xmlTag];
				if (node != null)
				{
					XmlAttribute attrib = node.Attributes["id"];
					if (attrib != null)
					{
						int linkid = 0;
						if (Int32.TryParse(attrib.Value, out linkid) == true)
						{
							return linkid;
						}
					}
				}
			}
			return 0;
		}

		protected void SetEntityLink(string xmlTag, int newLinkID)
		{
			if (XmlNode != null)
			{
				XmlNode node = XmlNode[xmlTag];
				if (newLinkID != 0)
				{
					if (node == null)
					{
						node = XmlNode.OwnerDocument.CreateElement(xmlTag);
						XmlNode.AppendChild(node);
					}
					XmlAttribute attrib = node.Attributes["id"];
					if (attrib == null)
					{
						attrib = XmlNode.OwnerDocument.CreateAttribute("id");
					}
					attrib.Value = newLinkID.ToString();
					node.Attributes.Append(attrib);
				}
				else if (node != null)
				{
					XmlNode.RemoveChild(node);
				}
			}
		}

		protected abstract void ClearEntityNameCtrl();
		protected abstract int GetEntityLink();
		protected abstract void SetEntityLink(int newLinkID);
		protected abstract string GetEntityName();
		protected abstract void SetEntityName(string newEntityName);

		protected virtual string GetFileName()
		{
			if (XmlNode != null)
			{
				XmlNode icon = XmlNode["icon"];
				if (icon != null)
				{
					return icon.InnerText;
				}
			}
			return string.Empty;
		}

		protected virtual void SetFileName(string filename)
		{
			if (XmlNode != null)
			{
				XmlNode icon = XmlNode["icon"];
				if (icon != null)
				{
					icon.InnerText = !string.IsNullOrEmpty(filename) ? filename : string.Empty;
				}
				else
				{
					icon = XmlNode.OwnerDocument.CreateElement("icon");
					icon.InnerText = !string.IsNullOrEmpty(filename) ? filename : string.Empty;
					XmlNode.AppendChild(icon);
				}
			}
		}

		void PopulateWithIconItems()
		{
			MapApplication app = Module1.FindApplication();
			MapDocument doc = app.ActiveDocument;

			int selectedItemIndex = m_iconFileNameCombobox.SelectedIndex;
			string oldIconFileName;
			if (selectedItemIndex >= 0)
			{
				oldIconFileName = m_iconFileNameCombobox.Items[selectedItemIndex].ToString();
			}
			else
			{
				oldIconFileName = string.Empty;
			}

			m_iconFileNameCombobox.Items.Clear();
			int emptyIconIndex = -1;
			if (doc != null)
			{
				if (doc.SelectedNodes.Count > 1)
				{
					emptyIconIndex = m_iconFileNameCombobox.Items.Add(string.Empty);
				}
			}

			string[] iconIDs = app.GetIconIDs();
			for (int i = 0; i < iconIDs.Length; ++i)
			{
				string iconID = iconIDs[i];
				IconListItem iconItem = app.GetIconFromID(iconID);
				if (!IconFlags.HasFlag(iconItem.Flags, IconFlags.FlagKeys.FlagKeys_isBackgroundIcon))
				{
					m_iconFileNameCombobox.Items.Add(iconItem.FileName);
				}
			}

			if (!string.IsNullOrEmpty(oldIconFileName))
			{
				selectedItemIndex = m_iconFileNameCombobox.FindStringExact(oldIconFileName);
				m_iconFileNameCombobox.SelectedIndex = selectedItemIndex;
			}
			else
			{
				m_iconFileNameCombobox.SelectedIndex = emptyIconIndex;
			}
		}

		void PopulateWithMapItems()
		{
			MapApplication theApp = Module1.FindApplication();
			List<MapDocument> docs = theApp.Documents;

			// Populate with Map items
			m_mapLinkCombobox.Items.Clear();
			using (List<MapDocument>.Enumerator docEnum = docs.GetEnumerator())
			{
				if (docEnum.MoveNext())
				{
					do
					{
						MapDocument doc = docEnum.Current;
						if (doc != theApp.ActiveDocument)
						{
							m_mapLinkCombobox.Items.Add(new MapEntityComboboxItem(doc.ID, doc.Name));
						}
					} while (docEnum.MoveNext());
				}
			}
		}

		protected GroupListItem GetComboboxGroupItem()
		{
			int groupID = GetComboboxGroupID();
			if (groupID != 0)
			{
				return Module1.FindApplication().GetGroupFromID(groupID);
			}
			return null;
		}

		protected int GetComboboxGroupID()
		{
			ComboBox ctrl = m_groupNameCombobox;
			if (ctrl != null)
			{
				MapEntityComboboxItem item = (MapEntityComboboxItem)ctrl.SelectedItem;
				if (item != null)
				{
					return item.ID;
				}
			}
			return 0;
		}

		void PopulateWithGroupItems()
		{
			if (m_groupNameCombobox != null)
			{
				MapApplication theApp = Module1.FindApplication();

				int[] groupIDs = theApp.GetGroupIDs();
				m_groupNameCombobox.Items.Clear();
				int i = 0;

				if (i < groupIDs.Length)
				{
					do
					{
						int groupID = groupIDs[i];
						GroupListItem groupItem = theApp.GetGroupFromID(groupID);
						m_groupNameCombobox.Items.Add(new MapEntityComboboxItem(groupItem.ID, groupItem.EntityName));
						++i;
					} while (i < groupIDs.Length);
				}

				if (m_groupNameCombobox.Items.Count > 0)
				{
					string deviceName = EntityName;
					DeviceListItem device = theApp.GetDeviceFromName(deviceName);
					if (device != null)
					{
						GroupListItem group = theApp.GetGroupFromID(device.GroupID);
						if (group != null)
						{
							string groupName = group.EntityName;
							m_groupNameCombobox.SelectedIndex = m_groupNameCombobox.FindStringExact(groupName);
						}
					}
				}
			}
		}

		protected abstract void PopulateWithEntityItems();

		void MapEntityPropertyPanel_SizeChanged(object sender, EventArgs args)
		{
			bool useGroupSelection = (m_groupNameCombobox != null);

			PositionSelectionButtons();

			// Align items
			ComboBox entityNameCombobox = m_entityNameCombobox;
			ComboTreeBox entityNameCombotreebox = m_entityNameCombotreebox;

			int width = Parent.Width - (m_mapPropertiesGroupbox.Location.X << 1);
			int height = Parent.Height - (m_mapPropertiesGroupbox.Location.Y << 1) - m_okButton.Size.Height - m_margin.Height;
			m_mapPropertiesGroupbox.Size = new Size(width, height);

			// Align ComboBoxes
			if (useGroupSelection == true)
			{
				if (entityNameCombobox != null)
				{
					m_groupNameCombobox.Width = width - (entityNameCombobox.Left << 1);
				}
				else if (entityNameCombotreebox != null)
				{
					m_groupNameCombobox.Width = width - (entityNameCombotreebox.Left << 1);
				}
			}

			if (entityNameCombobox != null)
			{
				m_entityNameCombobox.Width = width - (entityNameCombobox.Left << 1);
			}

			if (entityNameCombotreebox != null)
			{
				MapTabControl tabview = Module1.FindMainFrame().TabViews;
				MapTabPage tab = tabview.GetCurrentPage();
				MapView mapview = tabview.GetCurrentView();

				m_entityNameCombotreebox.Width = width - (m_entityNameCombotreebox.Left << 1);

				int numItems = m_entityNameCombotreebox.TreeNodes.Count;
				int fontHeight = m_entityNameCombotreebox.Font.Height;
				int dropWidth = m_entityNameCombotreebox.Width;
				int minDropDownHeight = fontHeight * 16;
				int dropDownHeight = fontHeight * numItems;

				if (dropDownHeight < minDropDownHeight) dropDownHeight = minDropDownHeight;
				if (dropDownHeight > height) dropDownHeight = height;
				m_entityNameCombotreebox.DropDownWidth = dropWidth;
				m_entityNameCombotreebox.DropDownHeight = dropDownHeight;
			}
			m_iconFileNameCombobox.Width = width - (m_iconFileNameCombobox.Left << 1);

			// LinkGroupbox
			int xLeft = m_entityNameLabel.Location.X;
			width = (width - (m_linkGroupbox.Left << 1));

			// This solution assumes that you never move 'No link' radiobutton. That
			// is, it is assumed that it is always at the beginning of the group
			int heightOffset = m_noLinkRadiobutton.Location.Y + (3 * m_linkGroupbox.Margin.Top);
			height = (m_linkToEntityRadiobutton.Height + m_linkToMapRadiobutton.Height) + m_noLinkRadiobutton.Height + heightOffset;
			m_linkGroupbox.Size = new Size(width, height);
			int linkComboboxWidth = m_linkGroupbox.Width - xLeft - m_linkToEntityRadiobutton.Left - m_linkToEntityRadiobutton.Width - m_linkGroupbox.Margin.Left;
			m_entityLinkCombobox.Width = linkComboboxWidth;
			m_mapLinkCombobox.Width = linkComboboxWidth;
		}

		void MapEntityPropertyPanel_ClickRadio(object sender, EventArgs args)
		{
			RadioButton button = sender as RadioButton;
			if (button != null)
			{
				if (button == m_noLinkRadiobutton)
				{
					CheckLinkTypeHandler(LinkType.LinkType_NoLink);
				}
				else if (button == m_linkToEntityRadiobutton)
				{
					CheckLinkTypeHandler(LinkType.LinkType_LinkToEntity);
				}
				else if (button == m_linkToMapRadiobutton)
				{
					CheckLinkTypeHandler(LinkType.LinkType_LinkToMap);
				}
				EnableControls(true);
			}
		}

		void MapEntityPropertyPanel_UpdateData(bool saveAndValidate)
		{
			if (saveAndValidate == true)
			{
				ComboBox entityNameCombobox = m_entityNameCombobox;
				if (entityNameCombobox != null)
				{
					int selectedIndex = entityNameCombobox.SelectedIndex;
					if (selectedIndex >= 0)
					{
						EntityName = m_entityNameCombobox.Items[selectedIndex].ToString();
					}
					else
					{
						EntityName = null;
					}
				}
				else
				{
					ComboTreeBox entityNameCombotreebox = m_entityNameCombotreebox;
					if (entityNameCombotreebox != null)
					{
						TreeNode selectedNode = entityNameCombotreebox.SelectedTreeNode;
						if (selectedNode != null)
						{
							EntityName = selectedNode.Text;
						}
						else
						{
							EntityName = null;
						}
					}
				}
				int iconSelectedIndex = IconFileNameCombobox.SelectedIndex;
				if (iconSelectedIndex >= 0)
				{
					this.FileName = IconFileNameCombobox.Items[iconSelectedIndex].ToString();
				}
				else
				{
					this.FileName = null;
				}
				int posX = 0;
				if (int.TryParse(XPositionTextbox.Text, out posX) == true)
				{
					this.PosX = posX;
				}
				int posY = 0;
				if (int.TryParse(YPositionTextbox.Text, out posY) == true)
				{
					this.PosY = posY;
				}
				if (m_noLinkRadiobutton.Checked == true)
				{
					this.EntityLink = 0;
					this.MapLink = 0;
				}
				else if (m_linkToEntityRadiobutton.Checked == true)
				{
					int linkSelectedIndex = this.m_entityLinkCombobox.SelectedIndex;
					if (linkSelectedIndex >= 0)
					{
						MapEntityComboboxItem item = (MapEntityComboboxItem)this.m_entityLinkCombobox.Items[linkSelectedIndex];
						this.EntityLink = item.ID;
						this.MapLink = 0;
					}
				}
				else if (m_linkToMapRadiobutton.Checked == true)
				{
					int mapSelectedIndex = m_mapLinkCombobox.SelectedIndex;
					if (mapSelectedIndex >= 0)
					{
						MapEntityComboboxItem item = (MapEntityComboboxItem)m_mapLinkCombobox.Items[mapSelectedIndex];
						this.EntityLink = 0;
						this.MapLink = item.ID;
					}
				}
			}
			else
			{
				m_entityIDLabel.Text = "[id=" + EntityID.ToString() + "]";

				PopulateWithIconItems();
				PopulateWithMapItems();
				PopulateWithGroupItems();
				PopulateWithEntityItems();

				int index;
				ComboBox entityNameCombobox = m_entityNameCombobox;
				if (entityNameCombobox != null)
				{
					index = entityNameCombobox.FindStringExact(EntityName);
					if (index >= 0)
					{
						m_entityNameCombobox.SelectedIndex = index;
					}
					else
					{
						m_entityNameCombobox.SelectedIndex = -1;
					}
				}
				else
				{
					ComboTreeBox entityNameCombotreebox = m_entityNameCombotreebox;
					if (entityNameCombotreebox != null)
					{
						entityNameCombotreebox.SelectTreeNodeByStringExact(EntityName);
					}
				}

				index = IconFileNameCombobox.FindStringExact(FileName);
				if (index >= 0)
				{
					IconFileNameCombobox.SelectedIndex = index;
				}
				else
				{
					IconFileNameCombobox.SelectedIndex = -1;
				}
				XPositionTextbox.Text = PosX.ToString();
				YPositionTextbox.Text = PosY.ToString();

				int entityLink = EntityLink;
				int mapLink = MapLink;
				if (entityLink != 0)
				{
					int i = 0;
					if (0 < m_entityLinkCombobox.Items.Count)
					{
						while ((i < m_entityLinkCombobox.Items.Count) && (((MapEntityComboboxItem)m_entityLinkCombobox.Items[i]).ID != entityLink))
						{
							++i;
						}
					}
					if (i < m_entityLinkCombobox.Items.Count)
					{
						m_entityLinkCombobox.SelectedIndex = i;
					}
					else
					{
						m_entityLinkCombobox.SelectedIndex = -1;
					}
					CheckLinkType(LinkType.LinkType_LinkToEntity);
				}
				else if (mapLink != 0)
				{
					int i = 0;
					if (0 < m_mapLinkCombobox.Items.Count)
					{
						while ((i < m_mapLinkCombobox.Items.Count) && (((MapEntityComboboxItem)m_mapLinkCombobox.Items[i]).ID != mapLink))
						{
							++i;
						}
					}
					if (i < m_mapLinkCombobox.Items.Count)
					{
						m_mapLinkCombobox.SelectedIndex = i;
					}
					else
					{
						m_mapLinkCombobox.SelectedIndex = -1;
					}
					CheckLinkType(LinkType.LinkType_LinkToMap);
				}
				else
				{
					m_entityLinkCombobox.SelectedIndex = m_entityLinkCombobox.FindStringExact(EntityName);
					CheckLinkType(LinkType.LinkType_NoLink);
				}
			}
		}

		// OK button
		void MapEntityPropertyPanel_ClickOK(object sender, EventArgs args)
		{
			try
			{
				UpdateData(true);
				EnableControls(false);
				Module1.FindApplication()[XmlNode].UpdateAllViews();
			}
			catch (Exception e)
			{
				MessageBox.Show("Validation failed: " + e.Message, "QUARALOR Dashboard Map Editor", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, false);
			}
		}

		// Cancel button
		void MapEntityPropertyPanel_ClickCancel(object sender, EventArgs args)
		{
			UpdateData(false);
			EnableControls(false);
		}

		void MapEntityPropertyPanel_SelectionChangeCommitted(object sender, EventArgs args)
		{
			ComboBox ctrl = sender as ComboBox;
			if (ctrl != null)
			{
				if (ctrl == m_groupNameCombobox)
				{
					PopulateWithEntityItems();
				}
			}
		}

		#region LinkType
		void CheckLinkType(LinkType linkType)
		{
			switch (linkType)
			{
				case LinkType.LinkType_NoLink:
				{
					m_noLinkRadiobutton.Checked = true;
					m_linkToEntityRadiobutton.Checked = false;
					m_linkToMapRadiobutton.Checked = false;
					break;
				}
				case LinkType.LinkType_LinkToEntity:
				{
					m_noLinkRadiobutton.Checked = false;
					m_linkToEntityRadiobutton.Checked = true;
					m_linkToMapRadiobutton.Checked = false;
					break;
				}
				case LinkType.LinkType_LinkToMap:
				{
					m_noLinkRadiobutton.Checked = false;
					m_linkToEntityRadiobutton.Checked = false;
					m_linkToMapRadiobutton.Checked = true;
					break;
				}
			}

			CheckLinkTypeHandler(linkType);
		}

		void CheckLinkTypeHandler(LinkType linkType)
		{
			// Enable/disable relevant controls
			switch (linkType)
			{
				case LinkType.LinkType_NoLink:
				{
					m_entityLinkCombobox.Enabled = false;
					m_mapLinkCombobox.Enabled = false;
					break;
				}
				case LinkType.LinkType_LinkToEntity:
				{
					m_entityLinkCombobox.Enabled = true;
					m_mapLinkCombobox.Enabled = false;
					break;
				}
				case LinkType.LinkType_LinkToMap:
				{
					m_entityLinkCombobox.Enabled = false;
					m_mapLinkCombobox.Enabled = true;
					break;
				}
			}
		}
		#endregion
	}
}
