/*
 * Exercises the library's utilities once each, in order, and prints what each returns: the record
 * cache, localization, integer enums, DES, GZip, the encrypted serializer, the threaded cloner and
 * the logger. Each static setup runs before its first use: Localization.Data before the
 * LocalizedString, Crypto.Init before the DES calls, and EncryptedSerializer.Init before
 * serializing.
 */
using System;
using System.Collections.Generic;
using OBDALIA.Data;
using OBDALIA.Serialization;
using OBDALIA.Utils;

namespace OBDALIA.Example
{
	public class Card : IDataObject
	{
		public string Id { get; set; }
		public string Title { get; set; }
	}

	public class Rarity : IntegerEnum
	{
		public static readonly Rarity Common = new Rarity(1, "Common");
		public static readonly Rarity Rare = new Rarity(3, "Rare");

		public Rarity(int key, string name) : base(key, name) { }
	}

	public static class Program
	{
		public static void Main()
		{
			DataCache.Add(new[] { new Card { Id = "c1", Title = "Knight" }, new Card { Id = "c2", Title = "Mage" } });
			Console.WriteLine("DataCache: " + DataCache.Find<Card>("c2").Title + ", count " + DataCache.Find<Card>().Count);

			// The tree goes locale, section, key, and the rarity section is keyed by an enum's
			// integer key written as text.
			Localization.Data = new Dictionary<string, object> {
				{ "en", new Dictionary<string, object> {
					{ "menu", new Dictionary<string, object> { { "greeting", "Hello, %{name}!" } } },
					{ "rarity", new Dictionary<string, object> { { "3", "Rare!" } } } } } };
			var greeting = new LocalizedString("tr:menu.greeting");
			Console.WriteLine("Localization (" + Localization.CurrentLocale + "): " + greeting.ToString(new Dictionary<string, string> { { "name", "Ada" } }));
			// FindByKey returns the value declared with key 3, and its string form is looked up
			// under rarity.3, giving Rare!
			Console.WriteLine("IntegerEnum: " + Rarity.FindByKey<Rarity>(3).Name + " shows " + Rarity.FindByKey<Rarity>(3));

			Crypto.Init("example key");
			Console.WriteLine("Crypto: " + Crypto.DESDecrypt(Crypto.DESEncrypt("secret text")));

			Console.WriteLine("GZip: " + GZip.Decompress(GZip.Compress("compressed text")));

			EncryptedSerializer.Init("example key");
			var serializer = new EncryptedSerializer<JsonSerializationProvider>();
			string base64 = serializer.SerializeToBase64(new Card { Id = "c3", Title = "Rogue" });
			Console.WriteLine("EncryptedSerializer: " + base64 + " -> " + serializer.DeserializeFromBase64<Card>(base64).Title);

			var cloner = new ThreadedCloner<Card, EncryptedSerializer<JsonSerializationProvider>>();
			// Clone works on another thread, so IsCloning is polled until it is false before
			// Cloned is read.
			cloner.Clone(new Card { Id = "c4", Title = "Bard" });
			while (cloner.IsCloning) System.Threading.Thread.Sleep(1);
			Console.WriteLine("ThreadedCloner: " + cloner.Cloned.Title);

			Logger.Log("Logger: done");
		}
	}
}
