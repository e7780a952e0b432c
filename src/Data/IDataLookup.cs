/*
 * Read-only lookup of data objects by id: count, membership, copies and find.
 */
using System.Collections.Generic;

namespace OBDALIA.Data
{
	public interface IDataLookup<T> where T : class, IDataObject
	{
		int Count { get; }

		bool Contains(string id);

		bool Contains(T obj);

		T[] ToArray();

		List<T> ToList();

		Dictionary<string, T> ToMap();

		T Find(string id);
	}
}
