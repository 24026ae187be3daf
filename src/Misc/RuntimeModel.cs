/*
 * Names the runtime folder from the OS bitness: jre-x64 on a 64-bit OS, otherwise jre-x86, as a
 * new object on each call.
 */
using System;

namespace CrystalLauncherInstaller.NX.Misc {
	class RuntimeModel {
		public class Runtime {
			public string Dir;
		}

		public Runtime CurrentRuntime() {
			return new Runtime { Dir = Environment.Is64BitOperatingSystem ? "jre-x64" : "jre-x86" };
		}
	}
}
