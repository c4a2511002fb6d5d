namespace Ralmedex.Telnedor
{
    /// <summary>
    /// Shared checks of the order model.
    /// </summary>
    public static class mOM
    {
        /// <summary>
        /// True for null, empty or blank text.
        /// </summary>
        public static bool IsStringEmpty(string value)
        {
            return value == null || value.Trim().Length == 0;
        }
    }
}
