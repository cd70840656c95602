namespace LorviRix.Adapters.ioc.Castle.Facilities.ResultTranslation
{
    public interface IResultTranslator
    {
        object Translate(object result);
    }

    /// <summary>
    /// Covariant in T; the typed Translate hides the object-returning one.
    /// </summary>
    public interface IResultTranslator<out T> : IResultTranslator
    {
        new T Translate(object result);
    }
}
