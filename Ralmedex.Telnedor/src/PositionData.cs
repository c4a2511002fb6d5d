/*
 * Stores a Position along with the Date it applies to and a string Key. Each property gets or sets
 * its private field directly.
 */
using System;

namespace Ralmedex.Telnedor
{
    public class PositionData
    {

        #region "Variables"
        private DateTime _Date;
        private Position _Position;
        private String _Key;
        #endregion "Variables"
        #region "Public Properties"
        /// <summary>
        /// After construction Date is DateTime.MinValue and Key and Position are null until a
        /// caller sets them.
        /// </summary>
        public PositionData() { }

        public DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                _Date = value;
            }
        }
        public String Key
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }
        public Position Position
        {
            get
            {
                return _Position;
            }
            set
            {
                _Position = value;
            }
        }


        #endregion

    }
}
