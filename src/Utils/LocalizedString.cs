/*
 * Wraps a localization key and resolves it through Localization, caching the result until
 * Localization.CurrentLocale changes; the implicit string conversion lets instances stand where a
 * string is expected.
 */
using System;

namespace OBDALIA.Utils
{
	public sealed class LocalizedString
	{
		private string _locale;
		private string _value;

		public LocalizedString(string key)
		{
			Key = key;
		}

		public string Key { get; private set; }

		public override string ToString()
		{
			if (_locale == null || !Localization.CurrentLocale.Equals(_locale))
			{
				// first call, or the locale changed: look the key up
				_locale = Localization.CurrentLocale;
				_value = Localization.GetString(Key);
			}
			return (_value == null) ? string.Empty : _value;
		}

		public string ToString(System.Collections.Generic.Dictionary<string, string> tokenValues)
		{
			// Tokenized lookups skip the cache and resolve the key on every call.
			return Localization.GetString(Key, tokenValues);
		}
		
		public int CompareTo(LocalizedString strB)
		{
			return this.ToString().CompareTo(strB.ToString());
		}
		
		public static implicit operator string(LocalizedString s)
		{
			return (s != null) ? s.ToString() : string.Empty;
		}
	}
}
