/*
 * Builds the Java executable path, e.g. runtime/jre-x64/bin/javaw.exe under installLoc when
 * noConsole is true. Globals.RunInfo must be set first.
 */
using System.IO;

namespace CrystalLauncherInstaller.NX.Misc {
	class RuntimeEnv {
		public static string GetRuntimePath(string installLoc, bool noConsole) {
			return Path.Combine(installLoc, "runtime", Globals.RunInfo.CurrentRuntime().Dir, "bin", noConsole ? "javaw.exe" : "java.exe");
		}
	}
}
