/*
 * Dialog that lays out the document's selected entities in rows, with one slider for row width and
 * one for spacing, and updates all views as the sliders move. On opening it records each selected
 * entity's position and takes the smallest x and smallest y among them as the grid origin, then
 * applies a layout at once. Each slider change lays out again from that origin and repaints. Ok
 * keeps the current layout, while Cancel writes the recorded positions back before repainting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace nsGARNOTIA
{
    public class RectOrganizeDlg : Form
    {
        /// <summary>
        /// A failure during setup disposes the partly built form before the exception is rethrown.
        /// </summary>
        public RectOrganizeDlg(Point _initialPos)
        {
            try
            {
                m_InitialDialogPos = _initialPos;

                InitializeComponent();

                // custom initialization
                OnInitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Label label1;
        private Button button1;
        private Button button2;
        private TrackBar trackBarWidth;
        private Label label2;
        private TrackBar trackBarSpacing;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components;

        private Point m_StartPoint;
        private Point m_InitialDialogPos;
        private List<XmlNode> m_SelectedItems;
        private Dictionary<XmlNode, Point> m_InitialPositions;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.trackBarWidth = new TrackBar();
            this.label2 = new Label();
            this.trackBarSpacing = new TrackBar();
            ((ISupportInitialize)(this.trackBarWidth)).BeginInit();
            ((ISupportInitialize)(this.trackBarSpacing)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Adjust width:";
            // 
            // button1
            // 
            this.button1.Location = new Point(12, 107);
            this.button1.Name = "button1";
            this.button1.Size = new Size(65, 26);
            this.button1.TabIndex = 1;
            this.button1.Text = "&Ok";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(162, 107);
            this.button2.Name = "button2";
            this.button2.Size = new Size(65, 26);
            this.button2.TabIndex = 1;
            this.button2.Text = "&Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // trackBarWidth
            // 
            this.trackBarWidth.Location = new Point(91, 9);
            this.trackBarWidth.Maximum = 1000;
            this.trackBarWidth.Minimum = 100;
            this.trackBarWidth.Name = "trackBarWidth";
            this.trackBarWidth.Size = new Size(142, 42);
            this.trackBarWidth.TabIndex = 2;
            this.trackBarWidth.TickFrequency = 100;
            this.trackBarWidth.Value = 300;
            this.trackBarWidth.ValueChanged += new EventHandler(this.trackBarWidth_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 54);
            this.label2.Name = "label2";
            this.label2.Size = new Size(79, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Adjust spacing:";
            // 
            // trackBarSpacing
            // 
            this.trackBarSpacing.Location = new Point(91, 54);
            this.trackBarSpacing.Maximum = 100;
            this.trackBarSpacing.Minimum = 10;
            this.trackBarSpacing.Name = "trackBarSpacing";
            this.trackBarSpacing.Size = new Size(142, 42);
            this.trackBarSpacing.TabIndex = 4;
            this.trackBarSpacing.TickFrequency = 10;
            this.trackBarSpacing.Value = 10;
            this.trackBarSpacing.ValueChanged += new EventHandler(this.trackBarSpacing_ValueChanged);
            // 
            // RectOrganizeDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(245, 145);
            this.ControlBox = false;
            this.Controls.Add(this.trackBarSpacing);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.trackBarWidth);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RectOrganizeDlg";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Grid organizer tool";
            this.TopMost = true;
            ((ISupportInitialize)(this.trackBarWidth)).EndInit();
            ((ISupportInitialize)(this.trackBarSpacing)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Positions were already written on each slider change, so closing is all that is needed
        /// to keep them.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            XmlNode positionNode = null;
            MapDocument curDoc = Module1.FindApplication().ActiveDocument;

            // Entities that had no position element when the dialog opened were never recorded,
            // and they are skipped here too.
            foreach (XmlNode node in m_SelectedItems)
            {
                positionNode = node["position"];
                if (positionNode != null)
                {
                    Point prevPoint = m_InitialPositions[node];
                    positionNode.Attributes["x"].Value = prevPoint.X.ToString();
                    positionNode.Attributes["y"].Value = prevPoint.Y.ToString();
                }
            }
            Close();
            curDoc.UpdateAllViews();
        }

        private void trackBarWidth_ValueChanged(object sender, EventArgs e)
        {
            MapDocument curDoc = Module1.FindApplication().ActiveDocument;

            CalculateLayout();

            curDoc.UpdateAllViews();
        }

        /// <summary>
        /// Flow layout from the origin: each item goes at the current point, x advances by its
        /// width plus the spacing, and once x reaches origin x plus the row width the row wraps,
        /// with y growing by the tallest item of that row plus the spacing. Origin (0, 0), width
        /// 300, spacing 10 and items 100 by 40 land at x 0, 110 and 220, then wrap to y 50.
        /// </summary>
        private void CalculateLayout()
        {
            MapDocument curDoc = Module1.FindApplication().ActiveDocument;

            XmlNode curItem;
            XmlNode itemPosition;

            List<MapView> mapViewsList = curDoc.Views;

            if (mapViewsList.Count < 1)
                return;

            MapView mapView = mapViewsList[0];

            Point curPoint = m_StartPoint;

            int maxWidth = trackBarWidth.Value;
            int xSpace = trackBarSpacing.Value;
            int ySpace = xSpace;
            int maxHeight = 0;

            foreach (XmlNode selectedNode in m_SelectedItems)
            {
                curItem = selectedNode;
                itemPosition = curItem["position"];
                Size curItemSize = Size.Empty;
                if (mapView.GetEntityIconSize(curItem, ref curItemSize))
                {
                    if (curItemSize.Height > maxHeight)
                    {
                        maxHeight = curItemSize.Height;
                    }

                    if (itemPosition != null)
                    {
                        // Appending an attribute replaces any existing attribute of the same name,
                        // so x and y are overwritten rather than duplicated.
                        XmlAttribute positionAttr_x = itemPosition.Attributes.Append(curDoc.XmlDocument.CreateAttribute("x"));
                        positionAttr_x.Value = curPoint.X.ToString();

                        XmlAttribute positionAttr_y = itemPosition.Attributes.Append(curDoc.XmlDocument.CreateAttribute("y"));
                        positionAttr_y.Value = curPoint.Y.ToString();

                        curPoint.X = curItemSize.Width + curPoint.X + xSpace;

                        if (curPoint.X >= maxWidth + m_StartPoint.X)
                        {
                            curPoint.X = m_StartPoint.X;
                            curPoint.Y = curPoint.Y + maxHeight + ySpace;
                            maxHeight = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The origin takes the smallest x and the smallest y separately, so it may lie where no
        /// entity is; every recorded entity needs x and y attributes holding integers.
        /// </summary>
        private void OnInitializeComponent()
        {
            MapDocument curDoc = Module1.FindApplication().ActiveDocument;
            XmlNode positionNode = null;
            XmlNode curNode;
            m_InitialPositions = new Dictionary<XmlNode, Point>();

            m_SelectedItems = curDoc.SelectedEntityNodes;

            Point topleft = Point.Empty;
            bool topleftFound = false;
            int posX, posY;

            foreach (XmlNode node in m_SelectedItems)
            {
                curNode = node;
                positionNode = curNode["position"];
                if (positionNode != null)
                {
                    posX = Convert.ToInt32(positionNode.Attributes["x"].Value);
                    posY = Convert.ToInt32(positionNode.Attributes["y"].Value);
                    m_InitialPositions.Add(curNode, new Point(posX, posY));

                    if (!topleftFound)
                    {
                        topleft = new Point(posX, posY);
                        topleftFound = true;
                    }
                    else
                    {
                        if (posX < topleft.X)
                        {
                            topleft.X = posX;
                        }
                        if (posY < topleft.Y)
                        {
                            topleft.Y = posY;
                        }
                    }
                }
            }
            m_StartPoint = topleft;

            CalculateLayout();
        }

        /// <summary>
        /// The stored position is applied after the form's control is created, so the dialog opens
        /// where the constructor was told.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            Location = m_InitialDialogPos;
        }

        private void trackBarSpacing_ValueChanged(object sender, EventArgs e)
        {
            MapDocument curDoc = Module1.FindApplication().ActiveDocument;

            CalculateLayout();

            curDoc.UpdateAllViews();
        }
    }
}
