using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace OBDALIA.Utils
{
	/// <summary>
	/// Localization class is a domain layer intended for runtime language change
	/// </summary>
	public sealed class Localization
	{
		private static Dictionary<string, object> _stringTree;

		private Localization() { }

		#region Public Properties

		/// <summary>
		/// Current locale string id e.g. en
		/// </summary>
		public static string CurrentLocale { get; private set; }

		/// <summary>
		/// Data is set only once from the code to setup localization string tree
		/// </summary>
		public static Dictionary<string, object> Data
		{ 
			set { 
				if (value != null)
				{
					// Expects a single-entry map whose key is the locale and whose value is the
					// root string tree. Other entries are ignored. A null value keeps the previous
					// tree, and an empty map throws.
					CurrentLocale = value.Keys.ElementAt(0);
					_stringTree = (Dictionary<string, object>)value.Values.ElementAt(0);
				}
			} 
		}
#endregion


		#region Public Methods

		/// <summary>
		/// Returns a string matching a LS key with replaced tokens
		/// </summary>
		/// <param name="key">ls key</param>
		/// <returns>string matching a key</returns>
		public static string GetString(string key)
		{
			return GetString(key, null);
		}

		
		public static string GetString(string key, Dictionary<string, string> tokenValues)
		{
			object obj = FindNodeByKey(key);

			if (obj is string)
			{
				return ReplaceTokens((string)obj, tokenValues);
			}
			// A null key also lands here.
			return "Unable to find key: " + key;
		}
		
		public static string[] GetStrings(string key)
		{
			return GetStrings(key, null);
		}
		
		public static string[] GetStrings(string key, Dictionary<string, string> tokenValues)
		{
			object obj = FindNodeByKey(key);

			if (obj is string[])
			{
				return ((string[])obj).Select(x => ReplaceTokens(x, tokenValues)).ToArray();
			}
			return new string[] { };
		}

		private static object FindNodeByKey(string key)
		{
			if (key == null)
				return null;

			// Only "tr:" keys are looked up. For example, "tr:menu.title" becomes the path
			// ["menu", "title"]. Any other key is returned as the text itself.
			if (key.StartsWith("tr:"))
			{
				key = key.Remove(0, 3);
                List<string> path = key.Split('.').ToList();
				return LookupNode(path, _stringTree);
			}
			return key;
		}

		private static string ReplaceTokens(string value, Dictionary<string, string> tokenValues)
		{
			if (tokenValues != null)
			{
				foreach (var token in tokenValues)
				{
					// Matching is case-insensitive, so a token named "Name" also replaces
					// "%{name}".
					string tokenKey = "%{" + token.Key+ "}";
					Regex reg = new Regex(tokenKey, RegexOptions.IgnoreCase);
					value = reg.Replace(value, token.Value);
				}
			}
			return value;
		}

		/// <summary>
		/// Consumes the path front to back. An empty path returns the current node: a string, a
		/// string array or a subtree. A missing key returns null.
		/// </summary>
		private static object LookupNode(List<string> path, object currentNode)
		{
			if (path.Count == 0)
				return currentNode;

			if (currentNode is Dictionary<string, object>)
			{
				string key = path[0];
				var children = (Dictionary<string, object>)currentNode;
				if (children.ContainsKey(key))
				{
					return LookupNode(path.GetRange(1, path.Count - 1), children[key]);
				}
			}

			return null;
		}
		
		#endregion
	}
}
