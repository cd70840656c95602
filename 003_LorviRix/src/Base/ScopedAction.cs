/*
 * Runs an enter step on construction and an exit step on the first Dispose, for use in using
 * blocks. The generic form passes the enter result, or a given value, to the exit step and exposes
 * it as Value.
 */
using System;
using LorviRix.Base.Interfaces;

namespace LorviRix.Base
{
    public sealed class ScopedAction : IDisposable
    {
        public ScopedAction(Action enter
            , Action exit
        )
        {
            // exit is stored before enter runs; if enter throws, the constructor fails and exit
            // never runs.
            _exitAction = exit;
            enter?.Invoke();
            _disposed = false;
        }

        public void Dispose()
        {
            // Only the first Dispose runs exit; later calls do nothing.
            if (!_disposed)
            {
                _exitAction?.Invoke();
            }
            _disposed = true;
        }

        public static ScopedAction<T> Create<T>(
            Func<T> enter,
            Action<T> exit
        )
        {   
            return new ScopedAction<T>(enter, exit);
        }

        public static ScopedAction<T> Create<T>(
            T exitArg,
            Action<T> exit
        )
        {
            // Wraps an existing value: nothing runs at creation, and exit receives exitArg.
            return new ScopedAction<T>(exitArg, exit);
        }

        private readonly Action _exitAction;
        private bool _disposed;
    }

    public sealed class ScopedAction<T> : IDisposableValue<T>
    {
        public T Value => _enterResult;

        public ScopedAction(
            Func<T> enter,
            Action<T> exit
        )
            : this(enter.Invoke(), exit)
        {
        }

        public ScopedAction(
            T exitArg,
            Action<T> exit
        )
        {
            _exitAction = exit;
            _enterResult = exitArg;
            _disposed = false;
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                _exitAction?.Invoke(_enterResult);
                // After exit runs the value is cleared, so Value returns default(T) once disposed.
                _enterResult = default(T);
            }
            _disposed = true;
        }

        private readonly Action<T> _exitAction;
        private T _enterResult;
        private bool _disposed;
    }
}
