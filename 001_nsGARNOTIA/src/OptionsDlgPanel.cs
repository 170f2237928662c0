/*
 * Base for option pages that share one list: each constructor adds its panel to the list, and
 * PanelSelected shows the chosen panel while hiding every other panel in that list.
 */
namespace nsGARNOTIA {
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal abstract class OptionsDlgPanel : Panel {
        protected List<OptionsDlgPanel> m_panelCollection;

        public OptionsDlgPanel(List<OptionsDlgPanel> panelCollection)
        {
            m_panelCollection = panelCollection;
            try {
                m_panelCollection.Add(this);
            }
            catch {
                Dispose(true);
                throw;
            }
        }

        public void PanelSelected()
        {
            foreach (OptionsDlgPanel panel in m_panelCollection) {
                panel.Visible = panel == this;
            }
        }
    }
}
