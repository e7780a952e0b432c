/*
 * An async operation that reports itself finished from creation onward.
 */
namespace OBDALIA.Utils
{
	public class NullOp : IAsyncOp
	{
		public NullOp() { }

		public bool Done { get { return true; } }
	}
}
