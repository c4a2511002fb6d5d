/*
 * Declares array holders for trades and depth entries, and a member code.
 */
namespace Ralmedex.Telnedor
{
    public class TradeList
    {
        public Trade[] Trades;

    }
    public class DepthList
    {
        public DepthNew[] Depths;

    }
    public class Member
    {
        public string Code;
    }
}
