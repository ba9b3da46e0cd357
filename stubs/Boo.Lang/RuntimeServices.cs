// A stand-in for Boo's runtime (Boo.Lang), not the real one: NuGet does not serve it, and the
// scripts call only op_Addition, to join a number and a string into a slider label.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition(object left, string right) {
			return left + right;
		}
	}
}
