using System;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace KOSManager
{
	public class KOSManagerTests
	{
		const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

		static string Run(string file, string args)
		{
			System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(file, args);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			System.Diagnostics.Process p = System.Diagnostics.Process.Start(info);
			string output = p.StandardOutput.ReadToEnd().Trim();
			p.WaitForExit();
			return output;
		}

		static bool Until(Func<bool> done)
		{
			for (int i = 0; i < 100; i++)
			{
				try
				{
					if (done())
					{
						return true;
					}
				}
				catch (System.IO.IOException)
				{
					// a process that ends while its /proc file is read: look again
				}
				System.Threading.Thread.Sleep(50);
			}
			return false;
		}

		[Fact]
		public void ServiceStartLaunchesKOSProgramsAsAuserAndStopEndsThem()
		{
			Service1 service = new Service1();
			typeof(Service1).GetMethod("OnStart", Hidden).Invoke(service, new object[] { new string[0] });
			System.Collections.Generic.List<string> stats = new System.Collections.Generic.List<string>();
			foreach (string name in new string[] { "KOSMain", "KOSkh" })
			{
				System.Diagnostics.Process[] found = null;
				Assert.True(Until(() => (found = System.Diagnostics.Process.GetProcessesByName(name)).Length == 1), name + " is not running once");
				Assert.Equal("auser", Run("stat", "-c %U /proc/" + found[0].Id));
				stats.Add("/proc/" + found[0].Id + "/stat");
			}
			typeof(Service1).GetMethod("OnStop", Hidden).Invoke(service, null);
			foreach (string stat in stats)
			{
				// An ended process may linger as a zombie (state Z) until it is reaped.
				Assert.True(Until(() => !System.IO.File.Exists(stat) || System.IO.File.ReadAllText(stat).Contains(") Z ")), stat + " still runs");
			}
		}

		[Fact]
		public void ExecuteRunsTheFileAsAuser()
		{
			string script = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			System.IO.File.WriteAllText(script, "#!/bin/sh\nid -un > " + script + ".out\n");
			Run("chmod", "755 " + script);
			new ProcessClass(script).Execute();
			Assert.True(Until(() => System.IO.File.Exists(script + ".out") && System.IO.File.ReadAllText(script + ".out") == "auser\n"));
			System.IO.File.Delete(script);
			System.IO.File.Delete(script + ".out");
		}

		[Fact]
		public void InstallMarksTheServiceInteractive()
		{
			string path = "SYSTEM\\CurrentControlSet\\Services\\KOSManager";
			Registry.LocalMachine.CreateSubKey(path).SetValue("Type", 0x10);
			ProjectInstaller installer = new ProjectInstaller();
			Assert.Equal(2, installer.Installers.Count);
			Assert.Equal(System.ServiceProcess.ServiceAccount.LocalSystem, ((System.ServiceProcess.ServiceProcessInstaller)installer.Installers[0]).Account);
			Assert.Equal("KOSManager", ((System.ServiceProcess.ServiceInstaller)installer.Installers[1]).ServiceName);
			MethodInfo afterInstall = typeof(System.Configuration.Install.Installer).GetMethod("OnAfterInstall", Hidden);
			afterInstall.Invoke(installer.Installers[1], new object[] { new System.Collections.Hashtable() });
			Assert.Equal(0x110, Registry.LocalMachine.OpenSubKey(path).GetValue("Type"));
			Registry.LocalMachine.DeleteSubKeyTree(path);
			afterInstall.Invoke(installer.Installers[1], new object[] { new System.Collections.Hashtable() });
			Assert.Null(Registry.LocalMachine.OpenSubKey(path));
		}
	}
}
