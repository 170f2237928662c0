/*
 * Scrollable panel that shows one map document's entities as child panels and turns mouse input
 * into selection and dragging. The entity list is filled from the document's XML by walking the
 * mapentities subtree of each layer. Entities are found either by their XML node or by hit-testing
 * at a point, where the highest document order wins. Mouse down chooses between a rubber-band
 * selection and moving the selected panels, mouse move updates the cursor and the band or the
 * move, and mouse up ends both. These three handlers share the selecting and moving flags, the
 * drag points and the array of panels being moved.
 */
using System;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
namespace nsGARNOTIA {
	public partial class MapView : Panel {
		#region members

		Rectangle m_LastClientRect;

		MapDocument m_document;

		Point m_LastMousePos;

		BufferedGraphicsContext m_bufferedGraphicsCtx;
		BufferedGraphics m_bufferedGraphics;


		/// <summary>
		/// Every entity panel of this view; code throughout casts each entry to MapEntityPanel.
		/// </summary>
		List<Control> m_entities;
		/// <summary>
		/// Panels being moved; filled on left mouse down when any panel is selected and cleared on
		/// mouse up.
		/// </summary>
		Control[] m_selectedControls;

		bool m_isSelecting;
		bool m_isMoving;

		/// <summary>
		/// Corners of the rubber band in client coordinates; GetCurrentDragRect orders them into a
		/// rectangle.
		/// </summary>
		Point m_startDragPoint;
		Point m_currentDragPoint;
		#endregion

		#region construction
		MapView()
		: base() {
			m_document = null;
			try {
				InitializeComponent();
			} catch {
				Dispose(true);
				throw;
			}
		}
		#endregion

		#region mapview context menu handlers

		public void ShowCircularOrganizer() {
			CircularOrganizeDlg dlg = new CircularOrganizeDlg(this.PointToScreen(m_LastMousePos));
			dlg.ShowDialog();
		}

		public void ShowRectangularOrganizer() {
			RectOrganizeDlg dlg = new RectOrganizeDlg(this.PointToScreen(m_LastMousePos));
			dlg.ShowDialog();
		}

		public void ShowLinkWithLine() {
			LinkWithLineDlg dlg = new LinkWithLineDlg(this.PointToScreen(m_LastMousePos));
			dlg.ShowDialog();
		}
		#endregion

		#region Accessors
		public MapDocument Document { get { return m_document; } }
		[System.Runtime.CompilerServices.IndexerName("Entity")]
		public Control this[XmlNode entityNode] {
			get {
				foreach (Control entity in m_entities) {
					MapEntityPanel mep = (MapEntityPanel)entity;
					if (null != mep && mep.EntityNode == entityNode) {
						return entity;
					}
				}
				return null;
			}
		}

		public List<Control> Entities { get { return m_entities; } }

		/// <summary>
		/// The getter builds a new list of selected nodes, in Entities order, on each call. The
		/// setter only marks matching panels as selected and leaves all other panels as they are. A
		/// null or empty value clears every selection instead.
		/// </summary>
		public List<XmlNode> SelectedEntities {
			get {
				List<XmlNode> nodes = new List<XmlNode>();
				foreach (Control ctr in Entities) {
					MapEntityPanel mep = (MapEntityPanel)ctr;
					if (mep.Selected)
						nodes.Add(mep.EntityNode);
				}
				return nodes;
			}
			set {
				if (null != value && 0 != value.Count) {
					foreach (XmlNode node in value) {
						foreach (Control ctr in Entities) {
							MapEntityPanel mep = (MapEntityPanel)ctr;
							if (mep.Node == node) {
								mep.Selected = true;
								break;
							}
						}
					}
				} else {
					foreach (Control ctr in Entities) {
						((MapEntityPanel)ctr).Selected = false;
					}
				}
			}
		}

		
		public bool IsSelecting { get { return m_isSelecting; } set { m_isSelecting = value; } }
		
		public bool IsMoving { get { return m_isMoving; } set { m_isMoving = value; } }

		public Point LastMousePos { get { return m_LastMousePos; } set { m_LastMousePos = value; } }
		#endregion

		#region public
		/// <summary>
		/// Expects Parent to be a TabPage, so the view must already be placed on its page. The
		/// page's name and caption take the document name, or a placeholder when there is no
		/// document.
		/// </summary>
		internal void InitialUpdateHandler() {
			MapApplication.Log("void MapView::InitialUpdateHandler()");
			SuspendLayout();

			Width = 100;
			Height = 100;
			AutoScroll = true;
			AutoScrollMargin = new Size(0, 0);
			// The scroll minimum equals the 100x100 size set just above.
			AutoScrollMinSize = Size;
			AutoScrollOffset = new Point(0, 0);
			AutoScrollPosition = new Point(0, 0);

			TabPage tabPage = (TabPage)Parent;
			MapDocument doc = Document;
			string name = "";
			if (doc != null) {
				name = doc.Name;
			} else {
				name = "<!NO DOCUMENT!>";
			}

			tabPage.Name = name;
			tabPage.Text = name;
			tabPage.Padding = new Padding(3);
			tabPage.TabIndex = 0;
			tabPage.UseVisualStyleBackColor = true;
			ResumeLayout(true);

		}

		internal void UpdateHandler() {
			// These overloads draw straight to the window through a Graphics created from the
			// handle, outside a paint cycle, and release it afterwards.
			using (Graphics g = Graphics.FromHwnd(Handle)) {
				UpdateHandler(null, g);
			}
		}

		/// <summary>
		/// Draws with a Graphics owned by the caller, such as the one from a paint event, and
		/// passes no sender.
		/// </summary>
		internal void UpdateHandler(Graphics g) {
			UpdateHandler(null, g);
		}

		internal void UpdateHandler(MapView sender) {
			using (Graphics g = Graphics.FromHwnd(Handle)) {
				UpdateHandler(sender, g);
			}
		}

		/// <summary>
		/// Removes the panel from the Entities list only; a node with no panel is ignored.
		/// </summary>
		internal void RemoveMapEntityHandler(XmlNode xmlNode) {
			MapEntityPanel entity = (MapEntityPanel)this[xmlNode];
			if (entity != null) {
				Entities.Remove(entity);
			}
		}
		#endregion

		#region protected, private methods

		/// <summary>
		/// Only a few paint-related messages are logged, each by name; every message still goes to
		/// the base handler.
		/// </summary>
		protected override void WndProc(ref Message msg) {
			if (msg.Msg == 20) {
				MapApplication.Log(new object[] { "void MapView::WndProc(System::Windows::Forms::Message% msg)\r\n", "WM_ERASEBKGND" }, 1);
			} else if (msg.Msg == 0x85) {
				MapApplication.Log(new object[] { "void MapView::WndProc(System::Windows::Forms::Message% msg)\r\n", "WM_NCPAINT" }, 1);
			} else if (msg.Msg == 15) {
				MapApplication.Log(new object[] { "void MapView::WndProc(System::Windows::Forms::Message% msg)\r\n", "WM_PAINT" }, 1);
			} else if (msg.Msg == 11) {
				MapApplication.Log(new object[] { "void MapView::WndProc(System::Windows::Forms::Message% msg)\r\n", "WM_SETREDRAW" }, 1);
			} else if (msg.Msg == 296) {
				MapApplication.Log(new object[] { "void MapView::WndProc(System::Windows::Forms::Message% msg)\r\n", "WM_UPDATEUISTATE" }, 1);
			}
			base.WndProc(ref msg);
		}

		protected override void OnPaint(PaintEventArgs e) {
			MapApplication.Log(new object[] { "void MapView::OnPaint(System::Windows::Forms::PaintEventArgs^ e=\"", e, "\")" });
			base.OnPaint(e);
			// Uses the paint event's own Graphics, with this view as the sender.
			UpdateHandler(this, e.Graphics);
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			// The position is read from the cursor and converted to client coordinates rather than
			// taken from e.
			Point mousePos = PointToClient(MousePosition);
			LastMousePos = mousePos;
			MapDocument doc = Document;
			// The left-button path uses doc without a null check, so the view needs a document
			// here.
			if (e.Button == MouseButtons.Left) {
				MapEntityPanel mep = (MapEntityPanel)this.GetEntityPanelAt(mousePos);
				// keys == Keys.Control holds only for Ctrl with no other modifier pressed.
				Keys keys = Control.ModifierKeys;

				// A click on empty space starts a rubber band. With Ctrl alone, each panel's
				// current selection is saved so the band can invert it. Otherwise the document's
				// selected node and all panel selections are cleared.
				if (null == mep) {
					IsSelecting = true;
					m_startDragPoint = mousePos;
					m_currentDragPoint = mousePos;
					//start selection
					if (keys == Keys.Control) {
						foreach (Control ctr in Entities) {
							MapEntityPanel entity = (MapEntityPanel)ctr;
							entity.PreDragSelectionState = entity.Selected;
						}
					} else {
						doc.SelectedNode = null;
						foreach (Control ctr in Entities) {
							((MapEntityPanel)ctr).Selected = false;
						}
					}

				} else {
					//Clicked particular node
					if (keys != Keys.Control) {
						// Without Ctrl, clicking a selected panel starts a move of the whole
						// selection, and clicking an unselected panel makes it the only selected
						// one.
						if (mep.Selected) {
							IsMoving = true;
						} else {
							doc.SelectedNode = null;
							foreach (Control ctr in Entities) {
								MapEntityPanel entity = (MapEntityPanel)ctr;
								entity.Selected = entity == mep;
							}
						}
					} else {
						// A Ctrl click toggles this panel and cancels any move.
						IsMoving = false;
						mep.Selected = !mep.Selected;
					}
				}
				// Every selected panel, including one just picked, gets MouseDownEntity and is
				// stored in m_selectedControls for the move. When nothing is selected, the array
				// keeps its earlier value.
				List<MapEntityPanel> list = new List<MapEntityPanel>();
				foreach (Control ctr in Entities) {
					MapEntityPanel entity = (MapEntityPanel)ctr;
					if (entity.Selected) {
						list.Add(entity);
					}
				}
				if (list.Count > 0) {
					m_selectedControls = new Control[list.Count];
					int i = 0;
					foreach (MapEntityPanel selectedPanel in list) {
						selectedPanel.MouseDownEntity();
						m_selectedControls[i] = selectedPanel;
						i++;
					}
				}
				// Redraws every view of the document so the new selection shows in all of them.
				doc.UpdateAllViews();
			} else if (e.Button == MouseButtons.Right) {
				// The right button opens the main frame's context menu for this document at the
				// click point.
				var mapViewPopupMenu = Module1.FindMainFrame().CreateContextMenu(doc);
				mapViewPopupMenu.Show(this, mousePos);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			Point mousePos = PointToClient(MousePosition);
			LastMousePos = mousePos;

			MapEntityPanel mapEntityPanel = (MapEntityPanel)this.GetEntityPanelAt(mousePos);
			// The cursor is SizeAll over a selected panel, Hand over any other panel and Default
			// over empty space.
			List<XmlNode> list = SelectedEntities;
			if (list.Count > 0) {
				if (mapEntityPanel != null) {
					if (list.Contains(mapEntityPanel.EntityNode)) {
						Cursor = Cursors.SizeAll;
					} else {
						Cursor = Cursors.Hand;
					}
				} else {
					Cursor = Cursors.Default;
				}
			} else {
				Cursor cursor;
				if (mapEntityPanel == null) {
					cursor = Cursors.Default;
				} else {
					cursor = Cursors.Hand;
				}
				Cursor = cursor;
			}
			if (e.Button == MouseButtons.Left) {
				// The band is shifted by the scroll values so it uses the same content coordinates
				// as panel locations. A panel counts as inside when its image centre is inside:
				// location (100,60) with a 32x32 image gives centre (116,76). With Ctrl alone,
				// panels inside get the inverse of their pre-drag state and panels outside keep
				// their current state. Otherwise a panel is selected exactly when it is inside.
				if (IsSelecting) {
					m_currentDragPoint = mousePos;
					bool toggleSelection = Control.ModifierKeys == Keys.Control;
					Rectangle currentDragRect = GetCurrentDragRect();
					currentDragRect.Offset(HorizontalScroll.Value, VerticalScroll.Value);
					foreach (Control ctr in Entities) {
						MapEntityPanel mep = (MapEntityPanel)ctr;
						Point center = mep.Location;
						Size imageSize = mep.Image.Size;
						center.Offset(imageSize.Width / 2, imageSize.Height / 2);
						if (toggleSelection) {
							if (currentDragRect.Contains(center)) {
								mep.Selected = !mep.PreDragSelectionState;
							}
						} else {
							mep.Selected = currentDragRect.Contains(center);
						}
					}
					UpdateHandler(this);
				}
				// A move needs the moving flag, a captured mouse and the panels stored on mouse
				// down; each stored panel then moves itself.
				if (IsMoving && m_selectedControls != null && Capture) {
					foreach (MapEntityPanel selectedPanel in m_selectedControls) {
						selectedPanel.MouseMoveEntity();
					}
					UpdateHandler(this);
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left) {
				MapDocument doc = Document;
				// The flag is read before it is cleared so that a finished band selection can
				// still trigger the full redraw.
				bool isSelecting = IsSelecting;
				IsSelecting = false;
				IsMoving = false;
				Control[] selectedControls = m_selectedControls;
				// Each panel stored on mouse down gets MouseUpEntity, and then the array is
				// dropped.
				if (selectedControls != null) {
					for (int i = 0; i < selectedControls.Length; i++) {
						((MapEntityPanel)selectedControls[i]).MouseUpEntity();
					}
					m_selectedControls = null;
				}
				if (isSelecting) {
					doc.UpdateAllViews();
				}
			}
		}

		protected override void OnMouseClick(MouseEventArgs e) {
			base.OnMouseClick(e);
			// A click gives the view focus if it does not already have it.
			if (!this.Focused) {
				this.Focus();
			}
		}

		/// <summary>
		/// Builds the rectangle from the two drag points whatever the drag direction: start (50,40)
		/// and current (10,70) give left 10, top 40, width 40 and height 30.
		/// </summary>
		private Rectangle GetCurrentDragRect() {
			int top;
			int left;
			if (m_startDragPoint.X < m_currentDragPoint.X) {
				left = m_startDragPoint.X;
			} else {
				left = m_currentDragPoint.X;
			}
			if (m_startDragPoint.Y < m_currentDragPoint.Y) {
				top = m_startDragPoint.Y;
			} else {
				top = m_currentDragPoint.Y;
			}
			return new Rectangle(left, top, Math.Abs(m_currentDragPoint.X - m_startDragPoint.X), Math.Abs(m_currentDragPoint.Y - m_startDragPoint.Y));
		}

		/// <summary>
		/// Hit-tests in content coordinates by adding the scroll values to the client point. Among
		/// the panels that contain the point, the one with the highest order from doc[node] wins.
		/// The comparison is strict, so on equal order the earlier panel in Entities is kept; for
		/// example, if A has order 2 and B has order 5 and both are hit, B is returned. Returns
		/// null when nothing is hit.
		/// </summary>
		private Panel GetEntityPanelAt(Point point) {
			MapEntityPanel candidate;
			MapEntityPanel mapEntityPanel = null;
			int bestOrder, candidateOrder;
			Point scrolledPoint;
			MapDocument doc = Document;
			scrolledPoint = new Point(HorizontalScroll.Value + point.X, VerticalScroll.Value + point.Y);
			foreach (Control ctr in Entities) {
				candidate = (MapEntityPanel)ctr;
				if (candidate != null) {
					candidateOrder = doc[candidate.EntityNode];
				} else {
					candidateOrder = 0;
				}
				if (mapEntityPanel != null) {
					bestOrder = doc[mapEntityPanel.EntityNode];
				} else {
					bestOrder = 0;
				}
				if (candidate != null && candidate.IsPointInside(scrolledPoint)) {
					if (null == mapEntityPanel || candidateOrder > bestOrder) {
						mapEntityPanel = candidate;
					}
				}
			}
			return mapEntityPanel;
		}

		/// <summary>
		/// Creates the empty entity list and the buffer context. User painting is switched on, and
		/// painting is not limited to WM_PAINT, so background erasing keeps its own message.
		/// </summary>
		private void InitializeComponent() {
			m_entities = new List<Control>();
			this.AutoScroll = true;
			m_LastMousePos = Point.Empty;
			SetStyle(ControlStyles.AllPaintingInWmPaint, false);
			SetStyle(ControlStyles.UserPaint, true);
			m_bufferedGraphicsCtx = new BufferedGraphicsContext();
			m_LastClientRect = Rectangle.Empty;


		}

		/// <summary>
		/// Creates panels for entity nodes that have none yet, scanning the root's layer children
		/// and the mapentities element of each layer; returns at once when there is no root.
		/// </summary>
		private void UpdateIcons() {
			MapApplication.Log("void MapView::UpdateIcons()");
			XmlNode root = Document.RootNode;
			if (null == root) {
				return;
			}
			foreach (XmlNode layer in root.ChildNodes) {
				if (layer.Name == "layer") {
					XmlNode entities = layer["mapentities"];
					if (null != entities && entities.HasChildNodes) {
						Stack<System.Collections.IEnumerator> stack =
						new Stack<System.Collections.IEnumerator>();
						// Walks the whole subtree depth first without recursion. When a node has
						// children, the current enumerator is pushed and the children are walked.
						// When an enumerator runs out, the parent's enumerator is popped and
						// advanced, and the walk ends once the stack is empty.
						System.Collections.IEnumerator enumerator = entities.ChildNodes.GetEnumerator();
						if (enumerator.MoveNext()) {
							bool valid = true;
							while (valid) {
								XmlNode node = (XmlNode)enumerator.Current;
								XmlNode parentNode = node.ParentNode;
								MapConnectionPanel cp;
								MapLinePanel lp;
								MapIconPanel ip;
								Control existingPanel;
								if (node.Name == "icon") {
									// An icon's panel is looked up by the icon's parent element,
									// and a new icon panel is given the view's width and height.
									existingPanel = this[parentNode];
									if (null == existingPanel) {
										ip = MapIconPanel.Factory(this, node,Width,Height);
										Entities.Add(ip);
									}
								} else {
									if (node.Name == "lineprimitive") {
										// Line and connection nodes get a new panel only when no
										// panel exists for that node.
										existingPanel = this[node];
										if (existingPanel != null) {
											MapLinePanel existingLine = (MapLinePanel)existingPanel;
										} else {
											lp = MapLinePanel.Factory(this, node);
											Entities.Add(lp);
										}
									} else {
										if (node.Name == "connection") {
											existingPanel = this[node];
											if (existingPanel != null) {
												MapConnectionPanel existingConnection = (MapConnectionPanel)existingPanel;
											} else {
												cp = MapConnectionPanel.Factory(this, node);
												Entities.Add(cp);
											}
										}
									}
								}
								if (node.HasChildNodes) {
									stack.Push(enumerator);
									enumerator = node.ChildNodes.GetEnumerator();
								}
								while (valid && !enumerator.MoveNext()) {
									if (stack.Count == 0) {
										valid = false;
									} else {
										enumerator = stack.Pop();
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns false and leaves _size unchanged when the node has no panel; otherwise copies
		/// the size of the panel's image.
		/// </summary>
		public bool GetEntityIconSize(System.Xml.XmlNode _node, ref Size _size) {
			Control entityPanel = this[_node];
			if (entityPanel == null) {
				return false;
			}
			Image image = ((MapEntityPanel)entityPanel).Image;
			_size = image.Size;
			return true;
		}

		#endregion
	}
}
