/*
 * Exposes logging entry points as delegates that the static constructor binds once to Unity's
 * Debug methods.
 */
using System;
using UnityEngine;

namespace OBDALIA.Utils
{
	public static class Logger
	{
		#region Wrapper classes to support headless build

		public delegate void StringLogDelegate(string message);
		public delegate void ExceptionLogDelegate(Exception exception);
		#endregion

		#region Logging Function Pointers

		static Logger()
		{
			if (_emptyLogDelegate == null)
				_emptyLogDelegate = m => {};

			// Plain Log calls do nothing outside debug builds, because Log stays on the empty
			// delegate unless Debug.isDebugBuild is true; warnings, errors and exceptions always
			// go to Unity.
			Log = _emptyLogDelegate;
			if (Debug.isDebugBuild)
				Log = Debug.Log;
			LogWarning = Debug.LogWarning;
			LogError = Debug.LogError;
			LogException = Debug.LogException;
		}

		static StringLogDelegate _emptyLogDelegate;

		public static StringLogDelegate Log { get; private set; }

		public static StringLogDelegate LogWarning { get; private set; }

		public static StringLogDelegate LogError { get; private set; }

		public static ExceptionLogDelegate LogException { get; private set; }
		#endregion
	}
}
