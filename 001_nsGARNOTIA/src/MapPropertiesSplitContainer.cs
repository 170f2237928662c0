/*
 * Lays out a split container with a map tree in the first panel and a property view in the second,
 * each filling its panel, and exposes both.
 */
using System.Windows.Forms;

namespace nsGARNOTIA
{
  /// <summary>
  /// Left side of the main window: the map tree in the first panel and the property view in the
  /// second.
  /// </summary>
  public class MapPropertiesSplitContainer : SplitContainer
  {
    private MapPropertiesSplitContainer_Impl m_pImpl;
    private MapTreeView m_treeView;
    private MapPropertyView m_propertyView;

    public MapPropertiesSplitContainer()
    {
      InitializeComponent();
      // The helper is made after InitializeComponent, so both child views already exist when it
      // receives this container.
      m_pImpl = new MapPropertiesSplitContainer_Impl(this);
    }

    public MapTreeView TreeView
    {
      get { return m_treeView; }
    }

    public MapPropertyView PropertyView
    {
      get { return m_propertyView; }
    }

    private void InitializeComponent()
    {
      m_treeView = new MapTreeView();
      m_propertyView = new MapPropertyView();
      Panel1.SuspendLayout();
      Panel2.SuspendLayout();
      SuspendLayout();
      // 
      // m_treeView
      // 
      m_treeView.Dock = DockStyle.Fill;
      m_treeView.Name = "treeView1";
      m_treeView.TabIndex = 0;
      // 
      // m_propertyView
      // 
      m_propertyView.Dock = DockStyle.Fill;
      m_propertyView.Name = "propertyView1";
      m_propertyView.TabIndex = 0;
      // 
      // Panel1, Panel2
      // 
      Panel1.Controls.Add(m_treeView);
      Panel2.Controls.Add(m_propertyView);
      Panel1.ResumeLayout(false);
      Panel2.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
