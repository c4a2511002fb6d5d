/*
 * Holds one update record (a date, a type and a state) stored as raw integers and exposed through
 * properties that cast to and from enums. Read and Write handle its binary form and must keep the
 * same field order. UpdateFile is not part of that binary form, so it is lost on a round trip.
 */
using System;

using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data.Common
{
    public class UpdateTable
    {
        #region Private Attributes
        private DateTime updatedate;
        /// <summary>
        /// Kept as int so Read and Write can use the optimized integer encoding; the properties
        /// cast to and from UpdateTypes and UpdateStates.
        /// </summary>
        private int updatetype;
        private string updateFile;
        private int updatestate;
        #endregion

        #region Public Properties

        public DateTime UpdateDate
        {
            get { return updatedate; }
            set { updatedate = value; }
        }

        public UpdateTypes UpdateType
        {
            get { return (UpdateTypes)updatetype; }
            set 
            {
                updatetype = (int)value;
            }
        }

        public string UpdateFile
        {
            get { return updateFile; }
            set { updateFile = value; }
        }

        public UpdateStates UpdateState
        {
            get { return (UpdateStates)updatestate; }
            set 
            {
                updatestate = (int)value;
            }
        }
        #endregion

        #region Construction and Destructor
        public UpdateTable()
        {

        }

        /// <summary>
        /// Stores the integers as given with no range check, so a value outside an enum's members
        /// comes back from the getter as an unnamed enum value.
        /// </summary>
        public UpdateTable(DateTime updatedate, int updatetype, int updatestate)
        {
            this.updatedate = updatedate;
            this.updatetype = updatetype;
            this.updatestate = updatestate;
        }

        /// <summary>
        /// The command is kept in the state slot.
        /// </summary>
        public UpdateTable(DateTime updatedate, UpdateTypes updatetype, DataDownloadCommands command)
            : this(updatedate, (int)updatetype, (int)command)
        {
        }
        #endregion

        #region Public Methods
        public void Read(SerializationReader sr)
        {
            updatedate = sr.ReadOptimizedDateTime();
            updatetype = sr.ReadOptimizedInt32();
            updatestate = sr.ReadOptimizedInt32();
        }

        public void Write(SerializationWriter sw)
        {
            sw.WriteOptimized(updatedate);
            sw.WriteOptimized(updatetype);
            sw.WriteOptimized(updatestate);
        }
        #endregion
    }
}
