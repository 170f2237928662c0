/*
 * Edits a map's base settings, which live in an XML node held by the base panel: name, background
 * image, canvas width and height, background colour, published flag, label backgrounds and status
 * rendering mode. The constructor builds the controls in code, stacking them down the panel with
 * running height counters and wiring their change events to handlers in the base panel. Each
 * property reads the XML and falls back to a default when an element or attribute is missing; on
 * write it creates whatever is missing. MapBaseProperties_UpdateData moves values between controls
 * and properties: true copies control values into the XML, false reloads the controls from it. OK
 * saves and then refreshes the document, tree node, tab page and window menu, while Cancel reloads
 * the controls and so drops unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace nsGARNOTIA
{
  class MapBaseProperties : MapOptionsPanel
	{
    private GroupBox m_mapPropertiesGroupbox;
    private Label m_mapNameLabel;
    private TextBox m_mapNameTextbox;
    private Label m_mapFileNameLabel;
    private ComboBox m_mapFileNameCombobox;
    private GroupBox m_mapCanvasSizeGroupbox;
    private Label m_mapCanvasWidthLabel;
    private TextBox m_mapCanvasWidthTextbox;
    private Label m_mapCanvasHeightLabel;
    private TextBox m_mapCanvasHeightTextbox;
    private CheckBox m_mapPublishedCheckbox;
    private CheckBox m_mapLabelBackgrounds;
    private ComboBox m_mapStatusModeCombo;
    private Label m_mapStatusModeLabel;
    private Label m_mapCanvasBackgroundLabel;
    private TextBox m_mapCanvasBackgroundTextbox;
    private Button m_colourSelectionButton;

		/// <summary>
		/// The list is passed by reference straight to the base constructor; this class does not
		/// read it.
		/// </summary>
		public MapBaseProperties(ref List<MapEmptyPanel> panelCollection) : base(panelCollection)
		{
			// Dynamic control initialisation
			Name = "MapBaseProperties";
			Text = "Map Base Properties";

			m_mapPropertiesGroupbox = new GroupBox();
			m_mapPropertiesGroupbox.Location = new Point(Margin.Left, Margin.Top);
			m_mapPropertiesGroupbox.Size = new Size(256, 256);
			m_mapPropertiesGroupbox.Name = "groupBox1";
			m_mapPropertiesGroupbox.Text = "Map Base Properties";
			Controls.Add(m_mapPropertiesGroupbox);

			// The first row starts one font height below the group box's top edge, which keeps it
			// clear of the caption. Each later row adds the height of the control above it plus
			// the box's top margin; for example, with a font height of 13, a label height of 13
			// and a margin of 3, the name textbox lands at y = 29.
			int height = m_mapPropertiesGroupbox.Font.Height;

			m_mapNameLabel = new Label();
			m_mapNameLabel.Location = new Point(8, height);
			m_mapNameLabel.AutoSize = true;
			m_mapNameLabel.Name = "label1";
			m_mapNameLabel.Text = "Map name:";
			m_mapPropertiesGroupbox.Controls.Add(m_mapNameLabel);

			height = m_mapNameLabel.Height + m_mapPropertiesGroupbox.Margin.Top + height;

			m_mapNameTextbox = new TextBox();
			m_mapNameTextbox.Location = new Point(8, height);
			m_mapNameTextbox.Size = new Size(64, m_mapNameLabel.Height);
			m_mapNameTextbox.Name = "textBox1";
			m_mapNameTextbox.Text = MapName;
      m_mapNameTextbox.KeyUp += new KeyEventHandler(MapOptionsPanel_KeyUp);
      m_mapNameTextbox.TextChanged += new System.EventHandler(MapOptionsPanel_TextChanged);
			m_mapPropertiesGroupbox.Controls.Add(m_mapNameTextbox);

			height = m_mapNameTextbox.Height + m_mapPropertiesGroupbox.Margin.Top + height;

			m_mapFileNameLabel = new Label();
			m_mapFileNameLabel.Location = new Point(8, height);
			m_mapFileNameLabel.AutoSize = true;
			m_mapFileNameLabel.Name = "label2";
			m_mapFileNameLabel.Text = "Map image:";
			m_mapPropertiesGroupbox.Controls.Add(m_mapFileNameLabel);

			height = m_mapFileNameLabel.Height + m_mapPropertiesGroupbox.Margin.Top + height;

			m_mapFileNameCombobox = new ComboBox();
			m_mapFileNameCombobox.Location = new Point(8, height);
			m_mapFileNameCombobox.AutoSize = true;
			m_mapFileNameCombobox.Name = "combobox1";
			m_mapFileNameCombobox.Text = "";
			// DropDownList limits the choice to items loaded by PopulateWithImageItems, so the
			// stored file name always matches an item or is empty.
			m_mapFileNameCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
      m_mapFileNameCombobox.SelectionChangeCommitted += new System.EventHandler(MapOptionsPanel_SelectionChangeCommitted);
			m_mapPropertiesGroupbox.Controls.Add(m_mapFileNameCombobox);
			
			height = m_mapFileNameCombobox.Height + m_mapPropertiesGroupbox.Margin.Top + height;

			m_mapCanvasSizeGroupbox = new GroupBox();
			m_mapCanvasSizeGroupbox.Location = new Point(8, height);
			m_mapCanvasSizeGroupbox.Size = new Size(256, 256);
			m_mapCanvasSizeGroupbox.Name = "groupBox2";
			m_mapCanvasSizeGroupbox.Text = "Background";
			m_mapPropertiesGroupbox.Controls.Add(m_mapCanvasSizeGroupbox);

			// Controls inside the Background box use their own y counter, because their positions
			// are relative to that box and not to the outer one.
			int subheight = m_mapCanvasSizeGroupbox.Font.Height;

			m_mapCanvasWidthLabel = new Label();
			m_mapCanvasWidthLabel.Location = new Point(8, subheight);
			m_mapCanvasWidthLabel.AutoSize = true;
			m_mapCanvasWidthLabel.Name = "label3";
			m_mapCanvasWidthLabel.Text = "Width:";
			m_mapCanvasSizeGroupbox.Controls.Add(m_mapCanvasWidthLabel);

			// Width and height sit on one row, so this x counter steps across it: label width plus
			// 8, then the textbox, then the second label.
			int subwidth = m_mapCanvasWidthLabel.Width + 8;
			// Measuring eight zero digits in the box's font makes each size textbox about eight
			// digits wide, whatever font is in use.
			Size textSize = TextRenderer.MeasureText(@"00000000", m_mapCanvasSizeGroupbox.Font);

			m_mapCanvasWidthTextbox = new TextBox();
			m_mapCanvasWidthTextbox.Location = new Point(subwidth, subheight);
			m_mapCanvasWidthTextbox.Size = new Size(textSize.Width, m_mapCanvasWidthLabel.Height);
			m_mapCanvasWidthTextbox.Name = "textBox2";
			m_mapCanvasWidthTextbox.Text = "";
      m_mapCanvasWidthTextbox.KeyUp += new KeyEventHandler(MapOptionsPanel_KeyUp);
      m_mapCanvasWidthTextbox.TextChanged += new System.EventHandler(MapOptionsPanel_TextChanged);
			m_mapCanvasSizeGroupbox.Controls.Add(m_mapCanvasWidthTextbox);

			subwidth = m_mapCanvasWidthTextbox.Width + subwidth;

			m_mapCanvasHeightLabel = new Label();
			m_mapCanvasHeightLabel.Location = new Point(subwidth, subheight);
			m_mapCanvasHeightLabel.AutoSize = true;
			m_mapCanvasHeightLabel.Name = "label4";
			m_mapCanvasHeightLabel.Text = "Height:";
			m_mapCanvasSizeGroupbox.Controls.Add(m_mapCanvasHeightLabel);

			subwidth = m_mapCanvasHeightLabel.Width + subwidth;

			m_mapCanvasHeightTextbox = new TextBox();
			m_mapCanvasHeightTextbox.Location = new Point(subwidth, subheight);
			m_mapCanvasHeightTextbox.Size = new Size(textSize.Width, m_mapCanvasHeightLabel.Height);
			m_mapCanvasHeightTextbox.Name = "textBox3";
			m_mapCanvasHeightTextbox.Text = "";
      m_mapCanvasHeightTextbox.KeyUp += new KeyEventHandler(MapOptionsPanel_KeyUp);
      m_mapCanvasHeightTextbox.TextChanged += new System.EventHandler(MapOptionsPanel_TextChanged);
			m_mapCanvasSizeGroupbox.Controls.Add(m_mapCanvasHeightTextbox);

			subheight = m_mapCanvasHeightTextbox.Height + subheight;
			m_mapCanvasBackgroundLabel = new Label();
			m_mapCanvasBackgroundLabel.Location = new Point(8, subheight);
			m_mapCanvasBackgroundLabel.AutoSize = true;
			m_mapCanvasBackgroundLabel.Name = "labelBkg";
			m_mapCanvasBackgroundLabel.Text = "Background:";
			m_mapCanvasSizeGroupbox.Controls.Add(m_mapCanvasBackgroundLabel);

			subheight = m_mapCanvasBackgroundLabel.Height + subheight;

			m_mapCanvasBackgroundTextbox = new TextBox();
			m_mapCanvasBackgroundTextbox.Location = new Point(8, subheight);
			m_mapCanvasBackgroundTextbox.Size = new Size(textSize.Width, m_mapCanvasHeightLabel.Height);
			m_mapCanvasBackgroundTextbox.Name = "textBkg";
			m_mapCanvasBackgroundTextbox.Text = "FFFFFF";
			// MaxLength 6 holds the colour to six characters, the same length as the default text.
			m_mapCanvasBackgroundTextbox.MaxLength = 6;
      m_mapCanvasBackgroundTextbox.KeyUp += new KeyEventHandler(MapOptionsPanel_KeyUp);
      m_mapCanvasBackgroundTextbox.TextChanged += new System.EventHandler(MapOptionsPanel_TextChanged);
			m_mapCanvasSizeGroupbox.Controls.Add(m_mapCanvasBackgroundTextbox);

			// The button's x is taken from the outer box's left margin plus the textbox width plus
			// 8. Because the textbox starts at x = 8, a margin of 3 with a textbox 60 wide puts
			// the button at 71, which leaves a 3 pixel gap after the textbox's right edge at 68.
			int buttonLeft = m_mapPropertiesGroupbox.Margin.Left + m_mapCanvasBackgroundTextbox.Width + 8;

			m_colourSelectionButton = new Button();
			m_colourSelectionButton.Location = new Point(buttonLeft, subheight);
			m_colourSelectionButton.Name = "buttonSelCol";
			m_colourSelectionButton.Text = "...";
			textSize = TextRenderer.MeasureText(m_colourSelectionButton.Text, m_colourSelectionButton.Font);
			// Button width is the "..." text width plus 8 padding, and its height matches the
			// textbox beside it so the row lines up.
			m_colourSelectionButton.Size = new Size(textSize.Width+8, m_mapCanvasBackgroundTextbox.Height);
			m_colourSelectionButton.Click += new EventHandler(MapBaseProperties_ColourClick);
			m_mapCanvasSizeGroupbox.Controls.Add(m_colourSelectionButton);

			// subheight now holds the top of the background textbox, so adding that textbox's
			// height and both margins makes the box just tall enough to hold its last row.
			m_mapCanvasSizeGroupbox.Height = m_mapCanvasSizeGroupbox.Margin.Top + 
											m_mapCanvasBackgroundTextbox.Height +
											m_mapCanvasSizeGroupbox.Margin.Bottom +
											subheight;

			// height still holds the Background box's top inside the outer box; adding the outer
			// box's own y offset and the Background box's height puts the checkbox just below it.
			subheight = m_mapPropertiesGroupbox.Location.Y + height + m_mapCanvasSizeGroupbox.Height;
			m_mapPublishedCheckbox = new CheckBox();
			m_mapPublishedCheckbox.Location = new Point(8, subheight);
			m_mapPublishedCheckbox.AutoSize = true;
			m_mapPublishedCheckbox.Name = "checkbox1";
			m_mapPublishedCheckbox.Text = "Map published";
			m_mapPublishedCheckbox.CheckedChanged += new EventHandler(MapOptionsPanel_CheckedChanged);
			m_mapPropertiesGroupbox.Controls.Add(m_mapPublishedCheckbox);

			subheight = m_mapPublishedCheckbox.Height + subheight;
			m_mapStatusModeLabel = new Label();
			m_mapStatusModeLabel.Location = new Point(8, subheight);
			m_mapStatusModeLabel.AutoSize = true;
			m_mapStatusModeLabel.Name = "labelStat";
			m_mapStatusModeLabel.Text = "Status rendering:";
			m_mapPropertiesGroupbox.Controls.Add(m_mapStatusModeLabel);

			subheight = m_mapStatusModeLabel.Height + m_mapPropertiesGroupbox.Margin.Top + subheight;

			m_mapStatusModeCombo = new ComboBox();
			m_mapStatusModeCombo.Location = new Point(8, subheight);
      m_mapStatusModeCombo.AutoSize = true;
			m_mapStatusModeCombo.Name = "cbStatusMode";
			m_mapStatusModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			m_mapPropertiesGroupbox.Controls.Add(m_mapStatusModeCombo);
			m_mapStatusModeCombo.Items.Add("Status in background");
			m_mapStatusModeCombo.Items.Add("Status as overlay");
      // The default index is set before SelectionChangeCommitted is wired. That event is raised
      // only for changes made by the user, so setting SelectedIndex in code, here or in
      // MapBaseProperties_UpdateData, does not raise it.
      m_mapStatusModeCombo.SelectedIndex = 0;
      m_mapStatusModeCombo.SelectionChangeCommitted += new EventHandler(MapOptionsPanel_SelectionChangeCommitted);

			subheight = m_mapStatusModeCombo.Height + m_mapStatusModeCombo.Margin.Top + subheight;
      m_mapLabelBackgrounds = new CheckBox();
      m_mapLabelBackgrounds.Location = new Point(8, subheight);
      m_mapLabelBackgrounds.AutoSize = true;
      m_mapLabelBackgrounds.Name = "checkboxBkg";
      m_mapLabelBackgrounds.Text = "Object labels";
      m_mapLabelBackgrounds.CheckedChanged += new EventHandler(MapOptionsPanel_CheckedChanged);
      m_mapPropertiesGroupbox.Controls.Add(m_mapLabelBackgrounds);
	
			// Size changes drive the width layout in MapBaseProperties_SizeChanged; the positions
			// above only fix the vertical stacking and starting sizes.
			this.SizeChanged += new System.EventHandler(this.MapBaseProperties_SizeChanged);
			m_okButton.Click += new System.EventHandler(this.MapBaseProperties_ClickOK);
			m_cancelButton.Click += new System.EventHandler(this.MapBaseProperties_ClickCancel);
			// Registering on the base delegate lets the base panel's update calls reach
			// MapBaseProperties_UpdateData with the save or load flag.
			m_updateDataDelegate += new UpdateDataDelegate(MapBaseProperties_UpdateData);
			// The panel starts in the same state that OK and Cancel leave it in, with
			// EnableControls(false).
			EnableControls(false);
	}

    // public access methods

    public string MapName
    {
      get
      {
		// With no XML node, or no name element, the name reads as an empty string. The setter does
		// nothing in the same cases and never creates the element.
		if (XmlNode != null)
		{
          XmlNode nameNode = XmlNode["name"];
          if (nameNode != null)
			return nameNode.InnerText;
        }

        return string.Empty;
      }

      set
      {
		if (XmlNode != null)
		{
          XmlNode nameNode = XmlNode["name"];
          if (nameNode != null)
			nameNode.InnerText = value;
        }
      }

    }

    /// <summary>
    /// Reads canvas/background/image. A missing link anywhere in that path gives an empty string.
    /// </summary>
    public string MapFileName
    {
      get
      {
		if (XmlNode != null)
		{
          XmlNode canvasNode = XmlNode["canvas"];
          if(canvasNode != null)
		  {
			XmlNode bgNode = canvasNode["background"];
			if(bgNode != null)
			{
              XmlNode imageNode = bgNode["image"];
              if (imageNode != null)
                return imageNode.InnerXml;
            }
          }
        }
        return string.Empty;    
      }

      // Builds any missing canvas, background and image element in that order, so after the first
      // save the full path exists.
      set
      {
		if (XmlNode != null)
		{          
          XmlNode canvasNode = XmlNode["canvas"];
          if(canvasNode == null)
		  {
            canvasNode = XmlNode.OwnerDocument.CreateElement("canvas");
            XmlNode.AppendChild(canvasNode);
          }
			  
		  XmlNode bgNode = canvasNode["background"];
		  if(bgNode == null)
		  {
            bgNode = XmlNode.OwnerDocument.CreateElement("background");
            canvasNode.AppendChild(bgNode);
          }
          XmlNode imageNode = bgNode["image"];
          if (imageNode == null)
		  {
            imageNode = XmlNode.OwnerDocument.CreateElement("image");
            bgNode.AppendChild(imageNode);
          }
          // The value is assigned as InnerXml and so is parsed as markup. A file name that holds
          // '<' or '&' and is not well formed makes this setter throw.
          imageNode.InnerXml = value;
        }
      }
    }

    /// <summary>
    /// Width and height are read from attributes on the canvas element. A missing or non-integer
    /// attribute leaves that side at 0, so "abc" by 200 reads as 0 by 200.
    /// </summary>
    public Size CanvasSize
    {
      get
      {
        Size size = new Size(0, 0);

		if (XmlNode != null)
		{
          XmlNode canvasNode = XmlNode["canvas"];
          if (canvasNode != null)
		  {
            XmlAttribute wa = canvasNode.Attributes["width"];
            XmlAttribute ha = canvasNode.Attributes["height"];

            if (wa != null)
			{
              int w = 0;
              if (int.TryParse(wa.Value, out w))
                size.Width = w;
            }

            if (ha != null)
			{
              int h = 0;
              if (int.TryParse(ha.Value, out h))
                size.Height = h;
            }
          }
        }
        return size;
      }

      set
      {
		XmlNode theXmlNode = XmlNode;
		if (theXmlNode != null)
		{
          XmlNode canvasNode = theXmlNode["canvas"];
          if (canvasNode == null)
		  {
            canvasNode = XmlNode.OwnerDocument.CreateElement("canvas");
            XmlNode.AppendChild(canvasNode);
          }

          XmlAttribute wa = canvasNode.Attributes["width"];
          XmlAttribute ha = canvasNode.Attributes["height"];

          if (wa == null)
		  {
            wa = XmlNode.OwnerDocument.CreateAttribute("width");
            canvasNode.Attributes.Append(wa);
          }

          if (ha == null)
		  {
            ha = XmlNode.OwnerDocument.CreateAttribute("height");
            canvasNode.Attributes.Append(ha);
          }
          // Both attributes are always written together, even when only one side changed.
          wa.Value = value.Width.ToString();
          ha.Value = value.Height.ToString();
        }
      }
    }

    public int StatusMode
    {
      get
      {
		if (XmlNode != null)
		{
          XmlNode modeNode = XmlNode["statusmode"];
          if (modeNode != null)
          {
            // int.Parse throws FormatException when the element's text is not an integer. The
            // default is used only when the element is absent.
            return int.Parse(modeNode.InnerXml);
          }
        }
        return XmlVal_Consts.DefaultStatusMode;
      }
      set
      {
		if (XmlNode != null)
		{
          XmlNode modeNode = XmlNode["statusmode"];
          if (modeNode == null)
		  {
            modeNode = XmlNode.OwnerDocument.CreateElement("statusmode");
            XmlNode.AppendChild(modeNode);
          }
          modeNode.InnerXml = ConversionTools.IntToStr(value);
        }
      }
    }

    /// <summary>
    /// Reads canvas/background/color. When any part of that path is missing the colour comes back
    /// as Transparent.
    /// </summary>
    public Color BgColour
    {
      get
      {
           if (XmlNode != null)
           {
         XmlNode canvasNode = XmlNode["canvas"];
         if (canvasNode != null)
	  	 {
           XmlNode bgNode = canvasNode["background"];
           if (bgNode != null)
                {
           	XmlNode colNode = bgNode["color"];
           	 if (colNode != null)
           	 {
            	 return ConversionTools.StringToColour(colNode.InnerXml);
			 }
		   }
         }
       }
       return Color.Transparent;
    }	
      // Uses the same create-if-missing walk as MapFileName, but ends at a color element under
      // background.
      set
      {
		XmlNode theXmlNode = XmlNode;
		if (theXmlNode != null)
		{
          XmlNode canvasNode = theXmlNode["canvas"];
          if (canvasNode == null)
		  {
            canvasNode = XmlNode.OwnerDocument.CreateElement("canvas");
            XmlNode.AppendChild(canvasNode);
          }
			  
		  XmlNode bgNode = canvasNode["background"];
		  if(bgNode == null)
		  {
            bgNode = XmlNode.OwnerDocument.CreateElement("background");
            canvasNode.AppendChild(bgNode);
          }
          XmlNode colourNode = bgNode["color"];
          if (colourNode == null)
		  {
            colourNode = XmlNode.OwnerDocument.CreateElement("color");
            bgNode.AppendChild(colourNode);
          }
          colourNode.InnerXml = ConversionTools.ColourToString(value);
        }
      }
    }

    /// <summary>
    /// Unlike BgColour, this colour is found through the application's document for this XML node,
    /// in its BackgroundNode, and it falls back to White. The colour dialog works with this
    /// property, while the background textbox works with BgColour.
    /// </summary>
    public Color Colour
    {
      get
      {
		if (XmlNode != null)
		{
  		  MapApplication app = Module1.FindApplication();
		  System.Xml.XmlNode backgroundNode = app[XmlNode].BackgroundNode;
		  if(backgroundNode != null)
		  {
            XmlNode colourNode = backgroundNode["color"];
            if(colourNode != null)
              return ConversionTools.StringToColour(colourNode.InnerXml);
          }
        }
        return Color.White;
      }
      set
      {
		XmlNode theXmlNode = XmlNode;
		if (theXmlNode != null)
		{
		  MapApplication app = Module1.FindApplication();
          System.Xml.XmlNode backgroundNode = app[theXmlNode].BackgroundNode;
          // When the document has no background node the value is dropped without any error.
          if(backgroundNode != null)
          {
            XmlNode colourNode = backgroundNode["color"];
            if (colourNode != null)
              colourNode.InnerXml = ConversionTools.ColourToString(value);
            else
            {
              colourNode = XmlNode.OwnerDocument.CreateElement("color");
              colourNode.InnerXml = ConversionTools.ColourToString(value);
              backgroundNode.AppendChild(colourNode);
            }
          }
        }
      }
    }

    /// <summary>
    /// Only the exact text "1" counts as true, so "true", " 1" or an empty element all read as
    /// false. The setter writes "1" or "0".
    /// </summary>
    public bool LabelBackgrounds
    {
      get
      {
        if (XmlNode != null)
        {
          XmlNode lbNode = XmlNode["labelbackgrounds"];
          string text = (lbNode != null) ? lbNode.InnerXml : string.Empty;
          return "1" == text;
        }
        return false;
      }

      set
      {
        if (XmlNode != null)
        {
          XmlNode lbNode = XmlNode["labelbackgrounds"];
          if (lbNode == null)
          {
            lbNode = XmlNode.OwnerDocument.CreateElement("labelbackgrounds");
            XmlNode.AppendChild(lbNode);
          }
 
          lbNode.InnerXml = ConversionTools.IntToStr(value ? 1 : 0);
        }
      }
    }
    
    /// <summary>
    /// Stored as an attribute on the map node itself, not as a child element. It follows the same
    /// "1"/"0" rule as LabelBackgrounds.
    /// </summary>
    public bool Published
    {
      get
      {
		if (XmlNode != null)
		{
          XmlAttribute attrib = XmlNode.Attributes["published"];
	      string text = (attrib != null) ? attrib.Value : string.Empty;
          return "1" == text;
        }
        return false;
      }

      set
      {
		if (XmlNode != null)
		{
            XmlAttribute attrib = XmlNode.Attributes["published"];
            if (attrib == null)
            {
              attrib = XmlNode.OwnerDocument.CreateAttribute("published");
              XmlNode.Attributes.Append(attrib); 
            }

            attrib.Value = value ? "1" : "0";
        }
      }
    }

    /// <summary>
    /// Reloads the image list from the application while keeping the user's current choice where
    /// possible.
    /// </summary>
    private void PopulateWithImageItems()
    {
      MapApplication app = Module1.FindApplication();
      string[] imageIDs;
      int index, i;
	  string existing;
	  
      // The selected text is saved before Clear, because clearing the items also clears the
      // selection.
      index = m_mapFileNameCombobox.SelectedIndex;
      if(index >= 0)
        existing = m_mapFileNameCombobox.Items[index].ToString();
      else
        existing = string.Empty;
	  

      m_mapFileNameCombobox.Items.Clear();
      imageIDs = app.GetImageIDs();
      for (i = 0; i < imageIDs.Length; i++)
      {
        // One combo item is added per image ID, showing the image's FileName, so the combo holds
        // file names and not IDs.
        ImageListItem item = app.GetImageFromID(imageIDs[i]);
        m_mapFileNameCombobox.Items.Add(item.FileName);
      }

	  // If the saved name is no longer in the list, FindStringExact returns -1 and the selection
	  // is cleared; if nothing was selected, the selection stays empty.
	  if(null != existing && 0 < existing.Length)
	  {
	    index = m_mapFileNameCombobox.FindStringExact(existing);
		m_mapFileNameCombobox.SelectedIndex = index;
      }
    }

    internal void MapBaseProperties_UpdateData(bool saveAndValidate)
    {
		int index;

		// Save direction: every control value is written into the XML node through the properties
		// above.
		if(saveAndValidate)
		{
		  index = m_mapFileNameCombobox.SelectedIndex;
		  
          MapName = m_mapNameTextbox.Text;
		  
		  // An unselected combo stores an empty image name and does not leave the old one in
		  // place.
		  if(index >= 0)
		    MapFileName = m_mapFileNameCombobox.Items[index].ToString();
		  else
		    MapFileName = string.Empty;

		  
		  int w = 0, h = 0;
		  // Text that does not parse, such as "12px" or an empty box, is stored as 0 and raises no
		  // error.
		  if(!int.TryParse(m_mapCanvasWidthTextbox.Text, out w))
			w = 0;
		  if(!int.TryParse(m_mapCanvasHeightTextbox.Text, out h))
			h = 0;

          this.CanvasSize = new Size(w, h);
		 
		  BgColour = ConversionTools.StringToColour(m_mapCanvasBackgroundTextbox.Text);

          this.Published = m_mapPublishedCheckbox.Checked;
          this.LabelBackgrounds = m_mapLabelBackgrounds.Checked;
          // Index 0 maps to the background mode; any other index, including -1, maps to the
          // overlay mode.
          this.StatusMode = (m_mapStatusModeCombo.SelectedIndex == 0) ? XmlVal_Consts.StatusModeBackground : XmlVal_Consts.StatusModeOverlay;
		} else {
		  // Load direction: the image list is rebuilt first so that the stored file name can be
		  // found in it.
		  PopulateWithImageItems();
		  m_mapNameTextbox.Text = MapName;
		  // If the stored image is not in the list, FindStringExact returns -1 and that clears the
		  // previous selection.
		  index = m_mapFileNameCombobox.FindStringExact(MapFileName);
		  m_mapFileNameCombobox.SelectedIndex = index;
		  m_mapCanvasWidthTextbox.Text = CanvasSize.Width.ToString();
		  m_mapCanvasHeightTextbox.Text = CanvasSize.Height.ToString();
          this.m_mapPublishedCheckbox.Checked = this.Published;
          this.m_mapLabelBackgrounds.Checked = this.LabelBackgrounds;
		  // The textbox is filled from BgColour. When the colour path is missing, it shows
		  // whatever text ColourToString gives for Transparent.
		  m_mapCanvasBackgroundTextbox.Text = ConversionTools.ColourToString(BgColour);
          // Any stored mode other than the background value selects the overlay entry.
          if (this.StatusMode == XmlVal_Consts.StatusModeBackground)
            m_mapStatusModeCombo.SelectedIndex = 0;
          else
            m_mapStatusModeCombo.SelectedIndex = 1;
        }
    }

    /// <summary>
    /// Opens a colour picker seeded from Colour. On OK it writes the new colour straight to the
    /// document's background node, without going through the textbox or UpdateData.
    /// </summary>
    private void MapBaseProperties_ColourClick(object sender, EventArgs e)
    {
		ColorDialog cd = new ColorDialog();
        // The document is looked up before the dialog opens, so it can be redrawn at once after a
        // colour is accepted.
        MapDocument doc = Module1.FindApplication()[XmlNode];
		cd.Color = Colour;
		if(cd.ShowDialog(m_colourSelectionButton) == DialogResult.OK)
		{
		  Colour = cd.Color;
		  // EnableControls(true) runs only when the user accepts a colour; after Cancel nothing is
		  // changed.
		  EnableControls(true);
          doc.UpdateAllViews();
		}
		// The dialog is disposed after use because each click creates a new one.
		cd.Dispose();
    }

	/// <summary>
	/// Resizes the outer group box to fill the parent, keeping its x and y offsets as equal margins
	/// on both sides.
	/// </summary>
	private void MapBaseProperties_SizeChanged(object sender, EventArgs e)
	{
      PositionSelectionButtons();

      // Shifting left by 1 doubles the offset, one margin for each side. A parent 300 wide with
      // the box at x = 3 gives a width of 294.
      int width = this.Parent.Width - (m_mapPropertiesGroupbox.Location.X << 1);
      // The OK button's height and m_margin.Height are taken off as well, so the box ends above
      // the buttons.
      int height = this.Parent.Height - (m_mapPropertiesGroupbox.Location.Y << 1) - m_okButton.Size.Height - m_margin.Height;
      m_mapPropertiesGroupbox.Size = new Size(width, height);

	  // Each stretched control keeps a right margin equal to its left offset; at width 294 with
	  // Left = 8 it becomes 278 wide.
	  m_mapNameTextbox.Width = width - (m_mapNameTextbox.Left << 1);
  	  m_mapFileNameCombobox.Width = width - (m_mapFileNameCombobox.Left << 1);
  	  m_mapCanvasSizeGroupbox.Width = width - (m_mapCanvasSizeGroupbox.Left << 1);
  	  m_mapStatusModeCombo.Width = width - (m_mapStatusModeCombo.Left << 1);
	}

	/// <summary>
	/// Saves the controls into the XML, then passes the new name and image on to the selected tree
	/// node, the document, its tab page and the window menu.
	/// </summary>
	private void MapBaseProperties_ClickOK(object sender, EventArgs e)
	{
      try
      {
		// The image name is read before UpdateData(true) replaces it, so the document's file name
		// can be compared with the value from before the save.
		string oldFileName = MapFileName;

        UpdateData(true);
        EnableControls(false);

        MapApplication app = Module1.FindApplication();
        MainFrame mf = Module1.FindMainFrame();

        MapTreeView treeView = mf.TreeView;
        TreeNode selectedNode = treeView.SelectedNode;
        // retrive the currently selected item
        MapBaseTreeNodeDesc baseItem = (MapBaseTreeNodeDesc)app.LookupTagByTreeNode(selectedNode);

        MapView theMapView = null;
		MapDocument doc;

		if(baseItem != null)
		{
			XmlNode theXmlNode = baseItem.GetXmlNode();
			if(theXmlNode != null)
			{
			  doc = mf.Application[theXmlNode];
			  if(doc != null)
			  {
		        theMapView = doc.GetDefaultView();

                doc.Title = MapFileName;
                // The image is reloaded only when the document's file name differs from the old
                // image name; the views are redrawn in every case.
                if (doc.FileName != oldFileName)
                  doc.UpdateImage();
                doc.UpdateAllViews();

		        // The main window caption follows the document's Name, while the Title set above
		        // takes the image file name.
		        mf.Text = doc.Name;
		      }
		    }
		}
		// The tree node's text is updated even when no document was found for it.
		selectedNode.Text = MapName;
		selectedNode.EnsureVisible();

		if(null != theMapView)
		{
		  // The map view is expected to sit directly on a TabPage, and the tab text is set to the
		  // map name.
		  TabPage thePage = (TabPage)theMapView.Parent;
		  if(null != thePage)
		    thePage.Text = MapName;
		}

        // The selected node is assigned back to the tree view, the same node that was read before
        // the updates.
        treeView.SelectedNode = selectedNode;

		mf.UpdateDocumentsOnWindowMenu();
      }
      catch(Exception ex)
      {
		// Any exception from saving or refreshing ends up here. Values that UpdateData already
		// wrote into the XML stay written; only the later refresh steps are skipped.
		MessageBox.Show("Validation failed: " + ex.Message, "QUARALOR Dashboard Map Editor", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, false);
      }
	}

	/// <summary>
	/// Reloads every control from the XML, dropping edits that were not saved, and returns the
	/// panel to the state set by EnableControls(false).
	/// </summary>
	private void MapBaseProperties_ClickCancel(object sender, EventArgs e)
	{
      UpdateData(false);
      EnableControls(false);
	}
  }
}
