// Stands in for DevExpress.Utils.FormatInfo (DevExpress.Utils): how a value is turned into text.
namespace DevExpress.Utils
{
    using System;

    /// <summary>
    /// A format type and format string that values are shown with.
    /// </summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }

        internal string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            IFormattable formattable = value as IFormattable;
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && formattable != null)
            {
                // A format string the value's type does not know shows the plain value.
                try
                {
                    return formattable.ToString(FormatString, null);
                }
                catch (FormatException)
                {
                }
            }
            return value.ToString();
        }
    }
}
