using Microsoft.VisualBasic;

namespace KOSManager
{
	sealed class modCommon
	{
		public static void StopProcesses()
		{
			System.Diagnostics.Process[] localGetProcesses = System.Diagnostics.Process.GetProcesses();
			foreach (System.Diagnostics.Process een in localGetProcesses)
			{
				if (een.ProcessName == "KOSMain" | een.ProcessName == "KOSkh")
				{
					een.Kill();
				}
			}
		}
	}
}
