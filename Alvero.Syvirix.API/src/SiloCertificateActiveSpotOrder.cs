/*
 * Each collection type pairs a List of one record kind with a FileActions value in Action, so a
 * batch of records and its action travel as one object. Apart from the List behaviour they
 * inherit, these classes hold no logic and never read or check Action themselves.
 */
namespace Alvero.Syvirix.API
{
    using System.Collections.Generic;

    /// <summary>
    /// Being List subclasses, these can be filled with Add or AddRange and enumerated directly,
    /// with Action set separately.
    /// </summary>
    public class SiloCertificateActiveSpotOrdersList : List<SiloCertificateActiveSpotOrder>
    {
        public FileActions Action { get; set; }
    }

    public class SiloCertificatePositionsList : List<SiloCertificatePosition>
    {
        public FileActions Action { get; set; }
    }

    public class SiloCertificateSpotDealsList : List<SiloCertificateSpotDeal>
    {
        public FileActions Action { get; set; }
    }

    public class SiloCertificateSpotUnmatchedDealsList : List<SiloCertificateSpotUnmatchedDeal>
    {
        public FileActions Action { get; set; }
    }

    public class SiloCertificateCompletedSpotOrdersList : List<SiloCertificateCompletedSpotOrder>
    {
        public FileActions Action { get; set; }
    }

    public class SiloCertificateSpotContractsList : List<SiloCertificateSpotContract>
    {
        public FileActions Action { get; set; }
    }

    public class SiloCertificateSplitsList : List<SiloCertificateSplit>
    {
        public FileActions Action { get; set; }
    }

    public class SiloCertificatesList : List<SiloCertificate>
    {
        public FileActions Action { get; set; } 
    }

    public class PostDeliveryRunDealsList : List<PostDeliveryRunDeal>
    {
        public FileActions Action { get; set; }
    }

    
}
