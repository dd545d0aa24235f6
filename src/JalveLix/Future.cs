using System;
using System.Collections.Generic;

namespace JalveLix
{
    /// <summary>
    /// Completed once, by Complete or Fail; the matching handlers run then, in the order added.
    /// </summary>
    public class Future<T> : IFuture<T>
    {
        private readonly List<Action<IFuture<T>>> _successCallbacks = new List<Action<IFuture<T>>>();
        private readonly List<Action<IFuture<T>>> _errorCallbacks = new List<Action<IFuture<T>>>();
        private bool _isDone;
        private T _value;
        private Exception _error;

        public T Value
        {
            get { return _value; }
        }

        public Exception Error
        {
            get { return _error; }
        }

        public IFuture<T> OnSuccess(Action<IFuture<T>> callback)
        {
            return AddCallback(_successCallbacks, callback, _error == null);
        }

        public IFuture<T> OnError(Action<IFuture<T>> callback)
        {
            return AddCallback(_errorCallbacks, callback, _error != null);
        }

        public void Complete(T value)
        {
            _value = value;
            Finish(_successCallbacks);
        }

        public void Fail(Exception error)
        {
            _error = error;
            Finish(_errorCallbacks);
        }

        private IFuture<T> AddCallback(List<Action<IFuture<T>>> callbacks, Action<IFuture<T>> callback, bool runsNow)
        {
            if (!_isDone)
            {
                callbacks.Add(callback);
            }
            else if (runsNow)
            {
                callback(this);
            }
            return this;
        }

        private void Finish(List<Action<IFuture<T>>> callbacks)
        {
            _isDone = true;
            foreach (var callback in callbacks)
            {
                callback(this);
            }
        }
    }
}
