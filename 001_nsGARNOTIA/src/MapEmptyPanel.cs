/*
 * A panel that adds itself to a shared list when constructed and, once selected, becomes the only
 * visible panel of that list.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace nsGARNOTIA
{
  internal class MapEmptyPanel
    : Panel
  {
    protected List<MapEmptyPanel> m_panelCollection;

    public MapEmptyPanel(List<MapEmptyPanel> panelCollection)
    {
      m_panelCollection = panelCollection;

      try
      {
        m_panelCollection.Add(this);
      }
      catch
      {
        // If adding to the list throws, as it would for a null list, the half-built panel is
        // disposed before the exception propagates.
        this.Dispose();
        throw;
      }
    }

    public void PanelSelected()
    {
      MapApplication.Log("void MapEmptyPanel::PanelSelected()", true, false);
      
      foreach (MapEmptyPanel panel in m_panelCollection)
      {
        bool visible = panel == this;
        MapApplication.Log("Name=\"" + panel.Name + "\": " + "visible=" + visible, 1, false, false);
        panel.Visible = visible;
      }
      
      MapApplication.Log("", false, true);
    }
  }
}
