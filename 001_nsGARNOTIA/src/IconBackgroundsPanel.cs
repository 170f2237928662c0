/*
 * An options-dialog panel where the user picks one icon file for each of eight background colours,
 * each from its own drop-down list. The constructor stacks a label and a combo box per colour
 * inside one group box. PopulateWithItems then fills all eight lists with the same items.
 * IconBackgroundsPanel_UpdateData copies between the combo selections and eight string fields in
 * either direction, and the public properties read and write those fields. Call PopulateWithItems
 * before loading values into the lists, because matching works only against entries that are
 * already there. A size handler stretches the group box and combo boxes to the parent's width.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Web;

namespace nsGARNOTIA {
	/// <summary>
	/// Sequential layout with ANSI strings keeps the fields in declared order, so the struct can be
	/// marshalled to native code in the shape of the Win32 MENUITEMINFO record.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
	internal struct MENUITEMINFO {
		/// <summary>
		/// By the Win32 convention for this record, cbSize is filled with the struct's own byte
		/// size before the record is passed to a native call.
		/// </summary>
		public int cbSize;
		public int fMask;
		public int fType;
		public int fState;
		public int wID;
		public IntPtr hSubMenu;
		public IntPtr hbmpChecked;
		public IntPtr hbmpUnchecked;
		public int dwItemData;
		public IntPtr dwTypeData;
		public int cch;
		public IntPtr hbmpItem;
	};

	internal class IconBackgroundsPanel : OptionsDlgPanel {
#pragma warning disable 0169
		private System.Windows.Forms.GroupBox m_iconBackgroundsGroupbox;
		private System.Windows.Forms.Label m_bg_blue_label;
		private System.Windows.Forms.ComboBox m_bg_blue_combobox;
		private System.Windows.Forms.Label m_bg_green_label;
		private System.Windows.Forms.ComboBox m_bg_green_combobox;
		private System.Windows.Forms.Label m_bg_green_grey_label;
		private System.Windows.Forms.ComboBox m_bg_green_grey_combobox;
		private System.Windows.Forms.Label m_bg_grey_label;
		private System.Windows.Forms.ComboBox m_bg_grey_combobox;
		private System.Windows.Forms.Label m_bg_red_label;
		private System.Windows.Forms.ComboBox m_bg_red_combobox;
		private System.Windows.Forms.Label m_bg_red_grey_label;
		private System.Windows.Forms.ComboBox m_bg_red_grey_combobox;
		private System.Windows.Forms.Label m_bg_yellow_label;
		private System.Windows.Forms.ComboBox m_bg_yellow_combobox;
		private System.Windows.Forms.Label m_bg_yellow_grey_label;
		private System.Windows.Forms.ComboBox m_bg_yellow_grey_combobox;
#pragma warning restore 0169

		/// <summary>
		/// These fields hold the chosen file names as text. They stay out of step with the combo
		/// boxes until IconBackgroundsPanel_UpdateData runs in one direction or the other.
		/// </summary>
		string m_icon_bg_blue;
		string m_icon_bg_green;
		string m_icon_bg_green_grey;
		string m_icon_bg_grey;
		string m_icon_bg_red;
		string m_icon_bg_red_grey;
		string m_icon_bg_yellow;
		string m_icon_bg_yellow_grey;

		/// <summary>
		/// Builds the controls top to bottom, stacking each one below the last with a running y
		/// offset.
		/// </summary>
		public IconBackgroundsPanel(ref List<OptionsDlgPanel> panelCollection) : base(panelCollection) {
			// Stays false until the last constructor step finishes. If any step throws, the
			// finally block disposes the partly built control before the exception leaves the
			// constructor.
			bool fIsConstructed = false;
try {
			// Layout is suspended while the controls are added, and the matching
			// ResumeLayout(true) at the end does one layout pass for all of them.
			this.SuspendLayout();

			this.Name = "IconBackgrounds";
			this.Text = "Icon Background Files";

			this.m_iconBackgroundsGroupbox = new System.Windows.Forms.GroupBox();

			int top;

			// 
			// m_iconBackgroundsGroupbox
			// 
			this.m_iconBackgroundsGroupbox.Location = new System.Drawing.Point(this.Margin.Left, this.Margin.Top);
			// The starting 256x256 size is only a placeholder, because
			// IconBackgroundsPanel_SizeChanged replaces both dimensions.
			this.m_iconBackgroundsGroupbox.Size = new System.Drawing.Size(256, 256);
			this.m_iconBackgroundsGroupbox.Name = "groupBox1";
			this.m_iconBackgroundsGroupbox.Text = "Icon Background Files";
			this.Controls.Add(this.m_iconBackgroundsGroupbox);

			// The running offset starts one font height down, so the first label sits below the
			// group box caption.
			top = this.m_iconBackgroundsGroupbox.Font.Height;

			// 
			// m_bg_blue_label
			// 
			this.m_bg_blue_label = new System.Windows.Forms.Label();
			this.m_bg_blue_label.Location = new System.Drawing.Point(8, top);
			this.m_bg_blue_label.AutoSize = true;
			this.m_bg_blue_label.Name = "label1";
			this.m_bg_blue_label.Text = "Blue Background Icon File:";

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_blue_label);

			// Each control moves the offset down by its own height plus the group box's top
			// margin. For example, with a font height of 13, a label height of 13 and a margin of
			// 3, the blue label is at 13 and the blue combo is at 29.
			top = this.m_bg_blue_label.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_blue_combobox
			// 
			this.m_bg_blue_combobox = new System.Windows.Forms.ComboBox();
			this.m_bg_blue_combobox.Location = new System.Drawing.Point(8, top);
			this.m_bg_blue_combobox.AutoSize = true;
			// The width of 64 is a placeholder, because the size handler resets every combo width
			// from the parent width.
			this.m_bg_blue_combobox.Size = new System.Drawing.Size(64, this.m_bg_blue_label.Height);
			this.m_bg_blue_combobox.Name = "comboBox1";
			this.m_bg_blue_combobox.Text = "";
			// DropDownList stops the user from typing free text, so a selection can only be one of
			// the items added by PopulateWithItems.
			this.m_bg_blue_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_blue_combobox);

			top = this.m_bg_blue_combobox.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_green_label
			// 
			this.m_bg_green_label = new System.Windows.Forms.Label();
			this.m_bg_green_label.Location = new System.Drawing.Point(8, top);
			this.m_bg_green_label.AutoSize = true;
			this.m_bg_green_label.Name = "label2";
			this.m_bg_green_label.Text = "Green Background Icon File:";

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_green_label);

			top = this.m_bg_green_label.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_green_combobox
			// 
			this.m_bg_green_combobox = new System.Windows.Forms.ComboBox();
			this.m_bg_green_combobox.Location = new System.Drawing.Point(8, top);
			this.m_bg_green_combobox.AutoSize = true;
			this.m_bg_green_combobox.Size = new System.Drawing.Size(64, this.m_bg_green_label.Height);
			this.m_bg_green_combobox.Name = "comboBox2";
			this.m_bg_green_combobox.Text = "";
			this.m_bg_green_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_green_combobox);

			top = this.m_bg_green_combobox.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_green_grey_label
			// 
			this.m_bg_green_grey_label = new System.Windows.Forms.Label();
			this.m_bg_green_grey_label.Location = new System.Drawing.Point(8, top);
			this.m_bg_green_grey_label.AutoSize = true;
			this.m_bg_green_grey_label.Name = "label3";
			this.m_bg_green_grey_label.Text = "Green-Grey Background Icon File:";

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_green_grey_label);

			top = this.m_bg_green_grey_label.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_green_grey_combobox
			// 
			this.m_bg_green_grey_combobox = new System.Windows.Forms.ComboBox();
			this.m_bg_green_grey_combobox.Location = new System.Drawing.Point(8, top);
			this.m_bg_green_grey_combobox.AutoSize = true;
			this.m_bg_green_grey_combobox.Size = new System.Drawing.Size(64, this.m_bg_green_grey_label.Height);
			this.m_bg_green_grey_combobox.Name = "comboBox3";
			this.m_bg_green_grey_combobox.Text = "";
			this.m_bg_green_grey_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_green_grey_combobox);

			top = this.m_bg_green_grey_combobox.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_grey_label
			// 
			this.m_bg_grey_label = new System.Windows.Forms.Label();
			this.m_bg_grey_label.Location = new System.Drawing.Point(8, top);
			this.m_bg_grey_label.AutoSize = true;
			this.m_bg_grey_label.Name = "label4";
			this.m_bg_grey_label.Text = "Grey Background Icon File:";

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_grey_label);

			top = this.m_bg_grey_label.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_grey_combobox
			// 
			this.m_bg_grey_combobox = new System.Windows.Forms.ComboBox();
			this.m_bg_grey_combobox.Location = new System.Drawing.Point(8, top);
			this.m_bg_grey_combobox.AutoSize = true;
			this.m_bg_grey_combobox.Size = new System.Drawing.Size(64, this.m_bg_grey_label.Height);
			this.m_bg_grey_combobox.Name = "comboBox4";
			this.m_bg_grey_combobox.Text = "";
			this.m_bg_grey_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_grey_combobox);

			top = this.m_bg_grey_combobox.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_red_label
			// 
			this.m_bg_red_label = new System.Windows.Forms.Label();
			this.m_bg_red_label.Location = new System.Drawing.Point(8, top);
			this.m_bg_red_label.AutoSize = true;
			this.m_bg_red_label.Name = "label5";
			this.m_bg_red_label.Text = "Red Background Icon File:";

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_red_label);

			top = this.m_bg_red_label.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_red_combobox
			// 
			this.m_bg_red_combobox = new System.Windows.Forms.ComboBox();
			this.m_bg_red_combobox.Location = new System.Drawing.Point(8, top);
			this.m_bg_red_combobox.AutoSize = true;
			this.m_bg_red_combobox.Size = new System.Drawing.Size(64, this.m_bg_red_label.Height);
			this.m_bg_red_combobox.Name = "comboBox5";
			this.m_bg_red_combobox.Text = "";
			this.m_bg_red_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_red_combobox);

			top = this.m_bg_red_combobox.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_red_grey_label
			// 
			this.m_bg_red_grey_label = new System.Windows.Forms.Label();
			this.m_bg_red_grey_label.Location = new System.Drawing.Point(8, top);
			this.m_bg_red_grey_label.AutoSize = true;
			this.m_bg_red_grey_label.Name = "label6";
			this.m_bg_red_grey_label.Text = "Red-Grey Background Icon File:";

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_red_grey_label);

			top = this.m_bg_red_grey_label.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_red_grey_combobox
			// 
			this.m_bg_red_grey_combobox = new System.Windows.Forms.ComboBox();
			this.m_bg_red_grey_combobox.Location = new System.Drawing.Point(8, top);
			this.m_bg_red_grey_combobox.AutoSize = true;
			this.m_bg_red_grey_combobox.Size = new System.Drawing.Size(64, this.m_bg_red_grey_label.Height);
			this.m_bg_red_grey_combobox.Name = "comboBox6";
			this.m_bg_red_grey_combobox.Text = "";
			this.m_bg_red_grey_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_red_grey_combobox);

			top = this.m_bg_red_grey_combobox.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_yellow_label
			// 
			this.m_bg_yellow_label = new System.Windows.Forms.Label();
			this.m_bg_yellow_label.Location = new System.Drawing.Point(8, top);
			this.m_bg_yellow_label.AutoSize = true;
			this.m_bg_yellow_label.Name = "label7";
			this.m_bg_yellow_label.Text = "Yellow Background Icon File:";

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_yellow_label);

			// Each step uses the previous control's height plus the margin, keeping the rows
			// stacked in the same order they are added.
			top = this.m_bg_red_grey_label.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_yellow_combobox
			// 
			this.m_bg_yellow_combobox = new System.Windows.Forms.ComboBox();
			this.m_bg_yellow_combobox.Location = new System.Drawing.Point(8, top);
			this.m_bg_yellow_combobox.AutoSize = true;
			this.m_bg_yellow_combobox.Size = new System.Drawing.Size(64, this.m_bg_yellow_label.Height);
			this.m_bg_yellow_combobox.Name = "comboBox7";
			this.m_bg_yellow_combobox.Text = "";
			this.m_bg_yellow_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_yellow_combobox);

			top = this.m_bg_yellow_combobox.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_yellow_grey_label
			// 
			this.m_bg_yellow_grey_label = new System.Windows.Forms.Label();
			this.m_bg_yellow_grey_label.Location = new System.Drawing.Point(8, top);
			this.m_bg_yellow_grey_label.AutoSize = true;
			this.m_bg_yellow_grey_label.Name = "label8";
			this.m_bg_yellow_grey_label.Text = "Yellow-Grey Background Icon File:";

			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_yellow_grey_label);

			top = this.m_bg_red_grey_label.Height + this.m_iconBackgroundsGroupbox.Margin.Top + top;

			// 
			// m_bg_yellow_grey_combobox
			// 
			this.m_bg_yellow_grey_combobox = new System.Windows.Forms.ComboBox();
			this.m_bg_yellow_grey_combobox.Location = new System.Drawing.Point(8, top);
			this.m_bg_yellow_grey_combobox.AutoSize = true;
			this.m_bg_yellow_grey_combobox.Size = new System.Drawing.Size(64, this.m_bg_yellow_grey_label.Height);
			this.m_bg_yellow_grey_combobox.Name = "comboBox8";
			this.m_bg_yellow_grey_combobox.Text = "";
			this.m_bg_yellow_grey_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			// The yellow-grey combo box is the last row and sets no offset after itself. The size
			// handler measures the group box height from this combo's position.
			this.m_iconBackgroundsGroupbox.Controls.Add(this.m_bg_yellow_grey_combobox);

			// With auto-scroll on and an 8-pixel margin, the panel shows scroll bars once the
			// group box grows past the visible area.
			this.AutoScroll = true;
			this.AutoScrollMargin = new System.Drawing.Size(8, 8);

			// The handler is attached last, so it runs only for size changes after the controls
			// exist.
			this.SizeChanged += new System.EventHandler(IconBackgroundsPanel_SizeChanged);

			this.ResumeLayout(true);

			fIsConstructed = true;
}
finally {
if (!fIsConstructed) {
// Disposal happens only on the failure path. A fully built panel is left for its owner to dispose.
base.Dispose(true);
}
}
		}

		/// <summary>
		/// Setting a property changes only the stored text. The combo box shows the value only
		/// after IconBackgroundsPanel_UpdateData(false) is called.
		/// </summary>
		public string Icon_bg_blue {
			get {
				return this.m_icon_bg_blue;
			}
			set {
				this.m_icon_bg_blue = value;
			}
		}

		public string Icon_bg_green {
			get {
				return this.m_icon_bg_green;
			}
			set {
				this.m_icon_bg_green = value;
			}
		}

		public string Icon_bg_green_grey {
			get {
				return this.m_icon_bg_green_grey;
			}
			set {
				this.m_icon_bg_green_grey = value;
			}
		}

		public string Icon_bg_grey {
			get {
				return this.m_icon_bg_grey;
			}
			set {
				this.m_icon_bg_grey = value;
			}
		}

		public string Icon_bg_red {
			get {
				return this.m_icon_bg_red;
			}
			set {
				this.m_icon_bg_red = value;
			}
		}

		public string Icon_bg_red_grey {
			get {
				return this.m_icon_bg_red_grey;
			}
			set {
				this.m_icon_bg_red_grey = value;
			}
		}

		public string Icon_bg_yellow {
			get {
				return this.m_icon_bg_yellow;
			}
			set {
				this.m_icon_bg_yellow = value;
			}
		}

		public string Icon_bg_yellow_grey {
			get {
				return this.m_icon_bg_yellow_grey;
			}
			set {
				this.m_icon_bg_yellow_grey = value;
			}
		}

		/// <summary>
		/// The same item object is added to all eight lists. Items are appended, not replaced, so a
		/// second call puts duplicate entries in each list.
		/// </summary>
		public void PopulateWithItems(List<IconListItem> iconList) {
			foreach (IconListItem current in iconList) {
				this.m_bg_blue_combobox.Items.Add(current);
				this.m_bg_green_combobox.Items.Add(current);
				this.m_bg_green_grey_combobox.Items.Add(current);
				this.m_bg_grey_combobox.Items.Add(current);
				this.m_bg_red_combobox.Items.Add(current);
				this.m_bg_red_grey_combobox.Items.Add(current);
				this.m_bg_yellow_combobox.Items.Add(current);
				this.m_bg_yellow_grey_combobox.Items.Add(current);
			}
		}

		/// <summary>
		/// When saveAndValidate is true, each selection is copied into its field. When it is false,
		/// each field is pushed into its combo box. The eight colours are handled the same way by
		/// the shared helper.
		/// </summary>
		internal void IconBackgroundsPanel_UpdateData(bool saveAndValidate) {
			UpdateData(saveAndValidate, ref this.m_icon_bg_blue, ref this.m_bg_blue_combobox);
			UpdateData(saveAndValidate, ref this.m_icon_bg_green, ref this.m_bg_green_combobox);
			UpdateData(saveAndValidate, ref this.m_icon_bg_green_grey, ref this.m_bg_green_grey_combobox);
			UpdateData(saveAndValidate, ref this.m_icon_bg_grey, ref this.m_bg_grey_combobox);
			UpdateData(saveAndValidate, ref this.m_icon_bg_red, ref this.m_bg_red_combobox);
			UpdateData(saveAndValidate, ref this.m_icon_bg_red_grey, ref this.m_bg_red_grey_combobox);
			UpdateData(saveAndValidate, ref this.m_icon_bg_yellow, ref this.m_bg_yellow_combobox);
			UpdateData(saveAndValidate, ref this.m_icon_bg_yellow_grey, ref this.m_bg_yellow_grey_combobox);
		}

		/// <summary>
		/// Both value and cbo are passed by reference, but only value is assigned through its
		/// reference. The combo box's selection is changed through the object it points to.
		/// </summary>
		private void UpdateData(bool saveAndValidate, ref string value, ref ComboBox cbo) {
			int index;
			if (saveAndValidate) {
				// SelectedIndex is -1 when nothing is chosen, and that case stores an empty string
				// below.
				index = cbo.SelectedIndex;
				if (index >= 0) {
					// The stored text is the item's ToString result. That is the same text the
					// exact-match search compares against when the value is loaded back.
					value = cbo.Items[index].ToString();
					return;
				}
				value = "";
				return;
			}
			// The search needs the whole display text to match. For example, a saved name that is
			// no longer among the listed items returns -1, and the selection is cleared.
			index = cbo.FindStringExact(value);
			if (index >= 0) {
				cbo.SelectedIndex = index;
				return;
			}
			// Clearing the selection here means a later save writes an empty string for this
			// colour, not the stale name.
			cbo.SelectedIndex = -1;
		}

		/// <summary>
		/// The handler sizes everything from the parent's width, not the panel's own width, so the
		/// group box follows the dialog area that holds this panel.
		/// </summary>
		private void IconBackgroundsPanel_SizeChanged(object sender, System.EventArgs e) {
			Control parent = this.Parent;
			int groupBoxX = this.m_iconBackgroundsGroupbox.Location.X;
			int labelX = this.m_bg_blue_label.Location.X;
			// A system metric width is subtracted from the available width. The parent must
			// already be set when this runs, because parent is dereferenced without a check.
			int systemMetrics = Module1.GetSystemMetrics(2);
			// Group box inset counted on both sides. For example, with a parent width of 400,
			// groupBoxX = 3 and a metric of 17, availableWidth is 400 - 6 - 17 = 377.
			int availableWidth = parent.Width - (groupBoxX << 1) - systemMetrics;
			Point lastComboLocation = this.m_bg_yellow_grey_combobox.Location;
			// The last row's height gets one extra font height as padding below it. For example,
			// with the yellow-grey combo at Y = 200, a combo height of 21 and a font height of 13,
			// the group box becomes 234 tall.
			int lastRowHeight = this.m_bg_yellow_grey_combobox.Height + this.m_iconBackgroundsGroupbox.Font.Height;
			int height = lastComboLocation.Y + lastRowHeight;
			// The auto-scroll margin is taken off both sides, so with availableWidth = 377 and a
			// margin of 8 the group box width is 377 - 16 = 361.
			int width = availableWidth - (this.AutoScrollMargin.Width << 1);
			// Combo boxes are indented on both sides by the label's x offset. With labelX = 8,
			// 361 - 16 = 345.
			int comboWidth = width - (labelX << 1);
			// The height comes from the last combo's position, not the 256 set in the constructor,
			// so the box grows or shrinks to fit all eight rows.
			this.m_iconBackgroundsGroupbox.Size = new System.Drawing.Size(width, height);
			this.m_bg_blue_combobox.Width = comboWidth;
			this.m_bg_green_combobox.Width = comboWidth;
			this.m_bg_green_grey_combobox.Width = comboWidth;
			this.m_bg_grey_combobox.Width = comboWidth;
			this.m_bg_red_combobox.Width = comboWidth;
			this.m_bg_red_grey_combobox.Width = comboWidth;
			this.m_bg_yellow_combobox.Width = comboWidth;
			this.m_bg_yellow_grey_combobox.Width = comboWidth;
		}
	}
}
