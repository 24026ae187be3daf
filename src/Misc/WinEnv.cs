/*
 * Windows helpers: exact command-line argument lookup, WMI queries for graphics card names and
 * total memory, and a per-user compatibility-layer registry value that runs an exe as DPI unaware.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Linq;
using System.Management;

namespace CrystalLauncherInstaller.NX.Misc {
	class WinEnv {
		public static bool HasArgument(string arg) {
			// Compares whole arguments, and the list includes the program path at index 0.
			return Environment.GetCommandLineArgs().Contains(arg);
		}

		public static string GetGraphicsCards() {
			return String.Join(", ", Query("Win32_VideoController", "Name"));
		}

		public static ulong GetTotalMemoryInBytes() {
			try {
				// An empty result throws and propagates; only a NotImplementedException from the
				// WMI query switches to the Mono Memory counter.
				return (ulong)Query("Win32_ComputerSystem", "TotalPhysicalMemory")[0];
			} catch (NotImplementedException) {
				return (ulong)new PerformanceCounter("Mono Memory", "Total Physical Memory").RawValue;
			}
		}

		public static void SetScalingForApp(string exe, bool scaleFix) {
			// CreateSubKey opens the Layers key, creating it if needed. The value is named by the
			// exe path, and passing false to DeleteValue makes a missing value no error.
			using (var layers = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers")) {
				if (scaleFix) layers.SetValue(exe, "~ DPIUNAWARE");
				else layers.DeleteValue(exe, false);
			}
		}

		/// <summary>
		/// Builds a WQL SELECT and returns the given property of every instance of the WMI class.
		/// </summary>
		private static object[] Query(string wmiClass, string property) {
			return new ManagementObjectSearcher("SELECT " + property + " FROM " + wmiClass).Get().Cast<ManagementObject>().Select(obj => obj[property]).ToArray();
		}
	}
}
