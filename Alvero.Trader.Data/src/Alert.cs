/*
 * Holds one price alert as plain data: an instrument, symbol and sector, an integer condition with
 * a threshold value, the latest observed value, and whether and when it fired. Constructors either
 * mint a fresh GUID id for a new alert or accept an existing id, and only the full constructor
 * restores triggered state. The fields map one to one onto AlertsTable's columns, which copies
 * them into a row by name.
 */
using System;

namespace Alvero.Trader.Data
{
    public class Alert
    {
        #region Fields
        private string id;
        private string instrument;
        private string symbol;
        private string sector;
        /// <summary>
        /// Stored as a raw int; nothing in this class checks its range or gives its values a
        /// meaning.
        /// </summary>
        private int condition;
        private double currentValue;
        private double conditionValue;
        private bool triggered;
        /// <summary>
        /// Date and time of triggering are kept apart, so a never-triggered alert holds
        /// DateTime.MinValue here and TimeSpan.Zero in timeTriggered.
        /// </summary>
        private DateTime dateTriggered;
        private TimeSpan timeTriggered;

        #endregion


        #region Properties
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Instrument
        {
            get { return instrument; }
            set { instrument = value; }
        }
        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }
        public string Sector
        {
            get { return sector; }
            set { sector = value; }
        }
        public int Condition
        {
            get { return condition; }
            set { condition = value; }
        }
        public double CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
        }
        public double ConditionValue
        {
            get { return conditionValue; }
            set { conditionValue = value; }
        }
        public bool Triggered
        {
            get { return triggered; }
            set { triggered = value; }
        }
        public DateTime DateTriggered
        {
            get { return dateTriggered; }
            set { dateTriggered = value; }
        }
        public TimeSpan TimeTriggered
        {
            get { return timeTriggered; }
            set { timeTriggered = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default: null id and strings, zeros and false, so Id stays
        /// null until a caller sets it.
        /// </summary>
        public Alert()
        {

        }
        /// <summary>
        /// Creates a new, untriggered alert whose id comes from Guid.NewGuid, so two calls with
        /// equal arguments still yield alerts with different Id values.
        /// </summary>
        public Alert(string instrument, string symbol, string sector, int condition, double currentvalue, double conditionvalue)
        {
            id = Guid.NewGuid().ToString();
            this.instrument = instrument;
            this.symbol = symbol;
            this.sector = sector;
            this.condition = condition;
            this.currentValue = currentvalue;
            this.conditionValue = conditionvalue;
            this.triggered = false;
        }
        /// <summary>
        /// Rebuilds an alert under a known id but always marks it untriggered, leaving the trigger
        /// date and time at their defaults.
        /// </summary>
        public Alert(string id, string instrument, string symbol, string sector, int condition, double currentvalue, double conditionvalue)
        {
            this.id = id;
            this.instrument = instrument;
            this.symbol = symbol;
            this.sector = sector;
            this.condition = condition;
            this.currentValue = currentvalue;
            this.conditionValue = conditionvalue;
            this.triggered = false;
        }
        public Alert(string id, string instrument, string symbol, string sector, int condition, double currentvalue, double conditionvalue, bool triggered, DateTime datetriggered, TimeSpan timetriggered)
        {
            this.id = id;
            this.instrument = instrument;
            this.symbol = symbol;
            this.sector = sector;
            this.condition = condition;
            this.currentValue = currentvalue;
            this.conditionValue = conditionvalue;
            this.triggered = triggered;
            this.dateTriggered = datetriggered;
            this.timeTriggered = timetriggered;
        }

        #endregion
    }
}
