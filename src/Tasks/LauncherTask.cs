/*
 * Base for setup steps, which report their outcome as an ActionResult returned from Start.
 */
namespace CrystalLauncherInstaller.NX.Tasks {
	abstract class LauncherTask {
		public abstract ActionResult Start();
	}
}
