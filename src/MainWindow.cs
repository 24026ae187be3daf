/*
 * Runs InstallTask from a window and records in Success whether it finished OK, for the caller to
 * read after the window closes. In setup mode the user starts it with the button under a label
 * showing the install folder; otherwise it starts as soon as the window is shown.
 */
using CrystalLauncherInstaller.NX.Misc;
using CrystalLauncherInstaller.NX.Tasks;
using CrystalLauncherInstaller.NX.Tasks.SetupTasks;
using CUFramework.Dialogs;
using System.Windows.Forms;

namespace CrystalLauncherInstaller.NX {
	class MainWindow : Form {
		public bool Success;

		public MainWindow(bool setupMode) {
			Text = "Crystal Launcher";
			Button install = new Button { Text = Properties.Resources.Install, Dock = DockStyle.Bottom };
			install.Click += (sender, e) => Install();
			Controls.Add(new Label { Text = Env.GetInstallLocation(), Dock = DockStyle.Fill });
			Controls.Add(install);
			if (!setupMode) {
				Shown += (sender, e) => Install();
			}
		}

		/// <summary>
		/// Runs the install on the UI thread, so the window does not respond until Start returns.
		/// On failure the window stays open behind an error box, and the button can start the
		/// install again.
		/// </summary>
		private void Install() {
			ActionResult result = new InstallTask().Start();
			if (result.IsOK) {
				Success = true;
				Close();
			} else {
				CUMessageBox.Show(this, result.Message, "Crystal Launcher", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
