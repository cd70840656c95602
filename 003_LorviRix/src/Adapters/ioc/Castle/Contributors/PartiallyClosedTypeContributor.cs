using System;
using System.Linq;
using Castle.Core.Internal;
using Castle.MicroKernel;
using Castle.MicroKernel.ModelBuilder;
using Castle.Core;
using LorviRix.Adapters.ioc.Castle.GenericImplStrategies;
using LorviRix.Adapters.ioc.Castle.HandlerSelectors;

namespace LorviRix.Adapters.ioc.Castle.Contributors
{
    public class PartiallyClosedTypeContributor : IContributeComponentModelConstruction
    {
        private readonly PartiallyClosedTypeSelector _handlerSelector;

        public PartiallyClosedTypeContributor(PartiallyClosedTypeSelector handlerSelector)
        {
            _handlerSelector = handlerSelector;
        }


        /// <summary>
        /// Only services with open generic parameters are checked. The strategy is stored at most
        /// once per model, but every matching service goes to the selector.
        /// </summary>
        public void ProcessModel(IKernel kernel, ComponentModel model)
        {
            var listOfSerices = model.Services.
                Where(s => s.ContainsGenericParameters);
            foreach (var service in listOfSerices)
            {
                if (RequiresPartialTypeStrategy(service, model.Implementation))
                {
                    if (!model.ExtendedProperties.Contains(Constants.GenericImplementationMatchingStrategy))
                    {
                        model.ExtendedProperties.Add(Constants.GenericImplementationMatchingStrategy, PartiallyClosedTypeStrategy.Instance);
                    }
                    _handlerSelector.HandleService(service);
                }
            }
        }

        /// <summary>
        /// A class service or a non-definition implementation never qualifies. Otherwise it
        /// qualifies when the argument counts differ or any position differs. For example, an
        /// implementation Foo&lt;A,B&gt; whose arguments come back as (B,A) needs the partial
        /// strategy.
        /// </summary>
        private bool RequiresPartialTypeStrategy(Type service, Type implementation)
        {
            if (!implementation.IsGenericTypeDefinition || service.IsClass) return false;
            var interfaceParams = (PartiallyClosedGenericArgMatcher.GetPartialType(service, implementation)).GetGenericArguments();
            var implParams = implementation.GetGenericArguments();
            return interfaceParams.Length == implParams.Length
                ? interfaceParams.Zip(implParams, (p, i) => p != i).Any(b => b) 
                : true;
        }
    }
}
