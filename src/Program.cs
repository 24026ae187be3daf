/*
 * Keeps only the arguments that do not start with "/" and joins them with spaces into
 * Globals.Params, e.g. /a x y gives "x y"; with none left, Params stays null. It then hands over
 * to Bootstrap.SecondStage.
 */
using CrystalLauncherInstaller.NX.Misc;
using System;
using System.Linq;

namespace CrystalLauncherInstaller.NX {
	class Program {
		[STAThread]
		static void Main(string[] args) {
			string[] launcherArgs = args.Where(arg => !arg.StartsWith("/")).ToArray();
			if (launcherArgs.Length > 0) {
				Globals.Params = String.Join(" ", launcherArgs);
			}
			Bootstrap.SecondStage();
		}
	}
}
