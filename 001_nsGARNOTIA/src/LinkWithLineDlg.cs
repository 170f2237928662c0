/*
 * Creates connections among the nodes selected in the active document when Ok is pressed, then
 * closes the window; Cancel only closes it. The radio buttons decide whether the loop in
 * button1_Click stops after the first item or runs over all of them. The window is moved to the
 * caller's point once its handle exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace nsGARNOTIA
{
    /// <summary>
    /// Tool dialog that connects the document's selected devices and groups: each to the first
    /// selected one, or every pair once. Ok creates the connections, Cancel creates none.
    /// </summary>
    public class LinkWithLineDlg : Form
    {
        public LinkWithLineDlg(Point _initialPos)
        {
            try
            {
                m_InitialDialogPos = _initialPos;

                InitializeComponent();
            }
            catch
            {
                // If InitializeComponent throws, the half-built form is disposed before the
                // exception reaches the caller.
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
        /// <summary>
        /// Starts checked, so pressing Ok without touching the options connects each item only to
        /// the first.
        /// </summary>
        private RadioButton radioButtonFirst;
        private RadioButton radioButtonPairs;
        private Button button1;
        private Button button2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components;

        private Point m_InitialDialogPos;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.radioButtonFirst = new RadioButton();
            this.radioButtonPairs = new RadioButton();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(103, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Connect the selection:";
            // 
            // radioButtonFirst
            // 
            this.radioButtonFirst.AutoSize = true;
            this.radioButtonFirst.Checked = true;
            this.radioButtonFirst.Location = new Point(15, 30);
            this.radioButtonFirst.Name = "radioButtonFirst";
            this.radioButtonFirst.Size = new Size(150, 17);
            this.radioButtonFirst.TabIndex = 1;
            this.radioButtonFirst.TabStop = true;
            this.radioButtonFirst.Text = "&Each to the first selected";
            this.radioButtonFirst.UseVisualStyleBackColor = true;
            // 
            // radioButtonPairs
            // 
            this.radioButtonPairs.AutoSize = true;
            this.radioButtonPairs.Location = new Point(15, 53);
            this.radioButtonPairs.Name = "radioButtonPairs";
            this.radioButtonPairs.Size = new Size(150, 17);
            this.radioButtonPairs.TabIndex = 2;
            this.radioButtonPairs.Text = "Every &pair";
            this.radioButtonPairs.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new Point(12, 80);
            this.button1.Name = "button1";
            this.button1.Size = new Size(65, 26);
            this.button1.TabIndex = 3;
            this.button1.Text = "&Ok";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(162, 80);
            this.button2.Name = "button2";
            this.button2.Size = new Size(65, 26);
            this.button2.TabIndex = 4;
            this.button2.Text = "&Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // LinkWithLineDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(245, 118);
            this.ControlBox = false;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.radioButtonPairs);
            this.Controls.Add(this.radioButtonFirst);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LinkWithLineDlg";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Connection tool";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Connects in selection order: from the first item to each later one, and for every pair
        /// also from each later item to those after it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // With fewer than two nodes the inner loop never runs, so no connection is made and
            // the dialog still closes.
            List<XmlNode> selectedItems = Module1.FindApplication().ActiveDocument.SelectedEntityNodes;

            for (int i = 0; i < selectedItems.Count; i++)
            {
                for (int j = i + 1; j < selectedItems.Count; j++)
                {
                    MapPropertyView.CreateNewConnection(selectedItems[i], selectedItems[j]);
                }
                // Breaking after i = 0 gives the first-item mode: for A, B, C that is A-B and A-C.
                // Without the break the pass also adds B-C, which makes n(n-1)/2 connections in
                // all.
                if (radioButtonFirst.Checked)
                {
                    break;
                }
            }
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Set once the window exists, so the caller's position replaces the default start
            // location.
            Location = m_InitialDialogPos;
        }
    }
}
