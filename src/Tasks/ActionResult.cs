/*
 * Outcome of a task: IsOK, plus a message that stays null unless the caller supplies one.
 */
namespace CrystalLauncherInstaller.NX.Tasks {
	class ActionResult {
		public bool IsOK;
		public string Message;

		public ActionResult(bool isOK, string message = null) {
			IsOK = isOK;
			Message = message;
		}
	}
}
