// Stands in for the DevExpress.Tutorials namespace of the DevExpress demos; the product names the
// namespace only.
namespace DevExpress.Tutorials
{
    using System.Windows.Forms;

    /// <summary>
    /// A demo module.
    /// </summary>
    public class TutorialControl : UserControl
    {
    }
}
