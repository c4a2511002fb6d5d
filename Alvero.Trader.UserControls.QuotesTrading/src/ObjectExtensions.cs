namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// Null tests and text of editor values.
    /// </summary>
    public static class ObjectExtensions
    {
        public static bool IsNull(this object obj)
        {
            return obj == null;
        }

        public static bool IsNotNull(this object obj)
        {
            return obj != null;
        }

        /// <summary>
        /// The value as text; null gives an empty string.
        /// </summary>
        public static string Value(this object obj)
        {
            return obj == null ? string.Empty : obj.ToString();
        }
    }
}
