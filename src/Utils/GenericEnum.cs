/*
 * Base for class-based enumerations whose values are public static fields of the subclass, each
 * with a key and a name. A nested holder collects those fields by reflection when a type is first
 * queried, and it backs FindByKey and GetEnumValues. Display text comes from Localization.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace OBDALIA.Utils
{
	public abstract class GenericEnum<K>
	{
		public K Key { get; private set; }

		public string Name { get; private set; }

		protected string _localizationKey;

		public string Value { get { return Localization.GetString(_localizationKey); } }

		public GenericEnum(K key, string name)
		{
			Key = key;

            Name = name;

			// Translation key is "tr:", the lowercased type name, a dot and the key, e.g. key 3 on a
			// type named Rarity gives "tr:rarity.3".
			_localizationKey = "tr:" + GetType().Name.ToLower() + "." + key.ToString();
        }

		public override string ToString()
		{
			return Value;
		}
		
		public static T FindByKey<T>(K key) where T : GenericEnum<K>
		{
			Dictionary<K, T> map = GenericEnumValues<T>.EnumMap;

			T e = null;

			// If the key is missing, e stays null, so FindByKey returns null rather than throwing.
			map.TryGetValue(key, out e);

			return e;
		}

		protected static T[] GetEnumValues<T>() where T : GenericEnum<K>
		{
			return GenericEnumValues<T>.EnumList;
		}

		protected class GenericEnumValues<T> where T : GenericEnum<K>
		{
			public static Dictionary<K, T> EnumMap { get; protected set; }

			public static T[] EnumList { get; protected set; }

			static GenericEnumValues()
			{
				EnumMap = new Dictionary<K, T>();

				List<T> enumValues = new List<T>();

				foreach(FieldInfo fieldInfo in typeof(T).GetFields(BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.Static))
				{
					object val = fieldInfo.GetValue(null);

					if(val is T)
					{
						enumValues.Add ((T)val);

						// Duplicate keys make Add throw, which fails the static constructor and
						// every later lookup on that type.
						EnumMap.Add(((T)val).Key, (T)val);
					}
				}

				EnumList = enumValues.ToArray();
			}
		}
	}
}
