using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
namespace nsGARNOTIA {
	public partial class MapView {
		#region construction
		/// <summary>
		/// The view fills its tab page and registers itself with the document, which then calls
		/// its InitialUpdateHandler and UpdateHandler.
		/// </summary>
		public MapView(MapDocument doc)
		: this() {
			m_document = doc;
			Dock = DockStyle.Fill;
			doc.AddView(this);
		}
		#endregion

		#region public
		/// <summary>
		/// Creates panels for entities new in the document, sizes the scroll area to the canvas
		/// and draws, into the buffer, the canvas colour, the background image, every entity
		/// (lower layers first, icons over lines and connections) and the rubber band.
		/// </summary>
		internal void UpdateHandler(MapView sender, Graphics g) {
			MapApplication.Log(new object[] { "void MapView::UpdateHandler(MapView^ sender=\"", sender, "\", System::Drawing::Graphics^ g=\"", g, "\")" }, 1);
			MapDocument doc = Document;
			UpdateIcons();
			Size canvasSize = doc.CanvasSize;
			if (AutoScrollMinSize != canvasSize) {
				AutoScrollMinSize = canvasSize;
			}

			Rectangle clientRect = ClientRectangle;
			if (clientRect.Width <= 0 || clientRect.Height <= 0) {
				return;
			}
			if (m_bufferedGraphics == null || clientRect != m_LastClientRect) {
				if (m_bufferedGraphics != null) {
					m_bufferedGraphics.Dispose();
				}
				m_bufferedGraphicsCtx.MaximumBuffer = new Size(clientRect.Width + 1, clientRect.Height + 1);
				m_bufferedGraphics = m_bufferedGraphicsCtx.Allocate(g, clientRect);
				m_LastClientRect = clientRect;
			}
			Graphics bg = m_bufferedGraphics.Graphics;
			bg.Clear(BackColor);

			// The canvas is in content coordinates; scrolling moves it up and left.
			Rectangle canvasRect = new Rectangle(new Point(-HorizontalScroll.Value, -VerticalScroll.Value), canvasSize);
			XmlNode colourNode = doc.BgColourNode;
			Color colour = (colourNode != null) ? ConversionTools.StringToColour(colourNode.InnerXml) : Color.White;
			using (SolidBrush brush = new SolidBrush(colour)) {
				bg.FillRectangle(brush, canvasRect);
			}
			Image image = doc.Image;
			if (image != null) {
				bg.DrawImage(image, new Rectangle(canvasRect.Location, image.Size));
			}

			foreach (MapEntityPanel mep in Entities.Cast<MapEntityPanel>().OrderBy(p => doc[p.EntityNode]).ThenBy(p => (p is MapIconPanel) ? 1 : 0)) {
				mep.InitDraw(Font);
				mep.Draw(this, bg, Font);
			}

			if (IsSelecting) {
				using (Pen pen = new Pen(Color.Black)) {
					pen.DashStyle = DashStyle.Dot;
					bg.DrawRectangle(pen, GetCurrentDragRect());
				}
			}
			m_bufferedGraphics.Render(g);
		}
		#endregion
	}
}
