using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zenretia.Dashboarder.Properties;
using Microsoft.Win32;

namespace Zenretia.Dashboarder
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			string p = Process.GetCurrentProcess().ProcessName;
			Process[] processes = Process.GetProcessesByName(p);
			// Mono names other processes after the runtime, so there a copy of this program is
			// found by its command line instead.
			if (Type.GetType("Mono.Runtime") != null && Directory.Exists("/proc"))
				processes = Process.GetProcesses().Where(x => RunsProgram(x, p)).ToArray();
			// A count of one means no other process shares this name, so this copy owns the user
			// interface.
			if (processes.Length == 1)
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Zenretia\Zenretia Display2");
				// An empty "run" value marks a normal start with no file handed over.
				rk.SetValue("run", "");

				// Upgrade the settings file if necessary
				try
				{
					// SettingsUpdated reads true only in a fresh settings store, so the previous
					// version's values are pulled forward once and the flag is cleared.
					if (Settings.Default.SettingsUpdated)
					{
						// Settings upgrade required, so upgrade settings and then save
						Settings.Default.Upgrade();
						Settings.Default.SettingsUpdated = false;
						Settings.Default.Save();
					}
				}
				catch (Exception ex)
				{
					// The path of the damaged config file may sit on the exception itself or on
					// its inner exception.
					string s = "";
					if (ex is ConfigurationErrorsException)
					{
						s = (ex as ConfigurationErrorsException).Filename;
						if (string.IsNullOrEmpty(s) && (ex.InnerException != null) && (ex.InnerException is ConfigurationErrorsException))
							s = (ex.InnerException as ConfigurationErrorsException).Filename;
					}
					else if ((ex.InnerException != null) && (ex.InnerException is ConfigurationErrorsException))
						s = (ex.InnerException as ConfigurationErrorsException).Filename;

					if (!string.IsNullOrEmpty(s) && File.Exists(s))
					{
						// Deleting the unreadable file lets Reload fall back to defaults before
						// upgrading from any earlier version.
						File.Delete(s);
						Settings.Default.Reload();
						Settings.Default.Upgrade();
						Settings.Default.SettingsUpdated = false;
						Settings.Default.Save();
					}
					else
					{
						MessageBox.Show(Application.ProductName + " has detected that your user " +
							"settings file has become corrupted or is missing. This may be due to a crash or improper exiting of the program. " +
							Application.ProductName +
							" cannot determine the name or location of " +
							"the file. \n\nPlease contact support.");
						MessageBox.Show(Application.ProductName + " exiting.");
						// Kill ends the process at once, so the main form never starts on unusable
						// settings.
						System.Diagnostics.Process.GetCurrentProcess().Kill();
					}
				}
				Application.Run(new frmMain());
			}
			else
			{
				// A second copy only leaves its first argument, if it names an existing file, and
				// its argument count in the registry, then exits without showing a window.
				RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Zenretia\Zenretia Display2");
				string[] args = System.Environment.GetCommandLineArgs();
				if ((args.Length > 1) && File.Exists(args[1]))
				{
					key.SetValue("run", args[1]);
				}
				key.SetValue("run2", args.Length);
			}

		}

		/// <summary>
		/// True when the process's command line (Linux /proc) runs this program: the runtime's
		/// first argument that is not an option names its executable.
		/// </summary>
		static bool RunsProgram(Process process, string name)
		{
			try
			{
				string[] args = File.ReadAllText(string.Format("/proc/{0}/cmdline", process.Id)).Split('\0');
				string program = args.Skip(1).FirstOrDefault(a => !a.StartsWith("-"));
				return program != null && Path.GetFileNameWithoutExtension(program) == name;
			}
			catch (Exception)
			{
				return false;
			}
		}

	}
}
