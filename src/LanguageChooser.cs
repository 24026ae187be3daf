/*
 * Shows a window with one button per language. Clicking a button stores its code in SelectedLang
 * and closes the window. Closing the window any other way leaves the default "en".
 */
using System.Windows.Forms;

namespace CrystalLauncherInstaller.NX {
	class LanguageChooser : Form {
		public string SelectedLang = "en";

		public LanguageChooser() {
			Text = "Crystal Launcher";
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
			panel.Controls.Add(LangButton("English", "en"));
			panel.Controls.Add(LangButton("Polski", "pl"));
			Controls.Add(panel);
		}

		private Button LangButton(string text, string lang) {
			Button button = new Button { Text = text };
			button.Click += (sender, e) => {
				SelectedLang = lang;
				Close();
			};
			return button;
		}
	}
}
