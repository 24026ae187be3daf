/*
 * Runs the second startup stage: applies the theme and localization resources, configures
 * WinForms, then runs the environment and runtime preparation tasks in list order. If a task
 * fails, it shows an error box and exits the process. Otherwise it picks the UI language and shows
 * the main window. In setup mode the language comes from a chooser and is saved to a flag file;
 * otherwise it is read back from that file. Launcher.Run is called only when the main window
 * reports success.
 */
using CrystalLauncherInstaller.NX.Logger;
using CrystalLauncherInstaller.NX.Misc;
using CrystalLauncherInstaller.NX.Tasks;
using CrystalLauncherInstaller.NX.Tasks.PreSetupTasks;
using CUFramework.Dialogs;
using CUFramework.Localization;
using CUFramework.Shared;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace CrystalLauncherInstaller.NX {
	class Bootstrap {
		public static void SecondStage() {
			LoadTheme();
			LocManager.CurrentResMan = Properties.Resources.ResourceManager;
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			RunTasks();
		}

		private static void RunTasks() {
			List<LauncherTask> tasks = new List<LauncherTask>();
			tasks.Add(new SetupEnvTask());
			tasks.Add(new RuntimeModelTask());
			// The loop stops at the first task whose result is not OK, so later tasks never run
			// after a failure.
			foreach (LauncherTask task in tasks) {
				ActionResult result = task.Start();
				if (result.IsOK) {
					continue;
				}
				CUMessageBox.Show(null, result.Message, "Crystal Launcher", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// The process exits with code 0 even on this failure path, once the message box is
				// closed.
				Environment.Exit(0);
				return;
			}
			LaunchUI(Env.ShouldShowSetup());
		}

		private static void LaunchUI(bool setupMode) {
			string LANG_FLAG_FILE = Path.Combine(Env.GetSetupConfigDir(), "language.flag");
			string languageCode = "en";
			if (setupMode) {
				LanguageChooser languageChooser = new LanguageChooser();
				Application.Run(languageChooser);
				languageCode = languageChooser.SelectedLang;
				// The choice is saved so that later non-setup runs reuse it without asking again.
				File.WriteAllText(LANG_FLAG_FILE, languageChooser.SelectedLang);
			} else {
				LocManager.CurrentLocale = LocManager.Locale.INT;
				try {
					if (File.Exists(LANG_FLAG_FILE)) {
						languageCode = File.ReadAllText(LANG_FLAG_FILE);
						// The file text is not trimmed, so only an exact "pl" is kept; "pl\n" or
						// anything else becomes "en".
						if (languageCode != "pl") {
							languageCode = "en";
						}
					}
				} catch (Exception) {
					// Errors while reading the flag fall back to English instead of stopping
					// startup.
					languageCode = "en";
				}
			}
			CultureInfo culture = new CultureInfo(languageCode);
			// Any code other than "pl" maps to the INT locale, while the thread UI culture still
			// uses the code as given.
			if (languageCode == "pl") LocManager.CurrentLocale = LocManager.Locale.POL;
			else LocManager.CurrentLocale = LocManager.Locale.INT;
			Thread.CurrentThread.CurrentUICulture = culture;
			MainWindow main = new MainWindow(setupMode);
			Application.Run(main);
			// The launcher starts only after the main window has closed with Success set.
			if (main.Success) {
				LaunchLauncherTasks();
			}
		}

		private static void LaunchLauncherTasks() {
			Launcher.Run();
		}

		private static void LoadTheme() {
			ThemeConstants.BorderColor = ThemeConstants.BackgroundColor;
		}
	}
}
