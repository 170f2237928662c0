/*
 * Shows one map connection as a straight line. InitDraw works out the line's bounding box from the
 * connection's end points, moves the panel there and renders the line, plus end handles when
 * selected, into a bitmap that Draw later paints at screen position. The colour and end positions
 * come from the connection's XML element. Dragging applies only to a connection whose FromNode and
 * ToNode are both null: MouseDownEntity records the pointer offset and which end handle was hit,
 * MouseMoveEntity writes new positions into the startpoint and endpoint children, and
 * MouseUpEntity clears that state.
 */
namespace nsGARNOTIA {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Xml;

    internal class MapConnectionPanel: MapEntityPanel {
        #region members
        /// <summary>
        /// Which end handle the current drag grabbed; HotSpot_None means the whole line moves.
        /// </summary>
        enum HotSpot {
            HotSpot_None = 0,
            HotSpot_From,
            HotSpot_To
        };
        private MapConnection m_connection;
        /// <summary>
        /// Set in MouseDownEntity, read by MouseMoveEntity and reset to HotSpot_None in
        /// MouseUpEntity.
        /// </summary>
        private HotSpot m_hotSpot;
        #endregion
        #region functions
        private void InitializeComponent() {
        }
        public ValueType GetConnection() {
            return m_connection;
        }
        // generic factory for instantiating connection panel
        public static MapConnectionPanel Factory(MapView view, XmlNode node) {
            MapConnectionPanel panel = new MapConnectionPanel();

            // Without an id attribute the panel keeps its default Name.
            XmlAttribute attr = node.Attributes["id"];
            if (null != attr) {
                // set the name to the id of the XML element (XmlNode)
                panel.Name = attr.Value;
            }

            // set view and model (XmlNode)
            panel.SetInitialView(view);
            // This element becomes the connection's model; its colour and startpoint/endpoint
            // positions are read from it and written back to it.
            panel.m_connection.XmlNode = node;


            // Transparent so the panel's background takes the parent's around the drawn line.
            panel.BackColor = Color.Transparent;

            return panel;
        }

        public override bool IsPointInside(Point point)
        {
            Line line = CalculateAnchorPoints(m_connection.Connection);
            line = m_connection.Connection;
            return line.Contains(point, 12);
        }

        public override void InitDraw(Font font)
        {
            MapApplication.Log(new object[] {"void MapConnectionPanel::InitDraw(System::Drawing::Font^ font=\"", font, "\")"});

            Color color = Color.Black;

            // A "color" child overrides the black default; ConversionTools.StringToColour converts
            // its inner XML.
            XmlNode node = Node["color"];
            if (null != node) {
                color = ConversionTools.StringToColour(node.InnerXml);
            }

            Pen pen = new Pen(color);

            Rectangle hotspot1Rect;
            Point hotspot1; 

            Rectangle hotspot2Rect;
            Point hotspot2;

            Line connection = CalculateAnchorPoints(m_connection.Connection);
            connection = m_connection.Connection;

            Point endPoint, startPoint;
            Size extent;
            Line line = new Line();
            bool drawLine = true;
            // The branches size the bitmap to the line's bounding box, place the panel at its
            // top-left corner and map From and To into the bitmap's own coordinates. For From
            // (10,50) and To (40,20) the NorthEast case gives a 30 x 30 bitmap at (10,20) with the
            // line running from (0,30) to (30,0).
            if ((connection.From.X < connection.To.X) && (connection.From.Y < connection.To.Y)) {
                // $\searrow$ SouthEast
                extent = new Size {
                    Width = connection.To.X - connection.From.X, Height = connection.To.Y - connection.From.Y
                };
                line = new Line {
                    From = new Point {X = 0, Y = 0},
                    To = new Point {X = extent.Width, Y = extent.Height}
                };
                Location = new Point {X = connection.From.X, Y = connection.From.Y};
                Image = new Bitmap(extent.Width, extent.Height);
            } else if ((connection.From.X < connection.To.X) && (connection.To.Y < connection.From.Y)) {
                // $\nearrow$ NorthEast
                extent = new Size {
                    Width = connection.To.X - connection.From.X, Height = connection.From.Y - connection.To.Y
                };
                line = new Line {
                    From = new Point {X = 0, Y = extent.Height},
                    To = new Point {X = extent.Width, Y = 0}
                };
                Location = new Point {X = connection.From.X, Y = connection.To.Y};
                Image = new Bitmap(extent.Width, extent.Height);
            } else if ((connection.To.X < connection.From.X) && (connection.From.Y < connection.To.Y)) {
                // $\swarrow$ SouthWest
                extent = new Size {
                    Width = connection.From.X - connection.To.X, Height = connection.To.Y - connection.From.Y
                };
                line = new Line {
                    From = new Point {X = extent.Width, Y = 0},
                    To = new Point {X = 0, Y = extent.Height}
                };
                Location = new Point {X = connection.To.X, Y = connection.From.Y};
                Image = new Bitmap(extent.Width, extent.Height);
            } else if ((connection.To.X < connection.From.X) && (connection.To.Y < connection.From.Y)) {
                // $\nwarrow$ NorthWest
                extent = new Size {
                    Width = connection.From.X - connection.To.X, Height = connection.From.Y - connection.To.Y
                };
                line = new Line {
                    From = new Point {X = extent.Width, Y = extent.Height},
                    To = new Point {X = 0, Y = 0}
                };
                Location = new Point {X = connection.To.X, Y = connection.To.Y};
                Image = new Bitmap(extent.Width, extent.Height);
            } else if ((connection.From.X == connection.To.X) && ((connection.From.Y != connection.To.Y))) {
                // vertical line
                int length;
                if (connection.From.Y < connection.To.Y) {
                    length = connection.To.Y - connection.From.Y;
                }
                else {
                    length = connection.From.Y - connection.To.Y;
                }

                // A vertical line gets a bitmap one pen width wide (a 1-pixel pen gives (int)1.5 =
                // 1) and as tall as the distance between the ends, placed at the upper end.
                extent = new Size {Width = (int) (pen.Width + 0.5), Height = length};
                startPoint = new Point {X = 0, Y = (0)};
                endPoint = new Point {X = 0, Y = (extent.Height)};
                line = new Line {
                    From = startPoint,
                    To = endPoint
                };

                int top;
                if (connection.From.Y < connection.To.Y) {
                    top = connection.From.Y;
                }
                else {
                    top = connection.To.Y;
                }
                Location = new Point {X = connection.From.X, Y = top};
                Image = new Bitmap(extent.Width, extent.Height);
            }
            else if ((connection.From.X != connection.To.X) && ((connection.From.Y == connection.To.Y))) {
                // horizontal line
                int length;
                if (connection.From.X < connection.To.X) {
                    length = connection.To.X - connection.From.X;
                }
                else {
                    length = connection.From.X - connection.To.X;
                }

                // Mirrors the vertical case: pen-width tall, as long as the X distance, placed at
                // the left end; the local line runs right to left, which draws the same pixels.
                extent = new Size {Width = length, Height = (int) (pen.Width + 0.5)};
                startPoint = new Point {X = (0 + extent.Width), Y = (0)};
                endPoint = new Point {X = (0), Y = (0)};
                line = new Line {
                    From = startPoint,
                    To = endPoint
                };

                int left;
                if (connection.From.X < connection.To.X) {
                    left = connection.From.X;
                }
                else {
                    left = connection.To.X;
                }
                Location = new Point {X = left, Y = connection.From.Y};
                Image = new Bitmap(extent.Width, extent.Height);
            }
            else {
                // From equals To, so there is nothing to draw: the panel becomes a blank 1 x 1
                // bitmap at the origin.
                Location = new Point {X = 0, Y = 0};
                Image = new Bitmap(1, 1);
                drawLine = false;
            }

            if (drawLine) {
                Graphics graphics = Graphics.FromImage(Image);
                // Antialiasing smooths the stepped edges of diagonal lines.
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.DrawLine(pen, line.From, line.To);

                // do not "select" for multi selection inner line not at its extremities
                if (Selected)
                {
                    // Each handle is a filled square of the MapView_Consts handle size, shifted by
                    // half its size so it is centred on a local end point; MouseDownEntity tests
                    // the same squares around the map coordinates.
                    Size size = new Size(MapView_Consts.HandleSizeWidth, MapView_Consts.HandleSizeHeight);
                    Size offset = new Size(MapView_Consts.HalfHandleSizeWidth, MapView_Consts.HalfHandleSizeHeight);
                    Brush brush = new SolidBrush(Color.Black);
                    hotspot1 = line.From - offset;
                    hotspot1Rect = new Rectangle(hotspot1, size);
                    graphics.FillRectangle(brush, hotspot1Rect);
                    hotspot2 = line.To - offset;
                    hotspot2Rect = new Rectangle(hotspot2, size);
                    graphics.FillRectangle(brush, hotspot2Rect);
                    brush.Dispose();
                }
                graphics.Dispose();
            }
            pen.Dispose();

            // The panel's size follows the bitmap so its bounds match the drawn area.
            Width = Image.Width;
            Height = Image.Height;
        }

        public override void Draw(Panel _parent, Graphics g, Font font)
        {
            MapApplication.Log(new object[] {"void MapConnectionPanel::Draw(System::Windows::Forms::Panel^ _parent=\"",
                     _parent, "\", System::Drawing::Graphics^ g=\"", g, "\", System::Drawing::Font^ font=\"", font,
                     "\")"});

            int x = Location.X;
            int y = Location.Y;
            // Location is in map coordinates; it is converted relative to _parent before the
            // cached bitmap is painted at its own size. Image must already have been set by
            // InitDraw.
            _LocalToScreenCoordinates(ref x, ref y, _parent);
            Point location = new Point {X = x, Y = y};

            Rectangle rect = new Rectangle(location, Image.Size);
            g.DrawImage(Image, rect);
        }

        public override Point CalculateAnchorPoint(int x, int y) // dummy since not needed
        {
            return new Point {X = 0, Y = 0};
        }

        public Line CalculateAnchorPoints(Line line)
        {
            // test for line to be maximally centered starting/ending at respective icon

            int index = 0;
            // Two passes: index 0 handles the From end through FromNode, index 1 the To end
            // through ToNode. When View returns an icon for the node, that end moves by half the
            // icon image's size, so a 32 x 24 icon shifts it by (16,12); without an icon the end
            // stays as it was.
            do {
                MapIconPanel icon;
                if (0 == index) {
                    icon = (MapIconPanel) View[m_connection.FromNode];
                }
                else {
                    icon = (MapIconPanel) View[m_connection.ToNode];
                }

                if (null != icon) {
                    Size extent = new Size(icon.Image.Width >> 1, icon.Image.Height >> 1);
                    if (0 == index) {
                        line.From = line.From + extent;
                    }
                    else {
                        line.To = line.To + extent;
                    }
                }
                index++;
            } while (index < 2);

            return line;
        }

        public override void MouseDownEntity()
        {
            // Pointer position in View's client coordinates, compared directly with the
            // connection's stored end points below.
            Point point = View.PointToClient(MousePosition);

            // get distance mouse pointer <--> start point, which a whole-line drag puts on the
            // pointer less this offset
            MousePointerOffset = new Size(point.X - m_connection.From.X, point.Y - m_connection.From.Y);

            // getting hot spot(s)
            if ((null == m_connection.FromNode) && (null == m_connection.ToNode)) {
                Size offset = new Size(MapView_Consts.HalfHandleSizeWidth, MapView_Consts.HalfHandleSizeHeight); // half the area of the hotspot

                Size size = new Size(MapView_Consts.HandleSizeWidth, MapView_Consts.HandleSizeHeight);
                Line connection = m_connection.Connection;
                Point hotSpot1Start = connection.From - offset;

                Rectangle hotspot1 = new Rectangle(hotSpot1Start, size);
                Point hotSpot2Start = connection.To - offset;
                Rectangle hotspot2 = new Rectangle(hotSpot2Start, size);
                // Each handle square is centred on an end point; with 8 x 8 handles and From at
                // (100,100) it spans 96 to 103 on both axes. From is tested first, so it wins
                // where the squares overlap, and a press outside both means the whole line will
                // move.
                if (hotspot1.Contains(point)) {
                    m_hotSpot = HotSpot.HotSpot_From;
                }
                else if (hotspot2.Contains(point)) {
                    m_hotSpot = HotSpot.HotSpot_To;
                }
                else {
                    m_hotSpot = HotSpot.HotSpot_None;
                }
            }
        }

        public override void MouseMoveEntity()
        {
            // A connection attached to a node at either end is not moved here.
            if ((null == m_connection.FromNode) && (null == m_connection.ToNode)) {
                Point view_point = View.PointToClient(MousePosition);

                // Where the From end should go: the pointer minus the offset taken at mouse down.
                Point new_point = view_point - MousePointerOffset;

                Rectangle area = View.Bounds;
                // Moves are accepted only inside the modelling area, from (0,0) to
                // AutoScrollMinSize; Rectangle.Contains excludes its right and bottom edges.
                area = new Rectangle(0, 0, View.AutoScrollMinSize.Width, View.AutoScrollMinSize.Height);

                string[] children = new[] {"startpoint", "endpoint"};
                Size offset;

                if ((HotSpot.HotSpot_From != m_hotSpot) && (HotSpot.HotSpot_To != m_hotSpot)) {
                    // not hotspot involved
                    {
                        Line connection = m_connection.Connection;

                        Point oldFrom = connection.From;
                        // Both ends shift by the same delta, so the line keeps its length and
                        // angle. From (10,10) and To (50,30) pressed at (20,15) give an offset of
                        // (10,5); a pointer at (30,25) then gives new_point (20,20), delta (10,10)
                        // and ends at (20,20) and (60,40).
                        offset = new Size(new_point.X - oldFrom.X, new_point.Y - oldFrom.Y);

                        Line new_connection = new Line {
                            From = connection.From + offset, To = connection.To + offset
                        };
                        connection.From = new_connection.From;
                        connection.To = new_connection.To;

                        Point start = connection.From;
                        Point end = connection.To;

                        // entirely within the modelling area?
                        if (area.Contains(start) && area.Contains(end)) {
                            // If either end would leave the area nothing is written, and the line
                            // stays where it was for this move event.
                            for (int index = 0; index < 2; index++) {
                                Point point;
                                if (0 == index) {
                                    point = connection.From;
                                }
                                else {
                                    point = connection.To;
                                }
                                // New positions reach the model only through the XML: index 0
                                // writes startpoint, index 1 endpoint.
                                UpdatePositionNode(children[index], point);
                            }
                        }
                    }
                }
                else if (area.Contains(view_point)) {
                    // An end-handle drag puts that end directly on the pointer, without the
                    // mouse-down offset; HotSpot_From picks startpoint, HotSpot_To picks endpoint.
                    int index = ((HotSpot.HotSpot_From != m_hotSpot) ? 1 : 0);

                    UpdatePositionNode(children[index], view_point);
                }

                // The property page is refreshed on every move of a free connection, including
                // moves that were rejected.
                Module1.FindMainFrame().PropertyView.UpdatePropertyPage(View.Document.SelectedNodes);
            }
        }

        public override void MouseUpEntity()
        {
            // Clears the drag state so the next press starts fresh.
            MousePointerOffset = Size.Empty;
            m_hotSpot = HotSpot.HotSpot_None;
        }

        /// <summary>
        /// Both overrides return the element the factory stored in the connection.
        /// </summary>
        protected override XmlNode GetXmlNode() {
            return m_connection.XmlNode;
        }
        protected override XmlNode GetEntityNode() {
            return m_connection.XmlNode;
        }

        private void UpdatePositionNode(string tag, Point point)
        {
            // tag: e.g. "startpoint"
            MapDocument document = View.Document;

            // get position node
            XmlNode child = EntityNode[tag];
            // The tag child must already exist; its position element and x/y attributes are
            // created on first use and afterwards overwritten in place.
            XmlNode position = child["position"];
            if (null == position) {
                position = document.XmlDocument.CreateElement("position");
                child.AppendChild(position);
            }

            // get attribute position, i.e. elements x, y
            XmlAttribute x = position.Attributes["x"];
            XmlAttribute y = position.Attributes["y"];

            if (null == x) {
                x = document.XmlDocument.CreateAttribute("x");
                position.Attributes.Append(x);
            }
            if (null == y) {
                y = document.XmlDocument.CreateAttribute("y");
                position.Attributes.Append(y);
            }

            // Coordinates are stored as integer text, so (20,20) becomes x="20" y="20".
            x.Value = point.X.ToString();
            y.Value = point.Y.ToString();
        }
        #endregion
    }
}
