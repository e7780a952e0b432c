/*
 * GenericEnum specialization whose values are keyed by int.
 */
namespace OBDALIA.Utils
{
	public abstract class IntegerEnum : GenericEnum<int>
	{
		public IntegerEnum(int key, string name) : base(key, name)
		{

		}
	}
}
