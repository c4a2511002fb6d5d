// Stands in for DevExpress.XtraPrinting.IPrintable (DevExpress.XtraPrinting): a control that can
// be printed. The product only passes such controls along.
namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// Marks a printable control.
    /// </summary>
    public interface IPrintable
    {
    }
}
