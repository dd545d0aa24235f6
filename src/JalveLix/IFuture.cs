using System;

namespace JalveLix
{
    /// <summary>
    /// The result of a request that completes later, with a value or an error. A handler added
    /// after completion runs at once.
    /// </summary>
    public interface IFuture<T>
    {
        T Value { get; }

        Exception Error { get; }

        IFuture<T> OnSuccess(Action<IFuture<T>> callback);

        IFuture<T> OnError(Action<IFuture<T>> callback);
    }
}
