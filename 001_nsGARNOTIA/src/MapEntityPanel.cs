/*
 * Draws map entities on a scrolled map view and lets the user drag them, keeping their positions
 * in the map's XML. MapEntityPanel holds the view, background image and drag offset, and reads and
 * writes the selection flag through the view's document. Factory builds a MapIconPanel around an
 * icon node whose parent is the entity node. InitDraw must run before Draw, because it loads the
 * background, icon and label bitmaps, sizes the panel and sets Location from the entity's position
 * element. Location is the entity's center in unscrolled map coordinates, and each draw step
 * subtracts the parent's scroll offsets. Dragging runs MouseDownEntity, then MouseMoveEntity on
 * each move, then MouseUpEntity.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace nsGARNOTIA
{
    /// <summary>
    /// Selection handle sizes in pixels; DrawIcon uses the half sizes, doubled, so each 6 by 6
    /// handle is centered on a frame corner.
    /// </summary>
    internal class MapView_Consts
    {
        public const int HandleSizeWidth = 6;
        public const int HandleSizeHeight = 6;
        public const int HalfHandleSizeWidth = 3;
        public const int HalfHandleSizeHeight = 3;
    }

    /// <summary>
    /// Base for entities drawn on a map view; subclasses supply hit testing, drawing and the XML
    /// nodes, and SetInitialView must be called before Selected or View is used, since selection is
    /// read through View.Document.
    /// </summary>
    internal abstract class MapEntityPanel : Panel
    {
        public abstract bool IsPointInside(Point point);
        public abstract void InitDraw(Font font);
        public abstract void Draw(Panel _parent, Graphics g, Font font);

        protected abstract XmlNode GetXmlNode();
        protected abstract XmlNode GetEntityNode();

        /// <summary>
        /// Maps an entity position to the panel's Location; the base returns it unchanged, and
        /// InitDraw and MouseMoveEntity both pass positions through it, so an override changes
        /// where every entity is placed.
        /// </summary>
        public virtual Point CalculateAnchorPoint(int x, int y)
        {
            return new Point(x, y);
        }

        public Point CalculateAnchorPoint(Point centerPoint)
        {
            return CalculateAnchorPoint(centerPoint.X, centerPoint.Y);
        }

        public virtual void MouseDownEntity()
        {
        }

        public virtual void MouseMoveEntity()
        {
        }

        public virtual void MouseUpEntity()
        {
        }

        public MapView View
        {
            get { return m_view; }
        }

        public Image Image
        {
            get { return GetImage(); }
            set { SetImage(value); }
        }

        public XmlNode Node
        {
            get { return GetXmlNode(); }
        }

        public XmlNode EntityNode
        {
            get { return GetEntityNode(); }
        }

        public bool Selected
        {
            get { return GetSelected(); }
            set { SetSelected(value); }
        }

        public Size MousePointerOffset
        {
            get { return m_mousePointerOffset; }
            set { m_mousePointerOffset = value; }
        }

        public bool PreDragSelectionState
        {
            get { return m_inPreDragSelectionState; }
            set { m_inPreDragSelectionState = value; }
        }

        /// <summary>
        /// Turns map coordinates into positions inside the scrolled parent: with the parent
        /// scrolled 50 pixels right, a point at x 120 is drawn at x 70.
        /// </summary>
        protected virtual void _LocalToScreenCoordinates(ref int _x, ref int _y, Panel _parentView)
        {
            _x = _x - _parentView.HorizontalScroll.Value;
            _y = _y - _parentView.VerticalScroll.Value;
        }

        protected void SetInitialView(MapView view)
        {
            m_view = view;
        }

        protected virtual Image GetImage()
        {
            return m_image;
        }

        protected virtual void SetImage(Image image)
        {
            m_image = image;
        }

        /// <summary>
        /// Selection state is kept by the document for the entity node rather than in a field of
        /// this panel.
        /// </summary>
        protected virtual bool GetSelected()
        {
            return View.Document.IsNodeSelected(EntityNode);
        }

        protected virtual void SetSelected(bool selected)
        {
            View.Document.SetNodeSelected(EntityNode, selected);
        }

        private MapView m_view;
        private Image m_image;
        /// <summary>
        /// Distance from Location to the grab point, set on mouse down so that dragging keeps the
        /// same point of the entity under the cursor.
        /// </summary>
        private Size m_mousePointerOffset;
        private bool m_inPreDragSelectionState;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
        }
        #endregion
    }

    /// <summary>
    /// Map entity drawn as a background image, an icon painted over or under it, and a text label
    /// below both.
    /// </summary>
    internal class MapIconPanel : MapEntityPanel
    {
        /// <summary>
        /// Compared with the document's MapStatusMode; InitDraw and Draw treat any value other than
        /// edit mode the run-mode way.
        /// </summary>
        private const int GARNOTIA_EDIT_MODE = 1;
        private const int GARNOTIA_RUN_MODE = 2;

        /// <summary>
        /// Builds a panel for an icon node; the parent's inmid attribute, or an empty string
        /// without it, becomes the control Name, and the 1 by 1 bitmaps only hold the places that
        /// InitDraw disposes and replaces.
        /// </summary>
        public static MapIconPanel Factory(MapView view, XmlNode node, int width, int height)
        {
            MapIconPanel panel;
            XmlAttribute inmidAttr;
            string name;

            inmidAttr = node.ParentNode.Attributes["inmid"];
            if (inmidAttr != null)
                name = inmidAttr.Value;
            else
                name = string.Empty;

            Size newSize = new Size(1, 1);

            panel = new MapIconPanel();
            panel.SetInitialView(view);
            panel.m_node = node;
            panel.Name = name;
            panel.Width = width;
            panel.Height = height;
            // set some unique size.
            // this value will be changed according to image size and label text later
            panel.Image = new Bitmap(newSize.Width, newSize.Height);
            panel.m_icon = new Bitmap(newSize.Width, newSize.Height);
            panel.m_label = new Bitmap(newSize.Width, newSize.Height);

            panel.BackColor = Color.Transparent;

            // Gives the placeholder background the control color, so a panel drawn before InitDraw
            // shows a single neutral pixel.
            Brush b = SystemBrushes.FromSystemColor(SystemColors.Control);
            Graphics g = Graphics.FromImage(panel.Image);
            g.FillRectangle(b, 0, 0, panel.Image.Width, panel.Image.Height);
            g.Dispose();

            return panel;
        }

        /// <summary>
        /// Hit test over a rectangle centered on Location, as wide and as tall as the larger of
        /// background and icon in each direction; the label lies outside it. With a 32 by 32
        /// background, a 48 by 40 icon and Location (100, 100), it covers x 76 to 123 and y 80 to
        /// 119.
        /// </summary>
        public override bool IsPointInside(Point point)
        {
            int width, height;
            Point topLeft;
            Size rectSize;
            Rectangle r;
            Size iconSize = m_icon.Size;
            Size imageSize = this.Image.Size;

            width = Math.Max(imageSize.Width, iconSize.Width);
            height = Math.Max(m_icon.Size.Height, this.Image.Size.Height);

            rectSize = new Size(width, height);
            r = new Rectangle(this.Location, rectSize);

            topLeft = new Point(this.Location.X - (width / 2), this.Location.Y - (height / 2));
            r.Location = topLeft;

            return r.Contains(point);
        }

        /// <summary>
        /// Rebuilds bitmaps, size and position from the XML; these values are read only here, so
        /// later changes to the label, icon, position or status mode show after the next call.
        /// </summary>
        public override void InitDraw(Font font)
        {
            MapApplication app;
            XmlNode entityNode;
            XmlNode labelNode;
            MapEntityListItem item;
            XmlNode positionNode;
            XmlAttribute inmidAttr;
            XmlAttribute posXAttr;
            XmlAttribute posYAttr;
            int inmid;
            int posX;
            int posY;
            string text = string.Empty;
            int labelBasePosY;
            int labelBasePosX;
            Bitmap image;
            Bitmap icon;
            Bitmap label;
            int width;
            int height;
            string iconCachePath;
            string imagePath;
            IconListItem curIconItem;
            int statusMode;
            bool cachedImageFound;
            SolidBrush b;
            Graphics g;

            // only for tracing and debugging purpose.
            MapApplication.Log(new object[] { "void MapIconPanel::InitDraw(System::Drawing::Font^ font=\"", font, "\")" });

            entityNode = this.Node.ParentNode;
            inmidAttr = entityNode.Attributes["inmid"];
            labelNode = entityNode["label"];
            app = Module1.FindApplication();

            // The label is the label element's inner XML when present, else the name of the entity
            // found by element name and numeric inmid, else a not-found marker; a non-entity node
            // or a missing or non-numeric inmid leaves the text empty.
            if (MapDocument.IsEntityNode(entityNode))
            {
                if (inmidAttr != null && int.TryParse(inmidAttr.Value, out inmid))
                {
                    item = app.GetEntityFromID(entityNode.Name, inmid);

                    if (labelNode != null)
                        text = labelNode.InnerXml;
                    else if (item != null)
                        text = item.EntityName;
                    else
                        text = "<NOT FOUND>";
                }
            }

            Size textSize = TextRenderer.MeasureText(text, font);
            statusMode = app.ActiveDocument.MapStatusMode;

            // Edit mode and run mode load different background files from the icon cache folder.
            if (statusMode == GARNOTIA_EDIT_MODE)
            {
                iconCachePath = app.IconCacheFolder + "\\" + app.Settings.icon_bg_green;
            }
            else // GARNOTIA_RUN_MODE
            {
                iconCachePath = app.IconCacheFolder + "\\" + app.Settings.icon_bg_green_overlay;
            }

            string curIconName = this.Node.InnerText;
            curIconItem = app.GetIconFromID(curIconName);

            // Cached files are copied into the bitmaps, so that none of them is kept open.
            if (File.Exists(iconCachePath))
            {
                using (Bitmap file = new Bitmap(iconCachePath))
                {
                    image = new Bitmap(file);
                }
            }
            else
            {
                image = new Bitmap(32, 32);
            }

            // Without the cached background file, a 32 by 32 blue square stands in, so the entity
            // stays visible and can still be hit.
            if (!File.Exists(iconCachePath))
            {
                g = Graphics.FromImage(image);
                b = new SolidBrush(Color.Blue);
                g.FillRectangle(b, 0, 0, image.Width, image.Height);
                b.Dispose();
                g.Dispose();
            }

            // The icon id is the text of the icon node; an unknown id gives an empty path, which
            // File.Exists reports as missing, and a blank icon the size of the background is used
            // instead.
            if (curIconItem != null)
            {
                imagePath = app.IconCacheFolder + "\\" + curIconItem.FileName;
            }
            else
            {
                imagePath = string.Empty;
            }

            cachedImageFound = File.Exists(imagePath);
            if (!string.IsNullOrEmpty(imagePath) && cachedImageFound)
            {
                using (Bitmap file = new Bitmap(imagePath))
                {
                    icon = new Bitmap(file);
                }
            }
            else
            {
                icon = new Bitmap(image.Width, image.Height);
            }

            // The label bitmap leaves 4 pixels of room beyond the measured text; the panel is as
            // wide as the wider of background and label, and as tall as both stacked.
            label = new Bitmap(textSize.Width + 4, textSize.Height + 4);
            width = Math.Max(image.Width, label.Width);
            height = label.Height + image.Height;

            // Expects a position element with x and y attributes; values that do not parse as
            // integers are taken as 0.
            positionNode = entityNode["position"];
            posXAttr = positionNode.Attributes["x"];
            posYAttr = positionNode.Attributes["y"];
            posX = 0;
            posX = int.TryParse(posXAttr.Value, out posX) ? posX : 0;
            posY = 0;
            posY = int.TryParse(posYAttr.Value, out posY) ? posY : 0;

            this.Location = CalculateAnchorPoint(posX, posY);
            this.Width = width;
            this.Height = height;
            // The bitmaps of the previous call are released before they are replaced.
            this.Image.Dispose();
            m_icon.Dispose();
            m_label.Dispose();
            this.Image = image;

            m_icon = icon;
            m_label = label;
            // Centers the label horizontally on Location and puts its top half the height of the
            // taller of icon and background below it: Location (100, 200), text 40 wide, icon 48
            // tall and background 32 tall give (80, 224).
            labelBasePosX = this.Location.X;
            labelBasePosX = (textSize.Width / (-2)) + labelBasePosX;
            labelBasePosY = this.Location.Y;
            labelBasePosY = (icon.Height > this.Image.Height ? (icon.Height / 2) : (this.Image.Height / 2)) + labelBasePosY;

            m_labelLocation = new Point(labelBasePosX, labelBasePosY);
            m_labelText = text;
        }

        /// <summary>
        /// Edit mode paints the background first and the icon over it; other modes paint the icon
        /// first and then the background, shifted by DrawBackground, on top; the label always comes
        /// last.
        /// </summary>
        public override void Draw(Panel _parent, Graphics g, Font font)
        {
            // only for tracing and debugging purpose.
            MapApplication.Log(new object[] { "void MapIconPanel::Draw(System::Windows::Forms::Panel^ _parent=\"", _parent, "\", System::Drawing::Graphics^ g=\"", g, "\", System::Drawing::Font^ font=\"", font, "\")" });

            // The mode is read anew on each draw, but the background bitmap was chosen by
            // InitDraw, so a mode change needs another InitDraw to swap the background file.
            int statusMode = Module1.FindApplication().ActiveDocument.MapStatusMode;
            if (statusMode == GARNOTIA_EDIT_MODE)
            {
                DrawBackground(_parent, g, GARNOTIA_EDIT_MODE);
                this.DrawIcon(_parent, g);
                this.DrawLabel(_parent, g, font);
            }
            else
            {
                DrawIcon(_parent, g);
                DrawBackground(_parent, g, statusMode);
                this.DrawLabel(_parent, g, font);
            }
        }

        /// <summary>
        /// Records where inside the entity the mouse went down, in view client coordinates;
        /// MouseMoveEntity subtracts this offset from later mouse positions.
        /// </summary>
        public override void MouseDownEntity()
        {
            Point curRelPoint = this.View.PointToClient(Control.MousePosition);

            Size offset = new Size(curRelPoint.X - this.Location.X, curRelPoint.Y - this.Location.Y);

            this.MousePointerOffset = offset;
        }

        public override void MouseMoveEntity()
        {
            XmlNode entityNode;
            XmlNode positionNode;
            XmlAttribute positionAttrX;
            XmlAttribute positionAttrY;
            MapDocument curDoc;
            Point relativeMousePoint;
            Size offset = this.MousePointerOffset;
            // A mouse at (150, 90) with an offset of (10, -5) puts the entity's center at (140,
            // 95).
            relativeMousePoint = this.View.PointToClient(Control.MousePosition) - offset;

            // Moves are accepted only inside the scrollable area, shrunk at the right and bottom
            // by a quarter of the panel's width and height; a point outside it leaves both the
            // entity and its XML unchanged.
            Rectangle viewRect = this.View.Bounds;
            Rectangle viewClipRect = new Rectangle(0, 0, this.View.AutoScrollMinSize.Width, this.View.AutoScrollMinSize.Height);
            viewRect = viewClipRect;
            viewRect.Width = viewRect.Width - this.Width / 4;
            viewRect.Height = viewRect.Height - this.Height / 4;
            if (viewRect.Contains(relativeMousePoint))
            {
                this.Location = this.CalculateAnchorPoint(relativeMousePoint);

                // The point before CalculateAnchorPoint is written to the entity's position
                // element, creating the element and its x and y attributes when missing, so the
                // move is kept in the document.
                curDoc = this.View.Document;

                entityNode = this.EntityNode;
                positionNode = entityNode["position"];
                if (null == positionNode)
                {
                    positionNode = curDoc.XmlDocument.CreateElement("position");
                    entityNode.AppendChild(positionNode);
                }

                positionAttrX = positionNode.Attributes["x"];
                positionAttrY = positionNode.Attributes["y"];

                if (null == positionAttrX)
                {
                    positionAttrX = curDoc.XmlDocument.CreateAttribute("x");
                    positionNode.Attributes.Append(positionAttrX);
                }

                if (null == positionAttrY)
                {
                    positionAttrY = curDoc.XmlDocument.CreateAttribute("y");
                    positionNode.Attributes.Append(positionAttrY);
                }

                positionAttrX.Value = relativeMousePoint.X.ToString();
                positionAttrY.Value = relativeMousePoint.Y.ToString();
            }
        }

        /// <summary>
        /// Ends a drag by clearing the offset and refreshing the property page with the document's
        /// selected nodes, so it shows the new x and y values.
        /// </summary>
        public override void MouseUpEntity()
        {
            this.MousePointerOffset = Size.Empty;
            MapDocument curDoc = this.View.Document;

            MapPropertyView propView = Module1.FindMainFrame().PropertyView;
            propView.UpdatePropertyPage(curDoc.SelectedNodes);
        }

        protected override XmlNode GetXmlNode()
        {
            return m_node;
        }

        /// <summary>
        /// The icon node is a child of the entity element, which holds the position and is the key
        /// for selection.
        /// </summary>
        protected override XmlNode GetEntityNode()
        {
            return m_node.ParentNode;
        }

        private XmlNode m_node;
        private Image m_icon;
        private Image m_label;
        private Point m_labelLocation;
        private string m_labelText;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
        }
        #endregion

        #region draw methods
        /// <summary>
        /// Draws the background centered on Location; in run mode its center moves to the icon's
        /// upper-right corner, so Location (100, 100) with a 32 by 32 background and a 48 by 48
        /// icon puts its upper-left at (108, 60) instead of (84, 84).
        /// </summary>
        private void DrawBackground(Panel _parent, Graphics g, int iStatusMode)
        {
            int _localViewPosX;
            int _localViewPosY;
            Image _icon;
            Rectangle drawImageRect;
            Point drawImageUpperLeft;

            _localViewPosX = Location.X - (Image.Width / 2);
            _localViewPosY = Location.Y - (Image.Height / 2);
            Size imageSize;

            if (iStatusMode == GARNOTIA_RUN_MODE)
            {
                _icon = m_icon;
                if (null != _icon)
                {
                    _localViewPosX = _icon.Width / 2 + _localViewPosX;
                    _localViewPosY = m_icon.Height / -2 + _localViewPosY;
                }
            }

            _LocalToScreenCoordinates(ref _localViewPosX, ref _localViewPosY, _parent);

            imageSize = this.Image.Size;

            drawImageUpperLeft = new Point(_localViewPosX, _localViewPosY);
            drawImageRect = new Rectangle(drawImageUpperLeft, imageSize);

            g.DrawImage(Image, drawImageRect);
        }

        /// <summary>
        /// Draws the icon centered on Location and, when selected, a frame around the same area
        /// IsPointInside tests, grown by one pixel on each side, with a 6 by 6 black handle
        /// centered on each corner.
        /// </summary>
        private void DrawIcon(Panel _parent, Graphics g)
        {
            int _localIconPosX;
            int _localIconPosY;
            Rectangle recthandleTopLeft;
            Rectangle recthandleTopRight;
            Rectangle recthandleBottomRight;
            Rectangle recthandleBottomLeft;
            Pen pen;
            int _drawIconPosX;
            int _drawIconPosY;
            int _drawIconCompositeWidth;
            int _drawIconCompositeHeight;
            Size drawIconSize;

            Point drawIconUpperLeft;
            Rectangle drawIconRect;

            Size drawImageSize;
            Size basicHandleSize;

            SolidBrush handleBrush = new SolidBrush(Color.Black);

            _localIconPosX = this.Location.X - (m_icon.Width / 2);
            _localIconPosY = this.Location.Y - (m_icon.Height / 2);

            _LocalToScreenCoordinates(ref _localIconPosX, ref _localIconPosY, _parent);
            Size drawIconImageSize = m_icon.Size;
            Point drawIconImageReferencePoint = new Point(_localIconPosX, _localIconPosY);
            // draw icon frame
            Rectangle drawIconImageReferenceRect = new Rectangle(drawIconImageReferencePoint, drawIconImageSize);
            g.DrawImage(m_icon, drawIconImageReferenceRect);

            if (this.Selected)
            {
                drawIconSize = m_icon.Size;
                drawImageSize = Image.Size;

                _drawIconCompositeWidth = Math.Max(drawImageSize.Width, drawIconSize.Width);
                _drawIconCompositeHeight = Math.Max(m_icon.Size.Height, Image.Size.Height);

                _drawIconPosX = this.Location.X - _drawIconCompositeWidth / 2;
                _drawIconPosY = this.Location.Y - _drawIconCompositeHeight / 2;

                _LocalToScreenCoordinates(ref _drawIconPosX, ref _drawIconPosY, _parent);
                drawIconSize.Width = _drawIconCompositeWidth;
                drawIconSize.Height = _drawIconCompositeHeight;

                drawIconUpperLeft = new Point(_drawIconPosX, _drawIconPosY);
                drawIconRect = new Rectangle(drawIconUpperLeft, drawIconSize);

                drawIconRect.Inflate(1, 1);

                // draw selection frame
                pen = new Pen(Color.Black);
                g.DrawRectangle(pen, drawIconRect);

                // draw handles for all corner
                basicHandleSize = new Size(MapView_Consts.HalfHandleSizeWidth, MapView_Consts.HalfHandleSizeHeight);
                recthandleTopLeft = new Rectangle(drawIconRect.Left - basicHandleSize.Width, drawIconRect.Top - basicHandleSize.Height, basicHandleSize.Width << 1, basicHandleSize.Height << 1);
                g.FillRectangle(handleBrush, recthandleTopLeft);

                recthandleTopRight = new Rectangle(drawIconRect.Right - basicHandleSize.Width, drawIconRect.Top - basicHandleSize.Height, basicHandleSize.Width << 1, basicHandleSize.Height << 1);
                g.FillRectangle(handleBrush, recthandleTopRight);

                recthandleBottomRight = new Rectangle(drawIconRect.Right - basicHandleSize.Width, drawIconRect.Bottom - basicHandleSize.Height, basicHandleSize.Width << 1, basicHandleSize.Height << 1);
                g.FillRectangle(handleBrush, recthandleBottomRight);

                recthandleBottomLeft = new Rectangle(drawIconRect.Left - basicHandleSize.Width, drawIconRect.Bottom - basicHandleSize.Height, basicHandleSize.Width << 1, basicHandleSize.Height << 1);
                g.FillRectangle(handleBrush, recthandleBottomLeft);
                pen.Dispose();
            }
            handleBrush.Dispose();
        }

        /// <summary>
        /// Renders the label text into the cached bitmap on every call and then copies that bitmap
        /// to the position InitDraw computed, so InitDraw must have sized the bitmap to the text
        /// first.
        /// </summary>
        private void DrawLabel(Panel _parent, Graphics g, Font fnt)
        {
            Graphics _gcacheLabel = Graphics.FromImage(m_label);

            _gcacheLabel.DrawString(m_labelText, fnt, SystemBrushes.FromSystemColor(SystemColors.ControlText), 0.0F, 0.0F);
            _gcacheLabel.Dispose();

            int _localLabelPosX = m_labelLocation.X;
            int _localLabelPosY = m_labelLocation.Y;

            _LocalToScreenCoordinates(ref _localLabelPosX, ref _localLabelPosY, _parent);

            Point drawLabelUpperLeft = new Point(_localLabelPosX, _localLabelPosY);
            Size drawLabelSize = m_label.Size;
            Rectangle drawLabelRect = new Rectangle(drawLabelUpperLeft, drawLabelSize);
            g.DrawImage(m_label, drawLabelRect);
        }
        #endregion
    }
}
