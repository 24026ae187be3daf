/*
 * Derives the setup config folder under the user's application data, the bin install folder inside
 * it, and whether setup is needed, which is when bin holds no launcher.jar.
 */
using System;
using System.IO;

namespace CrystalLauncherInstaller.NX.Misc {
	class Env {
		public static string GetSetupConfigDir() {
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".crystalLauncher");
		}

		public static string GetInstallLocation() {
			return Path.Combine(GetSetupConfigDir(), "bin");
		}

		public static bool ShouldShowSetup() {
			return !File.Exists(Path.Combine(GetInstallLocation(), "launcher.jar"));
		}

		public static bool ConfigHasKey(string file, string key, string value, bool defaultValue) {
			// Matches "key=value" as a substring anywhere in the file text; a missing or
			// unreadable file gives defaultValue.
			try {
				return File.ReadAllText(file).Contains(key + "=" + value);
			} catch (Exception) {
				return defaultValue;
			}
		}
	}
}
