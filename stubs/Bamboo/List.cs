// Stands in for Bamboo.Prevalence.Collections.List, the list contract ReaderWriterList fulfils.
using System.Collections;

namespace Bamboo.Prevalence.Collections
{
    /// <summary>
    /// A list that can be walked; the model collections are read through it.
    /// </summary>
    public interface List : IEnumerable
    {
    }
}
