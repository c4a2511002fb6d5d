using System;

namespace Alvero.Providers
{
    /// <summary>
    /// A provider of SENS announcements.
    /// </summary>
    public interface ISENSProvider : IProvider
    {
        event EventHandler<SENSEventArgs> SENS;
        event EventHandler<SENSListEventArgs> SENSList;
    }
}
