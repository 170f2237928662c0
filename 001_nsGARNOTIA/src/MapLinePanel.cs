/*
 * Shows one map line as a transparent WinForms panel backed by an XML node. Factory builds the
 * panel from the node and the view. InitDraw renders the line into a bitmap that just covers it
 * and moves the panel there, and Draw paints that bitmap onto the parent, shifted by its scroll
 * offsets. For a line with neither end attached to a node, MouseDownEntity records where the grab
 * happened and which end handle was hit. MouseMoveEntity uses those values to drag the whole line
 * or one end, writing positions into the node's "startpoint" and "endpoint" children, and
 * MouseUpEntity clears them.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace nsGARNOTIA
{
    class MapLinePanel : MapEntityPanel
    {
        /// <summary>
        /// Line data for this panel, including its XML node and any From/To node references.
        /// Because GetLine can return it as ValueType, MapLine is a value type, so callers get a
        /// boxed copy rather than this field.
        /// </summary>
        private MapLine m_line;
        private enum HotSpot { HotSpot_None, HotSpot_From, HotSpot_To };
        /// <summary>
        /// Which end handle the current drag holds. Set by MouseDownEntity, read by
        /// MouseMoveEntity, reset by MouseUpEntity.
        /// </summary>
        private HotSpot m_hotSpot;

        private void InitializeComponent()
        {
        }//InitializeComponent

        public ValueType GetLine()
        {
            return m_line;
        }//GetLine

        /// <summary>
        /// Takes the panel Name from the node's "id" attribute when present; without one the Name
        /// is left at its default.
        /// </summary>
        public static MapLinePanel Factory(MapView view, XmlNode node)
        {
            MapLinePanel entity = new MapLinePanel();
            XmlAttribute xmlAttributeId = node.Attributes["id"];
            if (null != xmlAttributeId)
            {
                entity.Name = xmlAttributeId.Value;
            }
            entity.SetInitialView(view);

            //MapLine
            entity.m_line.XmlNode = node;

            entity.BackColor = Color.Transparent;

            return entity;
        }//Factory

        /// <summary>
        /// Hit-tests against the stored line, passing 8 as the tolerance argument to Line.Contains.
        /// </summary>
        public override bool IsPointInside(Point point)
        {
            //Line
            Line line;

            line = CalculateAnchorPoints(m_line.Line);


            line = m_line.Line;
            return line.Contains(point, 8);
        }//IsPointInside

        /// <summary>
        /// Reads the colour from the node's "color" child, or uses black when there is none. It
        /// then picks the line's direction and maps its ends into a local bitmap whose top-left is
        /// the panel Location. Afterwards it resizes the panel to match that bitmap.
        /// </summary>
        public override void InitDraw(Font font)
        {
            MapApplication.Log(new object[] {"void MapLinePanel::InitDraw(System::Drawing::Font^ font=\"", font, "\")"});

            Color color = Color.Black;
            XmlNode colorAttribute = Node["color"];
            if (null != colorAttribute)
            {
                color = ConversionTools.StringToColour(colorAttribute.InnerXml);
            }

            //Line
            Line line;

            line = CalculateAnchorPoints(m_line.Line);


            line = m_line.Line;

            Line drawLine = line;
            bool drawable = true;

            Pen pen = new Pen(color);
            // From (10,20) to (40,50) gives Location (10,20), a 30x30 bitmap and a local line from
            // (0,0) to (30,30).
            if ((line.From.X < line.To.X) && (line.From.Y < line.To.Y))//√ 1. Normal - left to right, downwards
            {
                Point startPoint = new Point(0, 0);
                Point endPoint = new Point(line.To.X - line.From.X, line.To.Y - line.From.Y);

                drawLine.From = startPoint;
                drawLine.To = endPoint;

                this.Location = new Point(line.From.X, line.From.Y);
                Image = new Bitmap(endPoint.X, endPoint.Y);
            }
            else if ((line.From.X < line.To.X) && (line.To.Y < line.From.Y))//√ left to right, upwards
            {
                // From (10,50) to (40,20): the start goes to the bottom-left (0,30), the end to
                // the top-right (30,0), and Location becomes (10,20), the top-left of the box.
                Point startPoint = new Point(0, line.From.Y - line.To.Y);
                Point endPoint = new Point(line.To.X - line.From.X, 0);

                drawLine.From = startPoint;
                drawLine.To = endPoint;

                this.Location = new Point(line.From.X, line.To.Y);
                Image = new Bitmap(line.To.X - line.From.X, line.From.Y - line.To.Y);
            }
            else if ((line.To.X < line.From.X) && (line.From.Y < line.To.Y))//√ 2. Reverse - right to left, downwards
            {
                // From (40,20) to (10,50): the start maps to the top-right (30,0), the end to the
                // bottom-left (0,30), and Location takes the smaller X (10) with From.Y.
                Point startPoint = new Point(line.From.X - line.To.X, 0);
                Point endPoint = new Point(0, line.To.Y - line.From.Y);

                drawLine.From = startPoint;
                drawLine.To = endPoint;

                this.Location = new Point(line.To.X, line.From.Y);
                Image = new Bitmap(line.From.X - line.To.X, line.To.Y - line.From.Y);
            }
            else if ((line.To.X < line.From.X) && (line.To.Y < line.From.Y))//√ right to left, upwards
            {
                // Both ends are swapped relative to the normal case: From lands at the far corner
                // and To at the local origin, with Location at To.
                Point startPoint = new Point(line.From.X - line.To.X, line.From.Y - line.To.Y);
                Point endPoint = new Point(0, 0);

                drawLine.From = startPoint;
                drawLine.To = endPoint;

                this.Location = new Point(line.To.X, line.To.Y);
                Image = new Bitmap(line.From.X - line.To.X, line.From.Y - line.To.Y);
            }
            else if ((line.From.X == line.To.X) && (line.From.Y != line.To.Y))//3. Line is vertical
            {
                int lineHeight;
                if (line.From.Y < line.To.Y)//√ downwards
                {
                    lineHeight = line.To.Y - line.From.Y;
                }
                else//√ upwards
                {
                    lineHeight = line.From.Y - line.To.Y;
                }

                // A vertical line has zero width, so the bitmap is made as wide as the pen,
                // rounded. The default 1-pixel pen gives a 1-pixel-wide image with the line drawn
                // along x = 0.
                Size imageSize = new Size((int)(pen.Width + 0.5), lineHeight);
                drawLine.From = new Point(0, 0);
                drawLine.To = new Point(0, imageSize.Height);

                int posY;
                if (line.From.Y < line.To.Y)
                {
                    posY = line.From.Y;
                }
                else
                {
                    posY = line.To.Y;
                }
                this.Location = new Point(line.From.X, posY);
                Image = new Bitmap(imageSize.Width, imageSize.Height);
            }
            else if ((line.From.X != line.To.X) && (line.From.Y == line.To.Y))//4. Line is horizontal
            {
                int lineWidth;
                if (line.From.X < line.To.X)//√ to the right
                {
                    lineWidth = line.To.X - line.From.X;
                }
                else//√ left
                {
                    lineWidth = line.From.X - line.To.X;
                }

                // A horizontal line gets a bitmap as tall as the pen. The local line runs from the
                // right edge back to x = 0 along y = 0.
                Size imageSize = new Size(lineWidth, (int)(pen.Width + 0.5));
                drawLine.From = new Point(imageSize.Width, 0);
                drawLine.To = new Point(0, 0);

                int posX;
                if (line.From.X < line.To.X)
                {
                    posX = line.From.X;
                }
                else
                {
                    posX = line.To.X;
                }
                this.Location = new Point(posX, line.From.Y);
                Image = new Bitmap(imageSize.Width, imageSize.Height);
            }
            else//5. Line is something wrong!
            {
                // Reached only when both ends are the same point. A 1x1 bitmap still gives Image,
                // Width and Height a value, but nothing is drawn.
                this.Location = new Point(0, 0);
                Image = new Bitmap(1, 1);//We need to create some brand new object.
                drawable = false;
            }

            //- Graphics
            if (drawable)
            {
                Graphics g = Graphics.FromImage(Image);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                g.DrawLine(pen, drawLine.From, drawLine.To);

                // Handles are squares centred on each end. The ends lie on bitmap corners or
                // edges, so the part of each handle outside the bitmap is clipped away.
                if (Selected)
                {
                    Size drawSize = new Size(MapView_Consts.HandleSizeWidth, MapView_Consts.HandleSizeHeight);
                    Size offsetSize = new Size(MapView_Consts.HalfHandleSizeWidth, MapView_Consts.HalfHandleSizeHeight);

                    Brush brush = new SolidBrush(Color.Black);

                    //1. Start point
                    {
                        Point handleTopLeft = drawLine.From - offsetSize;
                        Rectangle boundStartPoint = new Rectangle(handleTopLeft, drawSize);
                        g.FillRectangle(brush, boundStartPoint);
                    }

                    //2. End point
                    {
                        Point handleTopLeft = drawLine.To - offsetSize;
                        Rectangle boundEndPoint = new Rectangle(handleTopLeft, drawSize);
                        g.FillRectangle(brush, boundEndPoint);
                    }
                    brush.Dispose();
                }//Selected
                g.Dispose();
            }
            pen.Dispose();

            // Keeps the panel size in step with the bitmap just created, including the 1x1
            // fallback.
            Width = this.Image.Width;
            Height = this.Image.Height;
        }//InitDraw


        public override void Draw(Panel _parent, Graphics g, Font font)
        {
            MapApplication.Log(new object[] {"void MapLinePanel::Draw(System::Windows::Forms::Panel^ _parent=\"", _parent, "\", System::Drawing::Graphics^ g=\"", g, "\", System::Drawing::Font^ font=\"", font, "\")"});

            // Location is in scrolled content coordinates, so subtracting the parent's scroll
            // values turns it into visible client coordinates.
            Rectangle rectangle = new Rectangle(this.Location, Image.Size);
            rectangle.Offset(-_parent.HorizontalScroll.Value, -_parent.VerticalScroll.Value);
            g.DrawImage(Image, rectangle);
        }//Draw


        /// <summary>
        /// Always returns the origin; a line has no single anchor point of its own.
        /// </summary>
        public override Point CalculateAnchorPoint(int posX, int posY)
        {
            return new Point(0, 0);
        }//CalculateAnchorPoint


        /// <summary>
        /// Shifts each end that is attached to a node by half that node icon's image size, so the
        /// end sits on the icon centre. For a 32x24 icon, a From of (100,100) becomes (116,112).
        /// Ends whose lookup gives null stay unchanged. A view entry that is not a MapIconPanel
        /// makes the cast throw.
        /// </summary>
        public Line CalculateAnchorPoints(Line line)
        {
            // Selects the end handled in this pass; the loop runs exactly twice, From then To.
            int nodeIndex = 0; //0: FromNode; 1: ToNode;

            do
            {
                MapIconPanel mapIconPanel;
                if (0 == nodeIndex)
                {
                    mapIconPanel = (MapIconPanel)View[m_line.FromNode];
                }
                else
                {
                    mapIconPanel = (MapIconPanel)View[m_line.ToNode];
                }
                if (null != mapIconPanel)
                {
                    //half image size.
                    Size anchorOffset = new Size(mapIconPanel.Image.Width / 2, mapIconPanel.Image.Height / 2);

                    if (0 == nodeIndex)
                    {
                        line.From = line.From + anchorOffset;
                    }
                    else
                    {
                        line.To = line.To + anchorOffset;
                    }
                }

                ++nodeIndex;
            } while (nodeIndex < 2);

            return line;
        }//CalculateAnchorPoints


        public override void MouseDownEntity()
        {
            Point scrolledMousePos = View.PointToClient(System.Windows.Forms.Control.MousePosition);
            // In scrolled content coordinates, like the stored points.
            scrolledMousePos.Offset(View.HorizontalScroll.Value, View.VerticalScroll.Value);

            // Grab point relative to the From end, which a whole-line drag puts on the cursor less
            // this offset, so the cursor keeps the same spot on the line.
            MousePointerOffset = new Size(scrolledMousePos.X - m_line.From.X, scrolledMousePos.Y - m_line.From.Y);

            // Handles are only hit-tested when the line is attached to no node at all. For
            // attached lines m_hotSpot keeps its previous value, which MouseUpEntity resets to
            // none.
            if ((null == m_line.FromNode) && (null == m_line.ToNode))
            {

                Size drawSize = new Size(MapView_Consts.HandleSizeWidth, MapView_Consts.HandleSizeHeight);
                Size offsetSize = new Size(MapView_Consts.HalfHandleSizeWidth, MapView_Consts.HalfHandleSizeHeight);

                Line line = m_line.Line;

                {
                    Point offsetFrom = line.From - offsetSize;
                    Rectangle boundFromPoint = new Rectangle(offsetFrom, drawSize);

                    Point offsetTo = line.To - offsetSize;
                    Rectangle boundToPoint = new Rectangle(offsetTo, drawSize);

                    // The From handle is tested first, so where both handles overlap a short line
                    // the From end wins.
                    if (boundFromPoint.Contains(scrolledMousePos))
                    {
                        m_hotSpot = HotSpot.HotSpot_From;
                    }
                    else if (boundToPoint.Contains(scrolledMousePos))
                    {
                        m_hotSpot = HotSpot.HotSpot_To;
                    }
                    else
                    {
                        m_hotSpot = HotSpot.HotSpot_None;
                    }
                }
            }//not connected
        }//MouseDown


        /// <summary>
        /// Does nothing for lines attached to a node. Otherwise the cursor is converted to content
        /// coordinates the same way as in MouseDownEntity.
        /// </summary>
        public override void MouseMoveEntity()
        {
            if ((null == m_line.FromNode) && (null == m_line.ToNode))
            {
                Point scrolledMousePos = View.PointToClient(System.Windows.Forms.Control.MousePosition);
                scrolledMousePos.Offset(View.HorizontalScroll.Value, View.VerticalScroll.Value);

                // Removes the grab offset, so correctedPos is where the From end should go for a
                // whole-line drag.
                Point correctedPos = scrolledMousePos - MousePointerOffset;

                //Use one of following pair, either using overload constructor Rectangle(Point, Size) or Rectangle(int x, int y, int width, int height).
                Rectangle bounds = View.Bounds;
                // The allowed area is the whole scrollable content, from the origin to
                // AutoScrollMinSize; this replaces the View.Bounds value.
                bounds = new Rectangle(0, 0, View.AutoScrollMinSize.Width, View.AutoScrollMinSize.Height);

                // Child element names under the line's XML node. Index 0 is the From end and index
                // 1 is the To end.
                string[] nodes = { "startpoint", "endpoint" };
                switch (m_hotSpot)
                {
                    case HotSpot.HotSpot_None:
                        {
                            //1. drag both node and line.
                            Line line = m_line.Line;
                            // Example: From (10,10), To (50,30), grabbed at (20,15) gives an
                            // offset of (10,5). Moving the cursor to (30,25) gives correctedPos
                            // (20,20) and newOffset (10,10), so the line becomes (20,20)–(60,40).
                            Size newOffset = new Size(correctedPos.X - line.From.X, correctedPos.Y - line.From.Y);
                            line.From = line.From + newOffset;
                            line.To = line.To + newOffset;

                            // The move is written only when both new ends fall inside the content
                            // area. Otherwise neither end changes, so the line never ends up half
                            // outside.
                            if (bounds.Contains(line.From))
                            {
                                if (bounds.Contains(line.To))
                                {
                                    for (int i = 0; i < nodes.Length; ++i)
                                    {
                                        Point pos;
                                        if (0 == i)
                                        {
                                            pos = line.From;
                                        }
                                        else
                                        {
                                            pos = line.To;
                                        }

                                        UpdatePositionNode(nodes[i], pos);
                                    }//for
                                }
                            }
                        }//case
                        break;

                    default://2. drag one node only
                        {
                            // A single end follows the raw cursor, with no grab offset, and only
                            // while the cursor is inside the content area.
                            if (bounds.Contains(scrolledMousePos))
                            {
                                int index;
                                // Any hot spot other than From means the To end, which maps to
                                // "endpoint".
                                if (HotSpot.HotSpot_From != m_hotSpot)
                                {
                                    index = 0x1;
                                }
                                else
                                {
                                    index = 0x0;
                                }

                                UpdatePositionNode(nodes[index], scrolledMousePos);
                            }
                        }
                        break;

                } //switch
                // Refreshes the main frame's property page from the document's selected nodes, so
                // the edited positions appear there during the drag.
                Module1.FindMainFrame().PropertyView.UpdatePropertyPage(View.Document.SelectedNodes);
            }//not connected
        }//MouseMove


        /// <summary>
        /// Clears the drag state, so the next move without a new mouse-down drags the whole line
        /// from its From end.
        /// </summary>
        public override void MouseUpEntity()
        {
            MousePointerOffset = System.Drawing.Size.Empty;
            m_hotSpot = HotSpot.HotSpot_None;
        }//MouseUp


        /// <summary>
        /// Both the XML node and the entity node are the line's own node.
        /// </summary>
        protected override XmlNode GetXmlNode()
        {
            return m_line.XmlNode;
        }


        protected override XmlNode GetEntityNode()
        {
            return m_line.XmlNode;
        }


        /// <summary>
        /// Writes a point as the "x" and "y" attributes of the "position" child under the named
        /// child of the entity node. Missing "position" elements and attributes are created through
        /// the map document's XmlDocument, so they belong to the same document. The named child
        /// must already exist, because node is used without a null check.
        /// </summary>
        private void UpdatePositionNode(string tag, Point point)
        {
            MapDocument mapDocument = View.Document;

            XmlNode positionNode;
            XmlNode node = EntityNode[tag];

            positionNode = node["position"];
            if (null == positionNode)
            {
                positionNode = mapDocument.XmlDocument.CreateElement("position");
                node.AppendChild(positionNode);
            }

            XmlAttribute xmlAttributeY;
            XmlAttribute xmlAttributeX = positionNode.Attributes["x"];
            xmlAttributeY = positionNode.Attributes["y"];
            if (null == xmlAttributeX)
            {
                xmlAttributeX = mapDocument.XmlDocument.CreateAttribute("x");
                positionNode.Attributes.Append(xmlAttributeX);
            }
            if (null == xmlAttributeY)
            {
                xmlAttributeY = mapDocument.XmlDocument.CreateAttribute("y");
                positionNode.Attributes.Append(xmlAttributeY);
            }
            // Values are written as plain integer strings, replacing any earlier text.
            xmlAttributeX.Value = (point.X).ToString();
            xmlAttributeY.Value = (point.Y).ToString();
        }//UpdatePositionNode
    }
}//namespace nsGARNOTIA
