using System.Collections.ObjectModel;

namespace Alvero.Syvirix.API
{
    /// <summary>
    /// Keyed by SyvirixName, which has to be unique and non-null.
    /// </summary>
    public class ExtraPriceDatas : KeyedCollection<string, ExtraPriceData>
    {
        protected override string GetKeyForItem(ExtraPriceData item)
        {
            return item.SyvirixName;
        }
    }
}
