namespace Obrotro.AppLayering.Agent.Service
{
    public partial class ProjectInstaller
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;

        private System.ServiceProcess.ServiceInstaller HyperVAgentService;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.HyperVAgentService = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // 
            // HyperVAgentService
            // 
            this.HyperVAgentService.Description = "This service is responsible for monitoring and controlling Hyper-V VMs from the Ralrelia environment.";
            this.HyperVAgentService.DisplayName = "Ralrelia HyperV Agent";
            this.HyperVAgentService.ServiceName = "Pelbenor.HyperV.Agent";
            this.HyperVAgentService.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            this.HyperVAgentService.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.HyperVAgentService_AfterInstall);
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller1,
            this.HyperVAgentService});
        }

        #endregion
    }
}
