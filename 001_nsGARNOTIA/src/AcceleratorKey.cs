using System.Windows.Forms;

namespace nsGARNOTIA
{
    /// <summary>
    /// Key of the main frame's accelerator table. The table is searched both with an
    /// AcceleratorKey and with the raw Keys value, so a key equals either form of the same Keys
    /// and hashes like the boxed Keys.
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
            if (key != null)
            {
                return key.m_keyData == m_keyData;
            }
            return obj is Keys && (Keys)obj == m_keyData;
        }

        public override int GetHashCode()
        {
            return m_keyData.GetHashCode();
        }
    }
}
