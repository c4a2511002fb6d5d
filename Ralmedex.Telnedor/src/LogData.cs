/*
 * Pairs a text entry (Data) with a byte LogType that classifies it. The meaning of each LogType
 * value is not defined in this class. A new instance has Data null and LogType 0.
 */
using System;

namespace Ralmedex.Telnedor
{
    public class LogData
    {
        #region variables
        private String _Data;
        private byte _LogType;
        #endregion

        #region Public Properties
        public LogData() { }
        public String Data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
            }
        }

        public byte LogType
        {
            get
            {
                return _LogType;
            }
            set
            {
                _LogType = value;
            }
        }
        #endregion Public Properties
    }
}
