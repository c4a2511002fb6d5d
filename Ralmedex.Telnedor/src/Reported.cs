/*
 * Holds only a string Key, which is null until assigned. It has no other state or behaviour.
 */
using System;

namespace Ralmedex.Telnedor
{
    public class Reported
    {
        # region "Variables"
        private String _Key;
        #endregion "Variables"
        #region "Public Properties"
        public Reported() { }

        #region Key
        public String Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        #endregion Key

        #endregion "Public Properties"
    }

}
