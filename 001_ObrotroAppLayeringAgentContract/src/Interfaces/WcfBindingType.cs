namespace Obrotro.AppLayering.Agent.Contract.Interfaces
{
    /// <summary>
    /// Types of WCF bindings for the agent.
    /// </summary>
    public enum WcfBindingType
    {
        /// <summary>
        /// Values are implicit; reordering members renumbers them.
        /// </summary>
        BasicHttpBinding,

        WSHttpBinding,

        BasicHttpsBinding,

        WebHttpBinding,

        /// <summary>
        /// Default binding for agent settings.
        /// </summary>
        WebHttpsBinding,
    }
}
