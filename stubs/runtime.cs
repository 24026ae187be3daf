// Stand-in for the Java runtime with launcher.jar: writes its arguments and environment to runtime.log.
using System;
using System.IO;

class Runtime {
	static void Main(string[] args) {
		string log = String.Join(" ", args) + "\n";
		foreach (string name in new[] { "JAVA_HOME", "_JAVA_OPTIONS", "J2D_D3D", "__COMPAT_LAYER" }) {
			log += name + "=" + Environment.GetEnvironmentVariable(name) + "\n";
		}
		File.WriteAllText("runtime.log", log);
	}
}
