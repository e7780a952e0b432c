/*
 * Pollable operation state: Done flags completion, and the generic form carries a Value.
 */
namespace OBDALIA.Utils
{
    public interface IAsyncOp
    {
        bool Done { get; }
    }

    public interface IAsyncOp<T> : IAsyncOp
    {
        T Value { get; }
    }
}
