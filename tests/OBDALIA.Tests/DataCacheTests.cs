/*
 * Checks the static record cache for one type: adding, finding by id, the lookup view and
 * clearing.
 */
using System;
using System.Collections.Generic;
using OBDALIA.Data;
using Xunit;

namespace OBDALIA.Tests
{
	public class DataCacheTests
	{
		public class Record : IDataObject
		{
			public string Id { get; set; }
		}

		[Fact]
		public void AddsFindsAndViewsRecords()
		{
			// The cache is static and shared between tests, so each test starts by clearing
			// Record.
			DataCache.Clear<Record>();
			var one = new Record { Id = "a" };
			// The three Add calls cover a single record, a list and an array.
			DataCache.Add(one);
			DataCache.Add(new List<Record> { new Record { Id = "b" } });
			DataCache.Add(new[] { new Record { Id = "c" } });

			Assert.Same(one, DataCache.Find<Record>("a"));
			Assert.Null(DataCache.Find<Record>("z"));

			IDataLookup<Record> view = DataCache.Find<Record>();
			Assert.Equal(3, view.Count);
			Assert.True(view.Contains("b"));
			Assert.True(view.Contains(one));
			Assert.False(view.Contains(new Record { Id = "z" }));
			Assert.Equal(3, view.ToArray().Length);
			Assert.Equal(3, view.ToList().Count);
			Assert.Same(one, view.ToMap()["a"]);
		}

		[Fact]
		public void ClearEmptiesAndAnIdAddedTwiceThrows()
		{
			DataCache.Clear<Record>();
			DataCache.Add(new Record { Id = "a" });
			// Adding a second record with an id already cached throws rather than replacing the
			// first.
			Assert.Throws<ArgumentException>(() => DataCache.Add(new Record { Id = "a" }));

			DataCache.Clear<Record>();
			Assert.Equal(0, DataCache.Find<Record>().Count);
			Assert.Null(DataCache.Find<Record>("a"));
		}
	}
}
