// Stands in for DevExpress.Utils.KeyShortcut (DevExpress.Utils): a key combination.
namespace DevExpress.Utils
{
    using System.Windows.Forms;

    /// <summary>
    /// A shortcut key combination.
    /// </summary>
    public class KeyShortcut
    {
        private readonly Keys key;

        public KeyShortcut(Keys key)
        {
            this.key = key;
        }

        public Keys Key
        {
            get { return key; }
        }
    }
}
