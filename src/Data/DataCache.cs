/*
 * Keeps one store per object type, keyed by each object's Id. The static methods reach the type's
 * store through GetCacheEntry, which creates it on first use and reuses it afterwards, so objects
 * are only found under the type they were added as.
 */
using System.Collections.Generic;
using System.Linq;

namespace OBDALIA.Data
{
	public static class DataCache
	{
		private class DataCacheEntry<T> : Dictionary<string, T>, IDataLookup<T> where T : class, IDataObject
		{
			/// <summary>
			/// Each closed T has its own static field, so stores for different types never share
			/// entries.
			/// </summary>
			private static DataCacheEntry<T> _instance;
			public static DataCacheEntry<T> Instance
			{
				get
				{
					if (_instance == null)
						_instance = new DataCacheEntry<T>();

					return _instance;
				}
			}

			public DataCacheEntry() : base() { }

			public void Add(T obj)
			{
				// Dictionary.Add throws on a duplicate Id instead of replacing the stored object.
				this.Add(obj.Id, obj);
			}

			public void Add(List<T> objs)
			{
				// If one item throws, the items before it stay added.
				foreach (var o in objs)
                    Add(o);
            }

			public void Add(T[] objs)
			{
				foreach (var o in objs)
                    Add(o);
            }

			public T Find(string id)
			{
				T entry = default(T);
				// A missing id leaves entry null, so Find returns null rather than throwing.
				TryGetValue(id, out entry);

				return entry;
			}

			public bool Contains(string id)
			{
				return ContainsKey(id);
			}

			public bool Contains(T obj)
			{
				return ContainsKey(obj.Id);
			}

			public T[] ToArray()
			{
				return ToList().ToArray();
			}

			public List<T> ToList()
			{
				return new List<T>(Values);
			}

			public Dictionary<string, T> ToMap()
			{
				return new Dictionary<string, T>(this);
			}

			#region IDataLookup implementation
			int IDataLookup<T>.Count { get { return Count; } }
			#endregion
		}

		private static DataCacheEntry<T> GetCacheEntry<T>() where T : class, IDataObject
		{
			return DataCacheEntry<T>.Instance;
		}

		public static void Add<T>(T obj) where T : class, IDataObject
		{
			GetCacheEntry<T>().Add(obj);
		}

		public static void Add<T>(List<T> objs) where T : class, IDataObject
		{
			GetCacheEntry<T>().Add(objs);
		}

        public static void Add<T>(T[] objs) where T : class, IDataObject
        {
            GetCacheEntry<T>().Add(objs);
        }

        public static T Find<T>(string id) where T : class, IDataObject
		{
			return GetCacheEntry<T>().Find(id);
		}

        public static void Clear<T>() where T : class, IDataObject
        {
            GetCacheEntry<T>().Clear();
        }

        public static IDataLookup<T> Find<T>() where T : class, IDataObject
		{
			// Returns the live store, not a copy, so later Add or Clear calls show through it.
			return GetCacheEntry<T>();
		}
		
	}
}
