using System;
using System.Reflection;
using Castle.Facilities.TypedFactory;

namespace LorviRix.Adapters.ioc.Castle.Selectors
{
    public class SelectorByName<T> : DefaultTypedFactoryComponentSelector
    {
        private readonly Func<object[], string> _nameExtractor;

        /// <summary>
        /// The default extractor reads the first argument's ToString; a null argument falls through
        /// to the default name.
        /// </summary>
        public SelectorByName() : this((a) => a[0]?.ToString() )
        {            
        }

        public SelectorByName(Func<object[], string> nameExtractor)
        {
            _nameExtractor = nameExtractor;
        }

        /// <summary>
        /// Exposes the base-class flag under a shorter name.
        /// </summary>
        public bool FallbackToDefault
        {
            get { return FallbackToResolveByTypeIfNameNotFound; }
            set { FallbackToResolveByTypeIfNameNotFound = value; }
        }

        protected override string GetComponentName(MethodInfo method, object[] arguments)
        {
            var name = _nameExtractor(arguments);
            // A null name defers to the default method-based name.
            return name ?? base.GetComponentName(method, arguments);
        }

        protected override Type GetComponentType(MethodInfo method, object[] arguments)
        {
            return typeof (T);
        }
    }
}
