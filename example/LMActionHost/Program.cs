using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;

namespace LMActionHost
{
	/// <summary>
	/// Plays the Windows installer host's part for LM_Action.dll: creates its installer, gives it
	/// an InstallContext from this command line (/name=... /vdir=... /targetdir=...) and runs the
	/// install and commit steps in the host's order. Mono's Installer base does not raise the
	/// On... steps from Install and Commit, so they are called here.
	/// Usage: LMActionHost.exe [path of LM_Action.dll] /name=... /vdir=... /targetdir=...
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string dll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LM_Action.dll");
			if (args.Length > 0 && !args[0].StartsWith("/"))
			{
				dll = args[0];
			}
			Installer installer = null;
			foreach (Type type in Assembly.LoadFrom(dll).GetTypes())
			{
				if (typeof(Installer).IsAssignableFrom(type) && type.IsDefined(typeof(RunInstallerAttribute), false))
				{
					installer = (Installer)Activator.CreateInstance(type);
				}
			}
			// Mono's InstallContext keeps each argument whole as a key, so the pairs are parsed here
			// the way the Windows host parses them.
			installer.Context = new InstallContext();
			foreach (string arg in args)
			{
				int equals = arg.IndexOf('=');
				if (arg.StartsWith("/") && equals > 1)
				{
					installer.Context.Parameters[arg.Substring(1, equals - 1)] = arg.Substring(equals + 1);
				}
			}
			IDictionary state = new Hashtable();
			Step(installer, "OnBeforeInstall", state);
			installer.Install(state);
			Step(installer, "OnAfterInstall", state);
			Step(installer, "OnCommitting", state);
			installer.Commit(state);
			Step(installer, "OnCommitted", state);
			Console.WriteLine("Installed and committed: " + installer.GetType().FullName);
			return 0;
		}

		private static void Step(Installer installer, string name, IDictionary state)
		{
			typeof(Installer).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(installer, new object[] { state });
		}
	}
}
