using System;
using Microsoft.VisualBasic;
using System.ComponentModel;
using System.Configuration.Install;
using Microsoft.Win32;

namespace KOSManager
{
	[RunInstaller(true)]public class ProjectInstaller : System.Configuration.Install.Installer
	{

		public ProjectInstaller()
		{
			InitializeComponent();
		}

		//Installer overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if ((components != null))
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		//Required by the Component Designer 
		private System.ComponentModel.IContainer components;
		private System.ServiceProcess.ServiceProcessInstaller _ServiceProcessInstaller1;

		internal virtual System.ServiceProcess.ServiceProcessInstaller ServiceProcessInstaller1
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _ServiceProcessInstaller1;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ServiceProcessInstaller1 = value;
			}
		}
		private System.ServiceProcess.ServiceInstaller _ServiceInstaller1;

		internal virtual System.ServiceProcess.ServiceInstaller ServiceInstaller1
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _ServiceInstaller1;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				if (_ServiceInstaller1 != null)
				{
					_ServiceInstaller1.AfterInstall -= ServiceInstaller1_AfterInstall;
				}
				_ServiceInstaller1 = value;
				if (_ServiceInstaller1 != null)
				{
					_ServiceInstaller1.AfterInstall += ServiceInstaller1_AfterInstall;
				}
			}
		}
		//NOTE: The following procedure is required by the Component Designer
		//It can be modified using the Component Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.ServiceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
			this.ServiceInstaller1 = new System.ServiceProcess.ServiceInstaller();
			// PROCESS MANAGER
			this.ServiceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
			this.ServiceProcessInstaller1.Password = null;
			this.ServiceProcessInstaller1.Username = null;
			// SERVICE MANAGER
			this.ServiceInstaller1.DisplayName = "KOSManager";
			this.ServiceInstaller1.ServiceName = "KOSManager";
			//'INSTALLERS COLLECTION: include both installers created above
			this.Installers.AddRange(new System.Configuration.Install.Installer[] { this.ServiceProcessInstaller1, this.ServiceInstaller1 });
		}

		private void ServiceInstaller1_AfterInstall(System.Object sender, InstallEventArgs e)
		{
			RegistryKey oReg = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\" + ServiceInstaller1.ServiceName, true);
			if (oReg is object)
			{
				if (oReg.GetValue("Type") != null)
				{
					oReg.SetValue("Type", Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(oReg.GetValue("Type")) | 272); // &H110
					// Value 272 is derived from the types of Windows processes
					// &H10 = WIN32_OWN_PROCESS, The service uses its own process.
					// &H100 = INTERACTIVE_PROCESS, The service can interact with the desktop.
				}
			}
		}
	}
}
