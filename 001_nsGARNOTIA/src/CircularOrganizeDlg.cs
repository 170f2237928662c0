using System;  
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

/*
 * Circular organizer tool for the map editor
 */
namespace nsGARNOTIA
{
    /// <summary>
    /// CircularOrganizeDlg
    /// </summary>
    public class CircularOrganizeDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// CircularOrganizeDlg constructor.
        /// </summary>
        public CircularOrganizeDlg(System.Drawing.Point _initialDlgPos)
        {
            // The designer controls must exist before the selection is read, because
            // OnInitializeComponent lays out the items straight away using trackBar1.Value, which
            // is 100 at that point.
            this.InitializeComponent();

            // The position is stored here and only applied in OnCreateControl, once the window
            // handle exists.
            this.m_InitialDialogPos = _initialDlgPos;

            // This reads the active document's selection and moves the items onto the circle, so
            // the map changes as soon as the dialog is constructed, before it is shown.
            this.OnInitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so it stays null and only the base class
            // disposes the child controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// label
        /// </summary>
        private System.Windows.Forms.Label label1;
        
        /// <summary>
        /// trackbar for adjusting radius
        /// </summary>
        private System.Windows.Forms.TrackBar trackBar1;
        
        /// <summary>
        /// Ok-button
        /// </summary>
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// Cancel-button.
        /// </summary>
        private System.Windows.Forms.Button button2;
        
        /// <summary>
        /// Label for adjusting start angle
        /// </summary>
        private System.Windows.Forms.Label label2;
        
        /// <summary>
        /// trackbar for adjusting start angle
        /// </summary>
        private System.Windows.Forms.TrackBar trackBar2;

        // required designer variable
        private System.ComponentModel.Container components;

        /// <summary>
        /// mid point
        /// </summary>
        private System.Drawing.Point m_MidPoint;
        
        /// <summary>
        /// start angle
        /// </summary>
        private float m_fStartAngle;
        
        /// <summary>
        /// the initial dialog position.
        /// </summary>
        private System.Drawing.Point m_InitialDialogPos;

        /// <summary>
        /// list of selected items.
        /// </summary>
        private System.Collections.Generic.List<XmlNode> m_SelectedItems;

        /// <summary>
        /// dictionary for initial mapped positions.
        /// </summary>
        private System.Collections.Generic.Dictionary<System.Xml.XmlNode, System.Drawing.Point> m_InitialPositions;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.trackBar2 = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Adjust radius:";
            //
            // trackBar1
            //
            this.trackBar1.Location = new System.Drawing.Point(89, 9);
            this.trackBar1.Maximum = 500;
            this.trackBar1.Minimum = 30;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(142, 42);
            this.trackBar1.TabIndex = 1;
            this.trackBar1.TickFrequency = 50;
            this.trackBar1.Value = 100;
            this.trackBar1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseWheel);
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 80);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 24);
            this.button1.TabIndex = 2;
            this.button1.Text = "&Ok";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            //
            // button2
            //
            this.button2.Location = new System.Drawing.Point(171, 80);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(60, 24);
            this.button2.TabIndex = 2;
            this.button2.Text = "&Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Adjust angle:";
            //
            // trackBar2
            //
            this.trackBar2.Location = new System.Drawing.Point(89, 47);
            this.trackBar2.Maximum = 360;
            this.trackBar2.Minimum = 0;
            this.trackBar2.Name = "trackBar2";
            this.trackBar2.Size = new System.Drawing.Size(142, 42);
            this.trackBar2.TabIndex = 1;
            this.trackBar2.TickFrequency = 30;
            this.trackBar2.Value = 0;
            this.trackBar2.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackBar2_MouseWheel);
            this.trackBar2.ValueChanged += new System.EventHandler(this.trackBar2_ValueChanged);
            // 
            // CircularOrganizeDlg
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(243, 116);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.trackBar2);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CircularOrganizeDlg";
            this.ShowInTaskbar = false;
            this.Text = "Circular organizer tool";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// called when OK button is clicked.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments.</param>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // OK keeps the positions the sliders last wrote. Nothing is restored or copied here.
            this.Close();
        }

        /// <summary>
        /// called when Cancel button is clicked; restores the initial positions.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments</param>
        private void button2_Click(object sender, System.EventArgs e)
        {
            MapDocument mapDocument = Module1.FindApplication().ActiveDocument;
            System.Drawing.Point initialPos;
            XmlNode positionNode;
            XmlNode node;
            // This walks the same list that was captured when the dialog opened. Items selected
            // afterwards are not restored.
            foreach (System.Xml.XmlNode selectedNode in this.m_SelectedItems)
            {
                node = selectedNode;
                positionNode = node["position"];

                // Items without a "position" child were never added to m_InitialPositions, so the
                // lookup below is only reached for nodes that have an entry.
                if (positionNode != null)
                {
                    initialPos = this.m_InitialPositions[node];
                    // This assumes the "x" and "y" attributes exist on the position node.
                    // CalculateLayout appends them, so the attribute objects may differ from the
                    // ones read at start-up.
                    positionNode.Attributes["x"].Value = initialPos.X.ToString();
                    positionNode.Attributes["y"].Value = initialPos.Y.ToString();
                }
            }

            // The dialog closes before the views are redrawn. The document is fetched first, so
            // the redraw still goes to the document that was active when Cancel was clicked.
            Close();

            // redraw
            mapDocument.UpdateAllViews(); // redraw
        }

        /// <summary>
        /// trackBar1_ValueChanged
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments.</param>
        private void trackBar1_ValueChanged(object sender, System.EventArgs e)
        {
            MapDocument mapDocument = Module1.FindApplication().ActiveDocument;
            // A change of radius is applied immediately with the current start angle. There is no
            // preview buffer, so the XML is rewritten on every tick.
            CalculateLayout();
            mapDocument.UpdateAllViews(); // redraw
        }

        /// <summary>
        /// trackBar2_ValueChanged
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments</param>
        private void trackBar2_ValueChanged(object sender, System.EventArgs e)
        {
            MapDocument mapDocument = Module1.FindApplication().ActiveDocument;

            // The slider value is taken as degrees from 0 to 360. 0 and 360 give the same layout.
            m_fStartAngle = trackBar2.Value;

            CalculateLayout();
            mapDocument.UpdateAllViews(); // redraw
        }

        /// <summary>
        /// on create control.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Setting Location earlier, in the constructor, can be overridden while the form is
            // created. Setting it here keeps the caller's position.
            Location = this.m_InitialDialogPos;
        }

        private void trackBar1_MouseWheel(object sender, MouseEventArgs e)
        {
            int value = this.trackBar1.Value;
            // One wheel notch moves the value by LargeChange in the wheel's direction, whatever
            // the size of Delta. For example, Value 100 with the default LargeChange of 5 gives
            // 105 or 95.
            int delta = e.Delta > 0 ? this.trackBar1.LargeChange : -this.trackBar1.LargeChange;
            value += delta;

            // Clamping is needed because assigning a value outside Minimum..Maximum to
            // TrackBar.Value throws.
            if (value > this.trackBar1.Maximum)
            {
                value = this.trackBar1.Maximum;
            }
            if (value < this.trackBar1.Minimum)
            {
                value = this.trackBar1.Minimum;
            }
            // Assigning a value raises ValueChanged, which recalculates the layout and redraws.
            this.trackBar1.Value = value;
            // The slider's own wheel handling is skipped, so a notch moves the value only once.
            HandledMouseEventArgs handled = e as HandledMouseEventArgs;
            if (handled != null)
            {
                handled.Handled = true;
            }
        }

        private void trackBar2_MouseWheel(object sender, MouseEventArgs e)
        {
            int value = this.trackBar2.Value;
            // This is the same notch handling as for the radius slider, clamped to 0..360.
            int delta = e.Delta > 0 ? this.trackBar2.LargeChange : -this.trackBar2.LargeChange;
            value += delta;

            if (value > this.trackBar2.Maximum)
            {
                value = this.trackBar2.Maximum;
            }
            if (value < this.trackBar2.Minimum)
            {
                value = this.trackBar2.Minimum;
            }
            this.trackBar2.Value = value;
            HandledMouseEventArgs handled = e as HandledMouseEventArgs;
            if (handled != null)
            {
                handled.Handled = true;
            }
        }

        /// <summary>
        /// CalculateLayout
        /// </summary>
        private void CalculateLayout()
        {
            int x, y;                              // child location
            double ang;                            // angle in rad
            double r;                              // radius in real numbers

            // The active document is read on every call. The attributes below are created by that
            // document's XmlDocument, and the selected nodes are expected to belong to it.
            MapDocument mapDocument = Module1.FindApplication().ActiveDocument;

            //---------------------
            // count number of selected nodes that have a position
            //---------------------
            int nNrItems = this.m_InitialPositions.Count;
            //---------------------
            // get distance from mid point
            //---------------------
            int nDistance = this.trackBar1.Value;

            //---------------------
            // Set start angle.
            //---------------------
            float fPos = this.m_fStartAngle;
            //---------------------
            // angle between two items
            //---------------------
            float fAngle = (float)(360.0 / nNrItems);

            //------------------
            // position each child on a circle with radius r with fix angle from each other.
            // O is mid point
            // A is child
            //
            //                   / |
            //                  /  |
            //                 /   |
            //                / r  | (y)
            // fAngle -------O-----+ ---
            //                \    |
            //         (x)     \   |
            //             <--> \  |
            //                   \ |   A 
            //                    \|
            //
            //--------------------
            foreach (System.Xml.XmlNode selectedNode in this.m_SelectedItems)
            {
                // The angle only advances for items that have a "position" child. Items without
                // one are skipped, and the spacing is divided by the count of positioned items,
                // so they leave no gap on the circle.
                XmlNode node = selectedNode;
                XmlNode positionNode = node["position"];

                if (positionNode != null)
                {
                    Point pt = this.m_MidPoint;
                    //-----------
                    // angle in rad.
                    //----------
                    ang = fPos * (double)(float)Math.PI / 180;

                    //-----------
                    // Calculate x - value
                    //-----------
                    r = (double)nDistance;
                    x = (int)(Math.Cos(ang) - Math.Sin(ang) * r);
                    pt.X += x;
                    //-----------
                    // Calculate y - value
                    //-----------
                    r = Math.Cos(ang) * r;
                    y = (int)(Math.Sin(ang) + r);
                    pt.Y += y;

                    //-----------
                    // Add x,y-value to node.
                    //-----------
                    x = pt.X;
                    // Appending an attribute whose name is already on the element replaces the old
                    // one, so each call leaves one "x" and one "y".
                    XmlAttribute attributeX = mapDocument.XmlDocument.CreateAttribute("x"); // attributes
                    positionNode.Attributes.Append(attributeX);
                    attributeX.Value = x.ToString();

                    y = pt.Y;
                    XmlAttribute attributeY = mapDocument.XmlDocument.CreateAttribute("y");
                    positionNode.Attributes.Append(attributeY);
                    attributeY.Value = y.ToString();
                    //---------------
                    // increase angle
                    //---------------
                    fPos = fAngle + fPos;
                }
            }
        }

        /// <summary>
        /// OnInitializeComponent
        /// </summary>
        private void OnInitializeComponent()
        {
            MapDocument mapDocument = Module1.FindApplication().ActiveDocument;

            this.m_InitialPositions = new Dictionary<System.Xml.XmlNode, System.Drawing.Point>();
            this.m_SelectedItems = mapDocument.SelectedEntityNodes;

            //-------------------
            // Get size of selected items
            //-------------------
            this.m_fStartAngle = 0;

            int x, y;
            Point minPoint = Point.Empty;
            Point maxPoint = Point.Empty;
            XmlNode positionNode;
            XmlNode node;
            foreach (System.Xml.XmlNode selectedNode in this.m_SelectedItems)
            {
                node = selectedNode;
                positionNode = node["position"];

                if (positionNode != null)
                {
                    x = Convert.ToInt32(positionNode.Attributes["x"].Value);
                    y = Convert.ToInt32(positionNode.Attributes["y"].Value);

                    m_InitialPositions.Add(node, new Point(x, y));

                    // The first positioned item sets both bounds, wherever it lies.
                    if (m_InitialPositions.Count == 1)
                    {
                        minPoint = maxPoint = new Point(x, y);
                    }
                    else
                    {
                        // calculate min,max pos
                        if (x < minPoint.X)
                        {
                            minPoint.X = x;
                        }
                        if (y < minPoint.Y)
                        {
                            minPoint.Y = y;
                        }
                        if (x > maxPoint.X)
                        {
                            maxPoint.X = x;
                        }
                        if (y > maxPoint.Y)
                        {
                            maxPoint.Y = y;
                        }
                    }
                }
            }
            //-----------------
            // Get mid position for selected items
            //-----------------
            minPoint.X += (maxPoint.X - minPoint.X) / 2;
            this.m_MidPoint.X = minPoint.X;

            minPoint.Y += (maxPoint.Y - minPoint.Y) / 2;
            this.m_MidPoint.Y = minPoint.Y;

            CalculateLayout();
        }
    }

    /// <summary>
    /// struct line.
    /// </summary>
    public struct Line
    {
        /// <summary>
        /// line start point
        /// </summary>
        private Point m_from;

        /// <summary>
        /// line end point.
        /// </summary>
        private Point m_to;

        /// <summary>
        /// Line constructor
        /// </summary>
        /// <param name="from">The starting point</param>
        /// <param name="to">The end point</param>
        public Line(System.Drawing.Point from, System.Drawing.Point to)
        {
		    this.m_from = from;  
		    this.m_to = to;  
        }

        public Line(int x1, int y1, int x2, int y2) : this(new Point(x1, y1), new Point(x2, y2)) { }

        public static bool operator ==(Line a, Line b) { return a.IsEqual(ref b); }
        public static bool operator !=(Line a, Line b) { return a.IsNotEqual(ref b); }
	    
        /// <summary>
        /// Equal operator.
        /// </summary>
        /// <param name="line">The line used for testing.</param>
        /// <returns>Returns true if equal, otherwise false.</returns>
        public bool IsEqual (ref Line line)
        { 
            // The == and != operators above call this. Both endpoints must match in order, so a
            // line and its reverse are not equal.
            return (m_from == line.m_from && m_to == line.m_to) ? true : false; 
        }
	    
        /// <summary>
        /// Not equal operator.
        /// </summary>
        /// <param name="line">The line used for testing</param>
        /// <returns>Returns true if not is equal, otherwise false.</returns>
        public bool IsNotEqual (ref Line line) 
        { 
            // This is always the negation of IsEqual.
            return (IsEqual (ref line)) ? false : true; 
        }
        
        /// <summary>
        /// Gets or sets line start point.
        /// </summary>
        public System.Drawing.Point From
        {
            get
            {
                return m_from;
            }

            set
            {
                m_from = value;
            }
        }

        /// <summary>
        /// Gets or sets end point.
        /// </summary>
        public System.Drawing.Point To
        {
            get
            {
                return m_to;
            }

            set
            {
                m_to = value;
            }
        }

        /// <summary>
        /// Gets size defined as a widht and height.
        /// </summary>
        public System.Drawing.Size Size
        {
            get
            {
                // The width and height are signed, so a line running left or up gives negative
                // Size components.
                return new System.Drawing.Size (Width, Height);
            }
        }

        /// <summary>
        /// Gets width defined as distance between start and end point.
        /// </summary>
        public int Width
        {
            get
            {
                // The result is negative when the end point lies left of the start point.
                return m_to.X - m_from.X;
            }
        }

        /// <summary>
        /// Gets height defined as distance between start and end point.
        /// </summary>
        public int Height
        {
            get
            {
                return m_to.Y - m_from.Y;
            }
        }

        /// <summary>
        /// Gets the line length as double.
        /// </summary>
        public double Distance 
        {
            get
            {
                // This is the Euclidean length. For example, from (0,0) to (3,4) gives 5.0.
                return Math.Sqrt (Math.Pow ((double) Width, 2.0) + Math.Pow ((double) Height, 2.0));
            }
        }

	    /// <summary>
	    /// Contains
	    /// </summary>
	    /// <param name="point">The point where to test line.</param>
	    /// <param name="tolerance">The allowed difference between point and line.</param>
        /// <returns>Returns true if point was found within tolerance, otherwise false.</returns>
        public bool Contains (System.Drawing.Point point, int tolerance)
    	{
            System.Drawing.Point pt = point;
            // The Y and X bounds are normalised, so the result does not depend on which endpoint
            // is From.
            int yFrom = Math.Min (m_from.Y, m_to.Y);
            int yTo = Math.Max (m_from.Y, m_to.Y);
		    Rectangle rect;
            int minX = Math.Min(m_from.X, m_to.X);
            int maxX = Math.Max(m_from.X, m_to.X);
		    //----------------
		    // conditions for vertical and horizontal line
		    //---------------
            if (m_from.X == m_to.X)
            { 
                //----------
                // vertical line
                //----------
                return (Math.Abs (pt.X - m_from.X) <= tolerance && pt.Y >= yFrom && pt.Y <= yTo) ? true : false;
            }
            else
            {
                //---------
                // rect containing line
                //---------
                rect = new Rectangle (minX, Math.Min (m_from.Y, m_to.Y), (maxX - minX) + 1, (yTo - yFrom) + 1);

                // Rectangle.Contains excludes the right and bottom edges, so the rectangle is one
                // larger in each direction: points on the maximum X or Y, and every point of a
                // horizontal line, lie inside.
                if (rect.Contains (pt))
                {
                    //-----------
                    // calculate y and check if it is within desired distance to line
                    //-----------
                    double y = CalculateY (pt.X);
                    // A square of side 2*tolerance is placed around the computed line y at the
                    // point's X. Integer truncation of y can shift the square by up to one pixel.
                    int tick = tolerance * 2;
                    Rectangle tickRect = new Rectangle (pt.X - tolerance, (int)(y - tolerance), tick, tick);

                    // The point lies inside when its Y is within about tolerance of the line's y.
                    return tickRect.Contains (pt);
                }
            }
            
            return false;
    	}

        /// <summary>
        /// Converts line to a string.
        /// </summary>
        /// <returns>A string representing the line.</returns>
        public override string ToString ()
		{
            // For example, a line from (1,2) to (3,4) prints "{From={X=1,Y=2},To={X=3,Y=4}}".
            return "{From=" + m_from.ToString() + ",To=" + m_to.ToString() + "}";
		} 

        /// <summary>
        /// CalculateY
        /// </summary>
        /// <param name="x">The x-value.</param>
        /// <returns>Returns the y-value calculated from the linear equation.</returns>
        private double CalculateY(double x)
        {
            double deltaY = m_to.Y - m_from.Y;
            double deltaX = m_to.X - m_from.X;

            // deltaX is not zero here, because Contains only calls this when the X values differ.
            double k = deltaY / deltaX;
            double c = m_from.Y;
            // This is the line through m_from with slope k. For example, from (0,0) to (10,5): k =
            // 0.5, so x = 4 gives 2.0.
            return c - m_from.X * k + k * x;
        }
    }
}
