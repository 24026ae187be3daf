// Stand-in for the maker's CUFramework UI library: the members the installer calls.
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace CUFramework.Dialogs {
	public class CUMessageBox {
		public static void Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
			MessageBox.Show(owner, text, caption, buttons, icon);
		}
	}
}

namespace CUFramework.Localization {
	public class LocManager {
		public enum Locale { INT, POL }

		public static ResourceManager CurrentResMan;
		public static Locale CurrentLocale;
	}
}

namespace CUFramework.Shared {
	public class ThemeConstants {
		public static Color BackgroundColor;
		public static Color BorderColor;
	}
}
