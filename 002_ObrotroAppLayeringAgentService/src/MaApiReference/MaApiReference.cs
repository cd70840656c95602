using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using LorviRix.Contract.Results;

namespace Obrotro.AppLayering.Agent.Service.MaApiReference
{
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ApiSoap", Namespace = "http://www.appliance.example/")]
    public class Api : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://www.appliance.example/Login", RequestNamespace = "http://www.appliance.example/", ResponseNamespace = "http://www.appliance.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LoginResult Login(LoginCommand command)
        {
            object[] results = Invoke("Login", new object[] { command });
            return (LoginResult)results[0];
        }

        [SoapDocumentMethod("http://www.appliance.example/Logout", RequestNamespace = "http://www.appliance.example/", ResponseNamespace = "http://www.appliance.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LogoutResult Logout()
        {
            object[] results = Invoke("Logout", new object[0]);
            return (LogoutResult)results[0];
        }

        [SoapDocumentMethod("http://www.appliance.example/QueryManagementApplianceDetails", RequestNamespace = "http://www.appliance.example/", ResponseNamespace = "http://www.appliance.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ManagementApplianceDetailsResult QueryManagementApplianceDetails()
        {
            object[] results = Invoke("QueryManagementApplianceDetails", new object[0]);
            return (ManagementApplianceDetailsResult)results[0];
        }

        [SoapDocumentMethod("http://www.appliance.example/CreateInfrastructure", RequestNamespace = "http://www.appliance.example/", ResponseNamespace = "http://www.appliance.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UpdateInfrastructureResult CreateInfrastructure(CreateInfrastructureCommand command)
        {
            object[] results = Invoke("CreateInfrastructure", new object[] { command });
            return (UpdateInfrastructureResult)results[0];
        }

        [SoapDocumentMethod("http://www.appliance.example/UpdateInfrastructure", RequestNamespace = "http://www.appliance.example/", ResponseNamespace = "http://www.appliance.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UpdateInfrastructureResult UpdateInfrastructure(UpdateInfrastructureCommand command)
        {
            object[] results = Invoke("UpdateInfrastructure", new object[] { command });
            return (UpdateInfrastructureResult)results[0];
        }
    }

    [Serializable]
    [XmlInclude(typeof(IsAuthenticatedResult))]
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.appliance.example/")]
    public class LoginResult : ResultBase
    {
        public long UserId;
        public string LoginName;
        public UserName UserName;
        public string FullName;
        public uint Rights;
        public string Token;
        public NameValuePair[] Settings;
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.appliance.example/")]
    public class ManagementApplianceDetailsResult : ResultBase
    {
        public long Id;
        public long ImageId;
        public string Name;
        public string SoftwareVersion;
        public string IpAddress;
        public DateTime StartDate;
        public string HostName;
        public string UniqueId;
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.appliance.example/")]
    public class UpdateInfrastructureResult : ResultBase
    {
        public bool SaveNewPasscode;
        public string[] RemovedStorageIds;
        public bool SupportsCSVInfo;
    }

    [Serializable]
    [XmlInclude(typeof(VmWareInfrastructureSettings))]
    [XmlInclude(typeof(RalreliaAgentInfrastructureSettings))]
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.appliance.example/")]
    public class InfrastructureSettings
    {
        public long Id;
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.appliance.example/")]
    public class RalreliaAgentInfrastructureSettings : InfrastructureSettings
    {
        public string HostUniqueId;
        public string HostName;
        public string Server;
        public string AgentRevision;
        public int Port;
        public string Passcode;
        public int FeatureSet;

        public RalreliaAgentInfrastructureSettings CreateShallowCopy()
        {
            return (RalreliaAgentInfrastructureSettings)MemberwiseClone();
        }
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.appliance.example/")]
    public class LoginCommand
    {
        public string LoginName;
        public string Password;
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.appliance.example/")]
    public class LogoutResult : ResultBase
    {
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.appliance.example/")]
    public class IsAuthenticatedResult : LoginResult
    {
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.appliance.example/")]
    public class UserName
    {
        public string First;
        public string Last;
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.appliance.example/")]
    public class NameValuePair
    {
        public string Name;
        public string Value;
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.appliance.example/")]
    public class CreateInfrastructureCommand
    {
        public InfrastructureSettings Settings;
        public string Comment;
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.appliance.example/")]
    public class UpdateInfrastructureCommand
    {
        public InfrastructureSettings Settings;
        public string Comment;
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.appliance.example/")]
    public class VmWareInfrastructureSettings : InfrastructureSettings
    {
    }
}
