/*
 * Gives the download mirror, taken from CRYSTAL_MIRROR when set. File names are appended to it
 * directly, so it must end with a slash.
 */
using System;

namespace CrystalLauncherInstaller.NX.Misc {
	class Config {
		public const string WRAPPER_VERSION = "2.0.0";

		public static string GetMirror() {
			return Environment.GetEnvironmentVariable("CRYSTAL_MIRROR") ?? "https://main.crystal-launcher.pl/releases/";
		}
	}
}
