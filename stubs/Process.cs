// Stand-in for System.Diagnostics.Process.Start(string), whose shell-open path is broken under
// Mono: it hands the address or file to xdg-open, through the real Process class.
namespace System.Diagnostics
{
	internal class Process
	{
		public static void Start(string fileName)
		{
			Type real = typeof(Uri).Assembly.GetType("System.Diagnostics.Process");
			real.GetMethod("Start", new Type[] { typeof(string), typeof(string) })
				.Invoke(null, new object[] { "xdg-open", "\"" + fileName + "\"" });
		}
	}
}
