/*
 * Numbers the fast-stream responses from 182 to 190 in one nested enum; the class holds nothing
 * else.
 */
namespace Alvero.Telnedor.Provider.Current
{
    /// <summary>
    /// The fast-stream message numbers (see MessageFactory.GetMessage).
    /// </summary>
    public class DDStreamServiceClient
    {
        public enum en_command_id
        {
            RSP_ORDERDEPTH = 182,
            RSP_ORDERDEPTHARRAY = 183,
            RSP_GETKEYS = 184,
            RSP_DIVCONTRACT = 185,
            RSP_GETGRAPHS = 186,
            RSP_GETGRAPH = 187,
            RSP_MARK_TO_MARKETS = 188,
            RSP_GETDAILYGRAPH = 189,
            RSP_NEWTRADE = 190
        }
    }
}
