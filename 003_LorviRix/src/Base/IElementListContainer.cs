namespace LorviRix.Base
{
    /// <summary>
    /// Provides an indication of whether an object is a key to an element in a list, array, etc.
    /// </summary>
    public interface IElementListContainer
    {
        /// <summary>
        /// Provides an indication of whether an object is a key to an element in the array, list, etc.
        /// </summary>
        /// <param name="key">The quarry to search for in the Array/List etc.</param>
        /// <returns>Returns True if the value/object exist within the collection else false.</returns>
        bool Contains(object key);
    }
}
