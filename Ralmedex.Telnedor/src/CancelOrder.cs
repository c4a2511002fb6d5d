using System;
namespace Ralmedex.Telnedor{
    /// <summary>
	/// Summary description for CancelOrder.
	/// </summary>
	[Serializable] public class CancelOrder
	{
        /// <summary>
        /// Order sequence, plus the sequence it takes after the cancel.
        /// </summary>
        public int Seq;
        public int NewSeq;
    }
}
