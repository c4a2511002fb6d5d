/*
 * Holds a single backup date, which is DateTime.MinValue until it is set.
 */
using System;

namespace Ralmedex.Telnedor
{
    public class LastBackupDate
    {
        public LastBackupDate() { }
        #region "Variables"
        private DateTime _BackupDate;
        #endregion "Variables"
        #region "Public Properties"


        #region BackupDate
        public DateTime BackupDate
        {
            get { return _BackupDate; }
            set { _BackupDate = value; }
        }
        #endregion BackupDate
        #endregion "Public Properties"

    }
}
