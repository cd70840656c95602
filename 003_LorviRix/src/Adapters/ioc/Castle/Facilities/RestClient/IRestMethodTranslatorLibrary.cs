using System.Reflection;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    /// <summary>
    /// Looks up the translator for a given interface method.
    /// </summary>
    interface IRestMethodTranslatorLibrary
    {
        IRestMethodTranslator GetTranslator(MethodInfo method);
    }
}
