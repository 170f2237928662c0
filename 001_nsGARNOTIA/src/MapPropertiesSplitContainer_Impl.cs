/*
 * Holds the MapPropertiesSplitContainer passed to its public constructor. Its parameterless
 * constructor is private, so other code must supply the container.
 */
using System.Windows.Forms;

namespace nsGARNOTIA
{
  internal class MapPropertiesSplitContainer_Impl
  {
    private MapPropertiesSplitContainer m_splitContainer;

    public MapPropertiesSplitContainer_Impl(MapPropertiesSplitContainer splitContainer)
    {
      m_splitContainer = splitContainer;
    }

    private MapPropertiesSplitContainer_Impl()
    {
      m_splitContainer = null;
    }

    private void InitializeComponent()
    {
    }
  }
}
