namespace Obrotro.AppLayering.Agent.Contract.Interfaces
{
	using System;
	using LorviRix.Lifecycle;

	/// <summary>
	/// Describes an object capable of creating HyperV agent services.
	/// </summary>
	public interface IHypervAgentServiceFactory : IRelease
	{
		/// <summary>
		/// Creates a service for the hypervisor using the settings gathered from a specified cloud controller.
		/// </summary>
		/// <param name="cloudControllerId">
		/// The id of the cloud controller to pull settings from.
		/// </param>
		/// <returns>
		/// The service.
		/// </returns>
		[Obsolete("DO NOT USE THIS DIRECTLY. Use the HypervAgentHolder instead or risk leaking memory.")]
		IHyperVAgentService CreateForCloudController(long cloudControllerId);

		/// <summary>
		/// Creates a service for a vm to communicate with an agent managing its parent hypervisor.
		/// </summary>
		/// <param name="vmId">
		/// The id of the vm.
		/// </param>
		/// <returns>
		/// The service.
		/// </returns>
		[Obsolete("DO NOT USE THIS DIRECTLY. Use the HypervAgentHolder instead or risk leaking memory.")]
		IHyperVAgentService CreateForVm(string vmId);

		/// <summary>
		/// Creates a service for communication with an agent parent hypervisor.
		/// </summary>
		/// <param name="server">
		/// The server name.
		/// </param>
		/// <param name="port">
		/// The port.
		/// </param>
		/// <param name="user">
		/// The user name.
		/// </param>
		/// <param name="password">
		/// The password.
		/// </param>
		/// <returns>
		/// The service.
		/// </returns>
		[Obsolete("DO NOT USE THIS DIRECTLY. Use the HypervAgentHolder instead or risk leaking memory.")]
		IHyperVAgentService Create(string server, int port, string user, string password);

		/// <summary>
		/// Creates a service for communication with an agent parent hypervisor.
		/// </summary>
		/// <returns>
		/// The service.
		/// </returns>
		[Obsolete("DO NOT USE THIS DIRECTLY. Use the HypervAgentHolder instead or risk leaking memory.")]
		IHyperVAgentService CreateForHostingAgent();
	}
}
