/*
 * GenericEnum specialization whose values are keyed by string.
 */
namespace OBDALIA.Utils
{
	public abstract class StringEnum : GenericEnum<string>
	{
		public StringEnum(string key, string name) : base(key, name)
		{
		}
	}
}
