/*
 * Builds the command line and environment for a Java process that runs launcher.jar, then starts
 * it. The Java home is derived from the runtime executable path, and heap sizes are chosen by
 * installed memory. Graphics-card and version system properties are added, along with any extra
 * Globals.Params. The child's environment clears _JAVA_OPTIONS, sets JAVA_HOME unless config.prop
 * opts out of the built-in JVM, turns off J2D_D3D and sets DPI compatibility. With /downloadOnly
 * nothing is launched, and /cmd shows a console window.
 */
using CrystalLauncherInstaller.NX.Logger;
using CrystalLauncherInstaller.NX.Misc;
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Windows.Forms;

namespace CrystalLauncherInstaller.NX {
	class Launcher {
		public static void Run() {
			if (WinEnv.HasArgument("/downloadOnly")) return;
			bool shouldShowCmd = WinEnv.HasArgument("/cmd");
			string installLoc = Env.GetInstallLocation();
			string runtimeDir = RuntimeEnv.GetRuntimePath(installLoc,!shouldShowCmd);
			// This strips the file name and then its folder, so C:\rt\bin\javaw.exe gives C:\rt.
			var javaHome = System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(runtimeDir));
			LogWritter.Instance.WriteLine("Launcher starting at dir '" + installLoc + "', using runtime '" + runtimeDir + "' at java_home '" + javaHome + "'");
			string memory = "-Djava.net.preferIPv4Stack=true -Xmx256M -Xms128M";
			// The threshold is 1500 MiB; machines below it get a 128M maximum heap and a 16M
			// initial heap.
			if (WinEnv.GetTotalMemoryInBytes() < 1500ul * 1024 * 1024) {
				memory = "-Djava.net.preferIPv4Stack=true -Xmx128M -Xms16M";
			}
			string gfx = "";
			try {
				Debug.WriteLine("Query...");
				gfx = WinEnv.GetGraphicsCards();
				Debug.WriteLine("Query done!");
			} catch (Exception) {
				//ignore
			}
			if (String.IsNullOrEmpty(gfx)) {
				gfx = "unknown";
			}
			Debug.WriteLine("Setup args...");
			// Quotes and backslashes are removed so the card name cannot break out of the quoted
			// -D value.
			var InternalParams = "-Dcrystal.wrapper.graphicscard=\"" + gfx.Replace("\"", "").Replace("\\", "") + "\" -Dcrystal.wrapper.version=" + Config.WRAPPER_VERSION + " -Dcrystal.runtimedir=" + Globals.RunInfo.CurrentRuntime().Dir;
			Debug.WriteLine("Setup args [ok]...");
			string args = "-Dfile.encoding=\"UTF-8\" -Dcrystal.windowsEngine=\"true\" " + memory + " " + InternalParams + " -cp \"" + System.IO.Path.Combine(installLoc, "launcher.jar") + "\" ovh.gardevik.crystalwrapper.Main";
			if (Globals.Params != null) {
				args += " " + Globals.Params;
			}
			Process proc = new Process();
			Debug.WriteLine("Setup env...");
			// The variable is blanked so that a _JAVA_OPTIONS value inherited from this process is
			// not picked up by the JVM.
			if (proc.StartInfo.EnvironmentVariables.ContainsKey("_JAVA_OPTIONS")) {
				proc.StartInfo.EnvironmentVariables["_JAVA_OPTIONS"] = "";
			} else {
				proc.StartInfo.EnvironmentVariables.Add("_JAVA_OPTIONS", "");
			}
			bool useBuiltIn = true;
			var configFile = System.IO.Path.Combine(installLoc, "config.prop");
			if (File.Exists(configFile)) {
				try {
					var configKey = "builtinjvm.use=false";
					var configContents = File.ReadAllText(configFile);
					// This is a plain substring match, so the key counts anywhere in the file,
					// even inside a longer line.
					if (configContents.Contains(configKey)) {
						useBuiltIn = false;
						LogWritter.Instance.WriteLine("BuiltIn no!");
					}
				} catch (Exception) {
					//ignore
				}
			}
			if (useBuiltIn) {
				if (proc.StartInfo.EnvironmentVariables.ContainsKey("JAVA_HOME")) {
					proc.StartInfo.EnvironmentVariables["JAVA_HOME"] = javaHome;
				} else {
					proc.StartInfo.EnvironmentVariables.Add("JAVA_HOME", javaHome);
				}
			}
			if (proc.StartInfo.EnvironmentVariables.ContainsKey("J2D_D3D")) {
				proc.StartInfo.EnvironmentVariables["J2D_D3D"] = "false";
			} else {
				proc.StartInfo.EnvironmentVariables.Add("J2D_D3D", "false");
			}
			Debug.WriteLine("Setup env [ok]...");
			var exe = runtimeDir;
			// The quoted copy is used only in the log line; FileName keeps the unquoted exe path.
			runtimeDir = "\"" + runtimeDir + "\"";
			//Scale fix
			var scaleFix = !Env.ConfigHasKey(configFile,"launcher.dontfixdpi","true", false);
			WinEnv.SetScalingForApp(exe, scaleFix);
			if (!proc.StartInfo.EnvironmentVariables.ContainsKey("__COMPAT_LAYER")) {
				// DPIUnaware makes Windows bitmap-scale the child process; an empty value leaves
				// the compatibility layer unset.
				proc.StartInfo.EnvironmentVariables.Add("__COMPAT_LAYER", scaleFix ? "DPIUnaware" : "");
			} else {
				proc.StartInfo.EnvironmentVariables["__COMPAT_LAYER"] = scaleFix ? "DPIUnaware" : "";
			}
			// EnvironmentVariables only take effect on the child when UseShellExecute is false.
			proc.StartInfo.UseShellExecute = false;
			proc.StartInfo.WorkingDirectory = installLoc;
			proc.StartInfo.FileName = exe;
			proc.StartInfo.Arguments = args;
			LogWritter.Instance.WriteLine("Process: " + runtimeDir);
			LogWritter.Instance.WriteLine("Arguments: " + args);
			proc.StartInfo.CreateNoWindow = !shouldShowCmd;
			try {
				// The process is not waited on; Run returns as soon as the runtime has started.
				proc.Start();
			} catch (Exception ex) {
				throw new Exception("Unable to start runtime at"+"\n" + runtimeDir + "\n" + ex.Message+"\n"+ ex.ToString());
			}
		}
	}
}
