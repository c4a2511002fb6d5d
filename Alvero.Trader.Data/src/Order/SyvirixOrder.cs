/*
 * Extends SingleOrder with three extra settable values: an integer TimeOut, a byte CancelFlag and
 * a char PrincipleAgency. Each is held in a plain field with no checks and stays zero until set.
 */
namespace Alvero.Trader.Data.Order
{
    public class SyvirixOrder : SingleOrder
    {
        private int timeOut;
        private byte cancelFlag;
        private char principleAgency;

        public int TimeOut
        {
            get { return this.timeOut; }
            set { this.timeOut = value; }
        }

        public byte CancelFlag
        {
            get { return this.cancelFlag; }
            set { this.cancelFlag = value; }
        }

        public char PrincipleAgency
        {
            get { return this.principleAgency; }
            set { this.principleAgency = value; }
        }

        public SyvirixOrder()
        {
        }
    }
}
