/*
 * Base for option panels that edit an XML node. The constructor adds OK and Cancel buttons, and
 * the event handlers enable every direct child button when the user edits a text box, check box or
 * combo box. UpdateData passes its flag to a delegate set by subclasses, then clears Modified on
 * every TextBox in the nested control tree, so later key presses are judged against the committed
 * state. PositionSelectionButtons centres the two buttons along the bottom of the parent and needs
 * the panel to have a parent.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

namespace nsGARNOTIA
{
  internal abstract class MapOptionsPanel
    : MapEmptyPanel
  {
    protected delegate void UpdateDataDelegate(bool saveAndValidate);

    protected List<MapOptionsPanel> m_panelCollection;
    protected XmlNode m_xmlNode;
    protected Size m_margin;
    
    protected Button m_okButton;
    protected Button m_cancelButton;

    /// <summary>
    /// When this is null, UpdateData only resets the Modified flags.
    /// </summary>
    protected UpdateDataDelegate m_updateDataDelegate;

    public MapOptionsPanel(List<MapEmptyPanel> panelCollection)
      : base(panelCollection)
    {
      m_margin = new Size(8, 8);

      m_okButton = new Button();
      m_okButton.Name = "okButton";
      m_okButton.Text = "OK";
      this.Controls.Add(m_okButton);

      m_cancelButton = new Button();
      m_cancelButton.Name = "cancelButton";
      m_cancelButton.Text = "Cancel";
      this.Controls.Add(m_cancelButton);
    }

    public void UpdateData(bool saveAndValidate)
    {
      OnUpdateData(saveAndValidate);
      SetAllTextboxesModifiedFlag(false);
    }

    public XmlNode XmlNode
    {
      get
      {
        return m_xmlNode;
      }

      set
      {
        m_xmlNode = value;
      }
    }

    public string XmlTag
    {
      get
      {
        string defaultValue = String.Empty;
        XmlNode node = m_xmlNode;

        if (node != null)
          return node.Name;

        return defaultValue;
      }
    }

    internal void MapOptionsPanel_KeyUp(object sender, KeyEventArgs e)
    {
      TextBox textBox = sender as TextBox;
      
      // A key press on a TextBox counts only once that box is marked Modified; any other sender
      // enables the buttons at once. Nothing here disables them again.
      if ((textBox == null || textBox.Modified))
        EnableControls(true);
    }

    internal void MapOptionsPanel_TextChanged(object sender, EventArgs e)
    {
    }

    internal void MapOptionsPanel_CheckedChanged(object sender, EventArgs e)
    {
      CheckBox checkbox = sender as CheckBox;

      if (checkbox != null)
        EnableControls(true);
    }

    internal void MapOptionsPanel_SelectionChangeCommitted(object sender, EventArgs e)
    {
      ComboBox combobox = sender as ComboBox;

      if (combobox != null)
      {
        EnableControls(true);
        return;
      }

      ComboTreeBox combotreebox = sender as ComboTreeBox;
      
      if (combotreebox != null)
        EnableControls(true);
    }
    protected void PositionSelectionButtons()
    {
      int parentWidth = this.Parent.Width;
      int parentHeight = this.Parent.Height;

      // Example with the 8-pixel margin, 75x23 buttons and a 400x300 parent: okCancX is 99,
      // totalWidth is 174 and totalHeight is 39. The start point is (113,261), so OK lands at
      // (121,269) and Cancel lands one button width plus a margin to the right, at (204,269).
      int okCancX = (m_margin.Width * 3) + m_cancelButton.Size.Width;
      int totalWidth = m_okButton.Size.Width + okCancX;
      int okCancY = (m_margin.Height * 2);
      int totalHeight = m_okButton.Size.Height + okCancY;

      Point startLocation = new Point((parentWidth - totalWidth) / 2, parentHeight - totalHeight);
      Point okButtonLocation = startLocation + m_margin;

      m_okButton.Location = okButtonLocation;

      Size okButtonStep = new Size(m_margin.Width + m_okButton.Size.Width, 0);

      Point cancelButtonLocation = m_okButton.Location + okButtonStep;
      m_cancelButton.Location = cancelButtonLocation;
    }

    protected void EnableControls(bool enable)
    {
      // Only direct children are visited, so buttons inside nested containers keep their state.
      foreach (Control control in this.Controls)
      {
        Button button = control as Button;

        if (button != null)
          button.Enabled = enable;
      }
    }

    private void OnUpdateData(bool saveAndValidate)
    {
      if (m_updateDataDelegate != null)
        m_updateDataDelegate(saveAndValidate);
    }

    private void SetAllTextboxesModifiedFlag(bool modified)
    {
      // Walks the control tree depth first without recursion. Before it descends into a container,
      // the current enumerator is advanced and pushed only if a next sibling exists; the MoveNext
      // at the bottom then puts the child enumerator on its first child. When an enumerator runs
      // out, the popped one already sits on the next sibling to visit.
      IEnumerator controlEnumerator = this.Controls.GetEnumerator();
      Stack<IEnumerator> controlStack = new Stack<IEnumerator>();
      
      if (controlEnumerator.MoveNext() && controlEnumerator != null)
      {
        do
        {
          Debug.Assert(controlEnumerator.Current != null);
          Control control = controlEnumerator.Current as Control;

          TextBox textBox = control as TextBox;
          if (textBox != null)
            textBox.Modified = modified;

          if (control.Controls.Count > 0)
          {
            if (controlEnumerator.MoveNext())
              controlStack.Push(controlEnumerator);

            controlEnumerator = control.Controls.GetEnumerator();
          }

          if (!(controlEnumerator.MoveNext()))
          {
            if (controlStack.Count > 0)
              controlEnumerator = controlStack.Pop();
            else
              controlEnumerator = null;
          }
        }
        while (controlEnumerator != null);
      }
    }
  }
}
