/*
 * Runs registered operations in order over a collection, passing each operation's output to the
 * next. Register returns the pipeline so calls can be chained. Execute starts from the constructor
 * input, or from an empty list when there is none, and stores every result in _current. A second
 * Execute call therefore runs all operations again on the previous output.
 */
using System.Collections;
using System.Collections.Generic;
using LorviRix.Pipeline.Interfaces;

namespace LorviRix.Pipeline
{
    public class Pipeline<T>
    {
        private readonly List<IOperation<T>> _operations = new List<IOperation<T>>();
        private IEnumerable<T> _current;

        public Pipeline() {}

        public Pipeline(IEnumerable<T> input)
        {
            _current = input;
        }

        public Pipeline(T input) : this(new List<T> { input }) { }

        public Pipeline<T> Register(IOperation<T> operation)
        {
            _operations.Add(operation);
            return this;
        }

        public IEnumerable<T> Execute()
        {
            if (_current == null)
            {
                _current = new List<T>();
            }

            foreach (var operation in _operations)
            {
                _current = operation.Execute(_current);
            }

            return _current;
        }

    }
}
