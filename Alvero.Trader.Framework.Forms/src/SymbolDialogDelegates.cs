using Alvero.Trader.Data;

namespace Alvero.Trader.Framework.Forms
{
    /// <summary>
    /// Represents the method that will handle the AddQuickSymbol event of the InSearchSymbolDialog class.
    /// </summary>
    public delegate void AddQuickSymbol(Instrument ins, object usercntrl);
}
