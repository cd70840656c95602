namespace Obrotro.AppLayering.Agent.Contract.Interfaces
{
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Obrotro.AppLayering.Agent.Contract.Commands;
    using Obrotro.AppLayering.Agent.Contract.Results;
    using LorviRix.Contract.Commands;
    using LorviRix.Contract.Results;

    /// <summary>
    /// A service to control the agent.
    /// </summary>
    [ServiceContract(Namespace = @"http://www.ralrelia.com/Agent")]
    public interface IAgentService
    {
        /// <summary>
        /// Gets the agent version.
        /// </summary>
        /// <param name="command">
        /// The command to execute.
        /// </param>
        /// <returns>
        /// The agent version.
        /// </returns>
        [OperationContract]
        [WebInvoke(
           BodyStyle = WebMessageBodyStyle.Bare,
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json)]
        GetVersionResult GetVersion(GetVersionCommand command);

        /// <summary>
        /// Creates a new PowerShell session.
        /// </summary>
        /// <param name="command">
        /// The command to execute.
        /// </param>
        /// <returns>
        /// The id of the created session.
        /// </returns>
        [OperationContract]
        [WebInvoke(
           BodyStyle = WebMessageBodyStyle.Bare,
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json)]
        CreatePowerShellSessionResult CreatePowerShellSession(CreatePowerShellSessionCommand command);

        /// <summary>
        /// Invokes a PowerShell script.
        /// </summary>
        /// <param name="command">
        /// The command to execute.
        /// </param>
        /// <returns>
        /// THe results of the script execution.
        /// </returns>
        [OperationContract]
        [WebInvoke(
           BodyStyle = WebMessageBodyStyle.Bare,
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json)]
        InvokePowerShellScriptResult InvokePowerShellScript(InvokePowerShellScriptCommand command);

        /// <summary>
        /// Destroys a PowerShell session.
        /// </summary>
        /// <param name="command">
        /// The command to execute.
        /// </param>
        /// <returns>
        /// The operation results.
        /// </returns>
        [OperationContract]
        [WebInvoke(
           BodyStyle = WebMessageBodyStyle.Bare,
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json)]
        DestroyPowerShellSessionResult DestroyPowerShellSession(DestroyPowerShellSessionCommand command);

        /// <summary>
        /// Gets all outstanding PowerShell sessions.
        /// </summary>
        /// <param name="command">
        /// The command to execute.
        /// </param>
        /// <returns>
        /// A list of outstanding session ids.
        /// </returns>
        [OperationContract]
        [WebInvoke(
           BodyStyle = WebMessageBodyStyle.Bare,
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json)]
        GetPowerShellSessionsResult GetPowerShellSessions(GetPowerShellSessionsCommand command);

		/// <summary>
		/// Gathers diagnostic information.
		/// </summary>
		/// <param name="command">
		/// The command to execute.
		/// </param>
		/// <returns>
		/// The file that was written to disk.
		/// </returns>
		[OperationContract]
		[WebInvoke(
		   BodyStyle = WebMessageBodyStyle.Bare,
		   RequestFormat = WebMessageFormat.Json,
		   ResponseFormat = WebMessageFormat.Json)]
		GatherDiagnosticsResult GatherDiagnostics(GatherDiagnosticsCommand command);
	}
}
