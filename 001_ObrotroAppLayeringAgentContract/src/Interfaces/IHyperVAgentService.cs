namespace Obrotro.AppLayering.Agent.Contract.Interfaces
{
    using System;
    using System.ServiceModel;
    using Commands;
    using Results;
    using LorviRix.Contract;
    using LorviRix.Contract.Attributes;
    using LorviRix.Contract.Commands;
    using LorviRix.Contract.Results;

    /// <summary>
    /// Hypervisor interface for the agent.
    /// </summary>
    [ServiceContract(Namespace = @"http://www.ralrelia.com/Agent")]
    public interface IHyperVAgentService : IDisposable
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
        [RetryBehavior(1, 30)]
        [Idempotent]
        GetVersionResult GetVersion(GetVersionCommand command);

        /// <summary>
        /// Update the management appliance information on the agent.
        /// </summary>
        /// <param name="command">
        /// The command to execute.
        /// </param>
        /// <returns>
        /// The operation result.
        /// </returns>
        [OperationContract]
        [Idempotent]
        UpdateMAInfoResult UpdateMAInfo(UpdateMAInfoCommand command);

        /// <summary>
        /// Upgrades the agent.
        /// </summary>
        /// <param name="command">
        /// The command to execute.
        /// </param>
        /// <returns>
        /// The result of the operation.
        /// </returns>
        [OperationContract]
        UpgradeAgentResult UpgradeAgent(UpgradeAgentCommand command);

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
		GatherDiagnosticsResult GatherDiagnostics(GatherDiagnosticsCommand command);

		/// <summary>
		/// Register a Management Appliance with a hosting agent
		/// </summary>
		/// <param name="command">
		/// The command to execute
		/// </param>
		/// <returns>
		/// Returns an operation result
		/// </returns>
		[WarnBehavior(WarnBehaviorOptions.WarnOverXms, 120000)]
		[OperationContract]
		[Idempotent]
		[RetryBehavior(1, 300)]
		RegisterManagementApplianceResult RegisterManagementAppliance(RegisterManagementApplianceCommand command);

		/// <summary>
		/// Unregister a Management Appliance from a hosting agent
		/// </summary>
		/// <param name="command">
		/// The command to execute
		/// </param>
		/// <returns>
		/// Returns an operation result
		/// </returns>
		[OperationContract]
		[Idempotent]
		[RetryBehavior(1, 300)]
		UnregisterManagementApplianceResult UnregisterManagementAppliance(UnregisterManagementApplianceCommand command);

		/// <summary>
		/// Gets the agent id.
		/// </summary>
		/// <param name="command">
		/// The command to execute.
		/// </param>
		/// <returns>
		/// The agent id or empty guid.
		/// </returns>
		[OperationContract]
		[RetryBehavior(2, 15.0)]
		[Idempotent]
		GetAgentIdResult GetAgentId(GetAgentIdCommand command);
	}
}
