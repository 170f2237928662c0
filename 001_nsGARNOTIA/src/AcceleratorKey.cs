using System.Windows.Forms;

namespace nsGARNOTIA
{
    /// <summary>
    /// Key of the main frame's accelerator table: two keys of the same Keys value are equal.
    /// </summary>
    internal class AcceleratorKey
    {
        private Keys m_keyData;

        public AcceleratorKey(Keys keyData)
        {
            m_keyData = keyData;
        }

        public override bool Equals(object obj)
        {
            AcceleratorKey key = obj as AcceleratorKey;
            return key != null && key.m_keyData == m_keyData;
        }

        public override int GetHashCode()
        {
            return m_keyData.GetHashCode();
        }
    }
}
