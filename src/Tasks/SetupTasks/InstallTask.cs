/*
 * Downloads what the launcher needs from the mirror into bin: the runtime zip for this OS,
 * extracted into runtime/<dir>, and launcher.jar. Each piece is skipped if its folder or file
 * already exists. Any exception during the downloads becomes a failed result carrying its message.
 */
using CrystalLauncherInstaller.NX.Misc;
using Ionic.Zip;
using System;
using System.IO;
using System.Net;

namespace CrystalLauncherInstaller.NX.Tasks.SetupTasks {
	class InstallTask : LauncherTask {
		public override ActionResult Start() {
			string installLoc = Env.GetInstallLocation();
			// This is outside the try: if RuntimeModelTask has not run, RunInfo is null and this
			// line throws out of Start instead of returning a failure.
			string runtime = Globals.RunInfo.CurrentRuntime().Dir;
			string runtimeDir = Path.Combine(installLoc, "runtime", runtime);
			string jar = Path.Combine(installLoc, "launcher.jar");
			try {
				using (WebClient client = new WebClient()) {
					if (!Directory.Exists(runtimeDir)) {
						// The zip is read whole into memory; for example, jre-x64 fetches
						// <mirror>jre-x64.zip.
						using (ZipFile zip = ZipFile.Read(new MemoryStream(client.DownloadData(Config.GetMirror() + runtime + ".zip")))) {
							zip.ExtractAll(runtimeDir);
						}
					}
					if (!File.Exists(jar)) {
						client.DownloadFile(Config.GetMirror() + "launcher.jar", jar);
					}
				}
				return new ActionResult(true);
			} catch (Exception ex) {
				return new ActionResult(false, ex.Message);
			}
		}
	}
}
