// Stand-in for the host engine's UnityEngine.Debug (the engine is not rebuilt here): a debug build
// as in the engine's editor, messages to standard output, warnings, errors and exceptions to
// standard error.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }

		public static void Log(string message)
		{
			Console.Out.WriteLine(message);
		}

		public static void LogWarning(string message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogError(string message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogException(Exception exception)
		{
			Console.Error.WriteLine(exception);
		}
	}
}
