using System;
namespace Ralmedex.Telnedor{
    /// <summary>
	/// Summary description for SuspendOrder.
	/// </summary>
	[Serializable] public class SuspendOrder
	{
        /// <summary>
        /// Order sequence, plus the sequence it takes after the suspend.
        /// </summary>
        public int Seq;
        public int NewSeq;
    }
}
