/*
 * Appends timestamped lines to installer.log in the setup config folder, reopening the file on
 * each call, so that folder must already exist.
 */
using CrystalLauncherInstaller.NX.Misc;
using System;
using System.IO;

namespace CrystalLauncherInstaller.NX.Logger {
	class LogWritter {
		public static LogWritter Instance = new LogWritter();

		public void WriteLine(string line) {
			File.AppendAllText(Path.Combine(Env.GetSetupConfigDir(), "installer.log"), DateTime.Now + " " + line + Environment.NewLine);
		}
	}
}
