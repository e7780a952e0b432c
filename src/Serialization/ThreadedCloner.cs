using System.Threading;
using UnityEngine;

using System;

namespace OBDALIA.Serialization{
	/// <summary>
	/// Copies one object on a background thread; poll IsCloning, then read Cloned.
	/// </summary>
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
			// Set before the thread starts so a caller polling right after this call never sees a
			// false finished state.
			IsCloning = true;

			Clear();

			ToClone = toClone;

			_t = new Thread(Clone);

			_t.Start ();
		}

		private void Clone()
		{
			_ex = null;

			try
			{
				// Without an injected serializer a fresh one is built for each copy.
				Cloned = (_serializer == null ? new TSerializer() : _serializer).Clone(ToClone);
			}
			catch(Exception ex)
			{
				_ex = ex;
			}

			IsCloning = false;
		}

	}
}
