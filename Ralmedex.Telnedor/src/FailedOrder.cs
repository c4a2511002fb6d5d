using System;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// An order the server (or the local limit check) rejected, with the reason. BS is "B" or "S".
    /// </summary>
    [Serializable]
    public class FailedOrder
    {
        public string BS;
        public string Contract;
        public int Qty;
        public string SYVIRIXCode;
        public string DealerCode;
        public string FailReason;
    }
}
