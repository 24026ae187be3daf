/*
 * Static state shared across tasks: RuntimeModelTask sets RunInfo, which is read when runtime
 * paths are built, and Main sets Params.
 */
namespace CrystalLauncherInstaller.NX.Misc {
	class Globals {
		public static RuntimeModel RunInfo;
		public static string Params;
	}
}
