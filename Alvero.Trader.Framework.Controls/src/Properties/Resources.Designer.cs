namespace Alvero.Trader.Framework.Controls.Properties
{
    /// <summary>
    /// The part's images, from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Alvero.Trader.Framework.Controls.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap database_lightning
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("database_lightning"); }
        }
    }
}
