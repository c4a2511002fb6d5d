/*
 * A keyed collection of future instruments looked up by Symbol, which also exposes the IMessage
 * members. Read and Write do nothing, so items enter only through the collection's own add
 * methods. MessageNumber always reports File.
 */
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Alvero.Syvirix.API
{
    public class FutureInstruments : KeyedCollection<string, FutureInstrument>, IMessage
    {
        public FutureInstruments()
        {

        }
       
        #region IMessage Members

        public SyvirixMessageNumber MessageNumber
        {
            get { return SyvirixMessageNumber.File; }
            set { }
        }

        public void Read(BinaryReader br)
        {
        }

        public void Write(BinaryWriter bw)
        {
        }

        #endregion
        #region ICollection<FutureInstrument> Members


        /// <summary>
        /// Adding a second instrument with the same Symbol throws ArgumentException. An instrument
        /// with a null Symbol is stored but cannot be looked up by key.
        /// </summary>
        protected override string GetKeyForItem(FutureInstrument item)
        {
            return item.Symbol;
        }
        #endregion
    }
}
