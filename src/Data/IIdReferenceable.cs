/*
 * Exposes a string Id so that an object can be referenced by it.
 */
namespace OBDALIA.Data
{
	public interface IIdReferenceable
	{
		string Id { get; }
	}
}
