/*
 * Wraps a Depth value together with a Date and a string Key. Each property reads or writes its
 * backing field directly, so no validation or copying happens on assignment.
 */
using System;

namespace Ralmedex.Telnedor
{
    public class DepthData
    {
        #region "Variables"
        private DateTime _Date;
        private Depth _Depth;
        private String _Key;
        #endregion "Variables"
        #region "Public Properties"

        /// <summary>
        /// Nothing is initialised here: Date starts at DateTime.MinValue, and Key and Depth start
        /// as null.
        /// </summary>
        public DepthData() { }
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
        public Depth Depth
        {
            get
            {
                return _Depth;
            }
            set
            {
                _Depth = value;
            }
        }


        #endregion
    }
}
