/*
 * Names one active order by sequence number and symbol, with a BuySell char and a
 * SuspendDeleteFlag char, and serialises them for sending. The constructor presets MessageNumber
 * to SuspendDeleteOrder, and it is not part of the written bytes. Read consumes nothing.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class SuspendDeleteActiveOrder : IMessage, IIncomingMessage
    {
        private SyvirixMessageNumber messagenumber;
        private int ordersequence;
        private string safexsymbol;
        private char suspenddeleteflag;
        private char buysell;

        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                return this.messagenumber;
            }
            set
            {
                this.messagenumber = value;
            }
        }

        public SuspendDeleteActiveOrder()
        {
            this.messagenumber = SyvirixMessageNumber.SuspendDeleteOrder;
        }

        public int OrderSequence
        {
            get
            {
                return this.ordersequence;
            }
            set
            {
                this.ordersequence = value;
            }
        }

        public string SyvirixSymbol
        {
            get
            {
                return this.safexsymbol;
            }
            set
            {
                this.safexsymbol = value;
            }
        }

        public char SuspendDeleteFlag
        {
            get
            {
                return this.suspenddeleteflag;
            }
            set
            {
                this.suspenddeleteflag = value;
            }
        }

        public char BuySell
        {
            get
            {
                return this.buysell;
            }
            set
            {
                this.buysell = value;
            }
        }

        #region IMessage Members

        /// <summary>
        /// Empty, so received bytes never fill this type through it.
        /// </summary>
        public void Read(BinaryReader br)
        {
        }

        /// <summary>
        /// Layout: a 4-byte order sequence, the symbol at width 20, then BuySell before
        /// SuspendDeleteFlag, the reverse of the order in which the properties are declared. Each
        /// char takes the bytes the writer's encoding needs.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write(this.ordersequence);
            Helper.WriteString(bw, this.safexsymbol, 20);
            bw.Write(this.buysell);
            bw.Write(this.suspenddeleteflag);
        }
	
        #endregion
    }
}
