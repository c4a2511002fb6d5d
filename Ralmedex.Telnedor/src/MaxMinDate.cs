/*
 * Carries a date range, MaxDate and MinDate, for the kind of object named by the byte ObjectType.
 * Nothing here checks that MinDate is not later than MaxDate, so callers must keep that order
 * themselves.
 */
using System;

namespace Ralmedex.Telnedor
{
    public class MaxMinDate
    {
        #region "Variables"
        private DateTime _MaxDate;
        private DateTime _MinDate;
        /// <summary>
        /// This is a plain byte tag with no enumeration attached, and it defaults to 0 until set.
        /// </summary>
        private byte _ObjectType;
        #endregion "Variables"
        #region "Public Properties"

        #region MaxDate
        public DateTime MaxDate
        {
            get { return _MaxDate; }
            set { _MaxDate = value; }
        }
        #endregion MaxDate
        #region MinDate
        public DateTime MinDate
        {
            get { return _MinDate; }
            set { _MinDate = value; }
        }

        #endregion MinDate
        #region ObjectType
        public byte ObjectType
        {
            get { return _ObjectType; }
            set { _ObjectType = value; }
        }

        #endregion ObjectType
        #endregion "Public Properties"
    }
}
