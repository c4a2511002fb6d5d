// Stands in for the DevExpress.Utils enumerations (DevExpress.Utils): DefaultBoolean, FormatType,
// HorzAlignment, Locations, Trimming.
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public enum Locations
    {
        Default,
        Left
    }

    public enum Trimming
    {
        Default,
        None
    }
}
