/*
 * Checks lookups in the static localization tree and the handling of plain and unknown keys. It
 * also checks that LocalizedString looks its key up again each time it is turned to text, and that
 * integer and string enums find values by key and take their text from the tree.
 */
using System;
using System.Collections.Generic;
using OBDALIA.Utils;
using Xunit;

namespace OBDALIA.Tests
{
	public class LocalizationTests
	{
		/// <summary>
		/// Shared with GenericEnumTests; menu.items is a string array, so GetStrings has a list to
		/// return.
		/// </summary>
		internal static void SetEnglish()
		{
			Localization.Data = new Dictionary<string, object> {
				{ "en", new Dictionary<string, object> {
					{ "menu", new Dictionary<string, object> { { "greeting", "Hello, %{name}!" }, { "items", new[] { "one %{n}", "two" } } } },
					{ "rarity", new Dictionary<string, object> { { "3", "Rare!" } } } } } };
		}

		[Fact]
		public void DataSetsLocaleAndNestedKeysAreFound()
		{
			SetEnglish();
			// Setting Data made en current, since it is the only locale in the tree.
			Assert.Equal("en", Localization.CurrentLocale);
			Assert.Equal("Hello, Ada!", Localization.GetString("tr:menu.greeting", new Dictionary<string, string> { { "name", "Ada" } }));
			Assert.Equal(new[] { "one 1", "two" }, Localization.GetStrings("tr:menu.items", new Dictionary<string, string> { { "n", "1" } }));
		}

		[Fact]
		public void UnknownAndPlainKeys()
		{
			SetEnglish();
			// An unknown key gives this message rather than an exception, and text without the tr:
			// prefix comes back unchanged.
			Assert.Equal("Unable to find key: tr:menu.nothing", Localization.GetString("tr:menu.nothing"));
			Assert.Equal("plain text", Localization.GetString("plain text"));
			Assert.Empty(Localization.GetStrings("tr:menu.greeting"));
		}

		[Fact]
		public void LocalizedStringLooksUpAgainAfterLocaleChange()
		{
			SetEnglish();
			var greeting = new LocalizedString("tr:menu.greeting");
			// Without parameters the placeholder stays in the text.
			Assert.Equal("Hello, %{name}!", (string)greeting);

			// With only fr in the new tree the locale changes, and the same instance now yields
			// the French text.
			Localization.Data = new Dictionary<string, object> {
				{ "fr", new Dictionary<string, object> { { "menu", new Dictionary<string, object> { { "greeting", "Bonjour" } } } } } };
			Assert.Equal("Bonjour", greeting.ToString());
		}
	}

	public class Rarity : IntegerEnum
	{
		public static readonly Rarity Common = new Rarity(1, "Common");
		public static readonly Rarity Rare = new Rarity(3, "Rare");

		public Rarity(int key, string name) : base(key, name) { }

		public static Rarity[] All { get { return GetEnumValues<Rarity>(); } }
	}

	public class Clash : StringEnum
	{
		public static readonly Clash First = new Clash("same", "First");
		public static readonly Clash Second = new Clash("same", "Second");

		public Clash(string key, string name) : base(key, name) { }
	}

	public class GenericEnumTests
	{
		[Fact]
		public void FindsValuesByKeyAndListsThem()
		{
			Assert.Same(Rarity.Rare, Rarity.FindByKey<Rarity>(3));
			Assert.Null(Rarity.FindByKey<Rarity>(2));
			Assert.Equal(new[] { Rarity.Common, Rarity.Rare }, Rarity.All);
		}

		[Fact]
		public void TwoValuesWithOneKeyThrowOnFirstUse()
		{
			// Both values share the key same, and the clash surfaces on first use as a failed type
			// initializer.
			Assert.Throws<TypeInitializationException>(() => Clash.FindByKey<Clash>("same"));
		}

		[Fact]
		public void ValueComesFromTheLocalizationTree()
		{
			LocalizationTests.SetEnglish();
			Assert.Equal("Rare!", Rarity.Rare.Value);
			Assert.Equal("Rare!", Rarity.Rare.ToString());
			Assert.Equal("Unable to find key: tr:rarity.1", Rarity.Common.Value);
		}
	}
}
