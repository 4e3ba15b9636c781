using System;
using Microsoft.VisualBasic;

namespace KOSManager
{
	public class ProcessClass
	{
		public ProcessClass(string File)
		{
			this.File = File;
		}
		string File;

		private const int NORMAL_PRIORITY_CLASS = 0x20;
		private const int LOGON32_LOGON_INTERACTIVE = 2;

		public void Execute()
		{
			try
			{
				PROCESS_INFORMATION PINFO = new PROCESS_INFORMATION();
				STARTUPINFO SINFO = new STARTUPINFO();
				SINFO.cb = System.Runtime.InteropServices.Marshal.SizeOf(SINFO);
				SINFO.lpDesktop = "winsta0\\\\default";
				System.IntPtr hToken = new System.IntPtr(0);
				string userName = "auser";
				string domain = "mydomain";
				string passWord = "PASSWORD_PLACEHOLDER";
				if (LogonUser(ref userName, ref domain, ref passWord, LOGON32_LOGON_INTERACTIVE, 0, ref hToken))
				{
					string commandLine = null;
					string currentDirectory = null;
					bool ret = CreateProcessAsUser(hToken, ref File, ref commandLine, System.IntPtr.Zero, System.IntPtr.Zero, 
						false, 0, System.IntPtr.Zero, ref currentDirectory, ref SINFO, ref PINFO);
				}
			}
			catch (Exception ex)
			{
			}
		}


		//This structure is used by CreateProcessAsUser.
		public struct PROCESS_INFORMATION
		{
			public System.Runtime.InteropServices.HandleRef hProcess;
			public System.Runtime.InteropServices.HandleRef hThread;
			public uint dwProcessId;
			public uint dwThreadId;
		}

		//This structure is used by CreateProcessAsUser.
		public struct SECURITY_ATTRIBUTES
		{
			public uint nLength;
			public System.IntPtr lpSecurityDescriptor;
			public bool bInheritHandle;
		}

		//This structure is used by CreateProcessAsUser.
		public struct STARTUPINFO
		{
			public int cb;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
			public string lpReserved;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
			public string lpDesktop;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
			public string lpTitle;
			public uint dwX;
			public uint dwY;
			public uint dwXSize;
			public uint dwYSize;
			public uint dwXCountChars;
			public uint dwYCountChars;
			public uint dwFillAttribute;
			public uint dwFlags;
			public short wShowWindow;
			public short cbReserved2;
			public System.IntPtr lpReserved2;
			public System.Runtime.InteropServices.HandleRef hStdInput;
			public System.Runtime.InteropServices.HandleRef hStdOutput;
			public System.Runtime.InteropServices.HandleRef hStdError;
		}


		[System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
		private static extern bool CreateProcessAsUser(System.IntPtr hToken, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpApplicationName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpCommandLine, System.IntPtr lpProcessAttributes, System.IntPtr lpThreadAttributes, bool bInheritHandles, uint dwCreationFlags, System.IntPtr lpEnvironment, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpCurrentDirectory, ref STARTUPINFO lpStartupInfo, ref PROCESS_INFORMATION lpProcessInformation);


		[System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
		private static extern bool LogonUser([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpszUsername, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpszDomain, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpszPassword, int dwLogonType, int dwLogonProvider, ref System.IntPtr phToken);

	}
}
