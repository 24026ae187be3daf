/*
 * Runs the tasks end to end against a folder-based mirror. Start gives each test a fresh temporary
 * config folder through XDG_CONFIG_HOME, which .NET on Unix uses for ApplicationData. It also
 * points CRYSTAL_MIRROR at a file URI under stubs and sets Globals.RunInfo, which InstallTask
 * needs.
 */
using CrystalLauncherInstaller.NX;
using CrystalLauncherInstaller.NX.Misc;
using CrystalLauncherInstaller.NX.Tasks.PreSetupTasks;
using CrystalLauncherInstaller.NX.Tasks.SetupTasks;
using System;
using System.IO;
using System.Threading;
using Xunit;

public class Tests {
	static void Start(string mirror) {
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateDirectory(Path.GetTempPath() + Guid.NewGuid()).FullName);
		// The trailing slash lets file names be appended to the mirror directly.
		Environment.SetEnvironmentVariable("CRYSTAL_MIRROR", new Uri(Path.GetFullPath("../../../../stubs/" + mirror)) + "/");
		new RuntimeModelTask().Start();
	}

	[Fact]
	public void InstallsAndLaunches() {
		Start("mirror");
		new SetupEnvTask().Start();
		Assert.True(new InstallTask().Start().IsOK);
		Assert.False(Env.ShouldShowSetup());
		string bin = Env.GetInstallLocation(), log = Path.Combine(bin, "runtime.log");
		File.WriteAllText(Path.Combine(bin, "config.prop"), "launcher.dontfixdpi=true");
		Launcher.Run();
		// Waits up to 100 × 100 ms for runtime.log to appear, then 500 ms more so its writing can
		// finish.
		for (int i = 0; i < 100 && !File.Exists(log); i++) Thread.Sleep(100);
		Thread.Sleep(500);
		string text = File.ReadAllText(log);
		Assert.Contains("launcher.jar ovh.gardevik.crystalwrapper.Main", text);
		// Assumes a 64-bit OS, since RuntimeModel picks jre-x64 only there.
		Assert.Contains("JAVA_HOME=" + Path.Combine(bin, "runtime", "jre-x64"), text);
		Assert.Contains("__COMPAT_LAYER=\n", text);
	}

	[Fact]
	public void InstallFailsWithoutMirror() {
		Start("missing");
		new SetupEnvTask().Start();
		Assert.False(new InstallTask().Start().IsOK);
	}

	[Fact]
	public void SetupFailsWhereAFileStands() {
		Start("mirror");
		// A file at the config folder path makes creating bin beneath it fail. The failure message
		// names bin, whose path contains this one.
		File.WriteAllText(Env.GetSetupConfigDir(), "");
		var result = new SetupEnvTask().Start();
		Assert.False(result.IsOK);
		Assert.Contains(Env.GetSetupConfigDir(), result.Message);
	}
}
