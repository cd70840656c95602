namespace Obrotro.AppLayering.Agent.Service.MaApiReference {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ralrelia.com/")]
    public enum Role {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Administrator,
        
        /// <remarks/>
        DesktopAdministrator,
    }
}
