namespace Alvero.Trader.Shared.LicenseWS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.xheo.com/licensing/v3_0")]
    public enum LicenseAction {
        
        Unkown,
        
        Validate,
        
        Register,
        
        Reset,
        
        Activate,
        
        DeActivate,
        
        Edit,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.30.0")]
    public delegate void ValidateLicenseCompletedEventHandler(object sender, ValidateLicenseCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.30.0")]
    public delegate void ValidateSerialCompletedEventHandler(object sender, ValidateSerialCompletedEventArgs e);
}
