/*
 * Fills Globals.RunInfo and always succeeds. It must run before InstallTask or RuntimeEnv read the
 * runtime folder.
 */
using CrystalLauncherInstaller.NX.Misc;

namespace CrystalLauncherInstaller.NX.Tasks.PreSetupTasks {
	class RuntimeModelTask : LauncherTask {
		public override ActionResult Start() {
			Globals.RunInfo = new RuntimeModel();
			return new ActionResult(true);
		}
	}
}
