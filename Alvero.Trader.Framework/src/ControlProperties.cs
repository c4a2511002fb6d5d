using System;

namespace Alvero.Trader.Framework
{
    /// <summary>
    /// What a floating control host saves of each of its user controls (the _Controls.xbs list):
    /// the type and assembly to create it again from, its captions and its ID.
    /// </summary>
    [Serializable]
    public class ControlProperties
    {
        public string FullName { get; set; }
        public string Namespace { get; set; }
        public string FriendlyName { get; set; }
        public string Description { get; set; }
        public string ID { get; set; }
        public string Name { get; set; }
    }
}
