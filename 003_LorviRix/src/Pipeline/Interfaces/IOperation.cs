/*
 * Pipeline step that maps a sequence of T to another sequence of T.
 */
using System.Collections.Generic;

namespace LorviRix.Pipeline.Interfaces
{
    public interface IOperation<T>
    {
        IEnumerable<T> Execute(IEnumerable<T> input);
    }
}
