using System;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// The dealer an order is routed to; carried with orders sent over the link.
    /// </summary>
    [Serializable]
    public class TelnedorDealer
    {
    }
}
