namespace Alvero.Syvirix.API
{
    /// <summary>
    /// A silo certificate, held in a SiloCertificatesList.
    /// </summary>
    public class SiloCertificate
    {
    }

    /// <summary>
    /// An active spot order on silo certificates, held in a SiloCertificateActiveSpotOrdersList.
    /// </summary>
    public class SiloCertificateActiveSpotOrder
    {
    }

    /// <summary>
    /// A completed spot order on silo certificates, held in a
    /// SiloCertificateCompletedSpotOrdersList.
    /// </summary>
    public class SiloCertificateCompletedSpotOrder
    {
    }

    /// <summary>
    /// A deal of the post-delivery run, held in a PostDeliveryRunDealsList.
    /// </summary>
    public class PostDeliveryRunDeal
    {
    }
}
