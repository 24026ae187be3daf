/*
 * Creates the bin install folder along with any missing parents. An existing folder is fine, and a
 * failure returns a message naming the folder and the exception.
 */
using CrystalLauncherInstaller.NX.Misc;
using System;
using System.IO;

namespace CrystalLauncherInstaller.NX.Tasks.PreSetupTasks {
	class SetupEnvTask : LauncherTask {
		public override ActionResult Start() {
			string dir = Env.GetInstallLocation();
			try {
				Directory.CreateDirectory(dir);
				return new ActionResult(true);
			} catch (Exception ex) {
				return new ActionResult(false, "Unable to create folder " + dir + "\n" + ex.Message);
			}
		}
	}
}
