namespace OBDALIA.Data
{
	/// <summary>
	/// A data record that DataCache holds and finds by its string id.
	/// </summary>
	public interface IDataObject : IIdReferenceable
	{
	}
}
