// Stands in for DevExpress.Utils.OptionsLayoutBase (DevExpress.Utils): which parts of a layout
// are saved and restored.
namespace DevExpress.Utils
{
    /// <summary>
    /// Layout options; FullLayout saves everything the control holds.
    /// </summary>
    public class OptionsLayoutBase
    {
        private static readonly OptionsLayoutBase fullLayout = new OptionsLayoutBase();

        public static OptionsLayoutBase FullLayout
        {
            get { return fullLayout; }
        }
    }
}
