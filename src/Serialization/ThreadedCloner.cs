/*
 * Clones a value on a background thread through an ISerializer. Clone(toClone) resets state,
 * stores the input and starts a worker. The worker copies the value and, under the shared lock,
 * publishes the copy or the caught exception and clears IsCloning. Callers poll IsCloning, then
 * read Cloned, which rethrows any exception from the worker.
 */
using System.Threading;
using UnityEngine;

using System;

namespace OBDALIA.Serialization{
	public class ThreadedCloner<TClonable, TSerializer>
	where TClonable : new()
	where TSerializer : class, ISerializer, new()
	{

		Thread _t = null;
		TSerializer _serializer = null;

		public TClonable ToClone { get; private set; }

		public bool IsCloning { get; private set; }

		TClonable _cloned = default(TClonable);

		public TClonable Cloned { get { if(_ex != null) throw _ex; return _cloned; } private set { _cloned = value; } }

		Exception _ex = null;

		readonly object _lock = new object();

		public ThreadedCloner(TSerializer serializer = null)
		{
			_serializer = serializer;
		}

		~ThreadedCloner()
		{
			_serializer = null;

			Clear ();
		}

		public void Clear()
		{
			_ex = null;
			_t = null;

			ToClone = default(TClonable);
			Cloned = default(TClonable);
		}

		public void Clone(TClonable toClone)
		{
			lock (_lock)
			{
				IsCloning = true;

				Clear();

				ToClone = toClone;

				_t = new Thread(Clone);

				_t.Start ();
			}
		}

		private void Clone()
		{
			TClonable cloned = default(TClonable);
			Exception error = null;

			try
			{
				// When the constructor got no serializer, a fresh TSerializer is created for each
				// clone.
				cloned = (_serializer == null ? new TSerializer() : _serializer).Clone(ToClone);
			}
			catch(Exception ex)
			{
				error = ex;
			}

			lock (_lock)
			{
				// A later Clone call has started another thread: this older copy is not its result.
				if (_t != Thread.CurrentThread) return;

				_ex = error;
				Cloned = cloned;
				IsCloning = false;
			}
		}

	}
}
