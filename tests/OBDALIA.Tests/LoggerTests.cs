/*
 * Redirects Console.Out to a StringWriter, logs, restores the writer in finally even on failure,
 * and checks that the message was written.
 */
using System;
using System.IO;
using OBDALIA.Utils;
using Xunit;

namespace OBDALIA.Tests
{
	public class LoggerTests
	{
		[Fact]
		public void LogReachesTheEngineLog()
		{
			var output = new StringWriter();
			TextWriter original = Console.Out;
			Console.SetOut(output);
			try
			{
				Logger.Log("logged message");
			}
			finally
			{
				Console.SetOut(original);
			}

			Assert.Contains("logged message", output.ToString());
		}
	}
}
