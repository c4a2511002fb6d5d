using System;

namespace Alvero.Trader.Data.Financial
{
    /// <summary>
    /// Summary description for LastUpdated
    /// </summary>
    public class LastUpdated
    {
        #region Fields
        private string type;
        private string symbol;
        private DateTime updated;
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }
        /// <summary>
        /// Gets or sets the symbol.
        /// </summary>
        /// <value>The symbol.</value>
        public string Symbol
        {
            get { return this.symbol; }
            // Stays null when a constructor without a symbol argument is used.
            set { this.symbol = value; }
        }
        /// <summary>
        /// Gets or sets the updated date time.
        /// </summary>
        /// <value>The updated.</value>
        public DateTime Updated
        {
            get { return this.updated; }
            set { this.updated = value; }
        }
        #endregion
        #region Contructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LastUpdated"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public LastUpdated(string type)
        {
            this.type = type;
            // Every other constructor chains through here, so updated starts as DateTime.Now,
            // local time with time of day. Overloads taking a date overwrite it afterwards, so the
            // explicit value wins.
            this.updated = DateTime.Now;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="LastUpdated"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="updated">The updated.</param>
        public LastUpdated(string type, DateTime updated) : this(type) { this.updated = updated; }
        /// <summary>
        /// Initializes a new instance of the <see cref="LastUpdated"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="symbol">The symbol.</param>
        public LastUpdated(string type, string symbol) : this(type) { this.symbol = symbol; }
        /// <summary>
        /// Initializes a new instance of the <see cref="LastUpdated"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="updated">The updated.</param>
        public LastUpdated(string type, string symbol, DateTime updated) : this(type, symbol) { this.updated = updated; }
        #endregion
    }
}
