using System;

namespace KOSManager
{
	public class Service1 : System.ServiceProcess.ServiceBase
	{
		public Service1()
		{
			this.ServiceName = "KOSManager";
		}

		public static void Main()
		{
			System.ServiceProcess.ServiceBase.Run(new Service1());
		}

		protected override void OnStart(string[] args)
		{
			new ProcessClass(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KOSMain.exe")).Execute();
			new ProcessClass(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KOSkh.exe")).Execute();
		}

		protected override void OnStop()
		{
			modCommon.StopProcesses();
		}
	}
}
