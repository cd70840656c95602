using LorviRix.Lifecycle;

namespace Obrotro.AppLayering.Agent.Service.Interfaces {
    /// <summary>
    /// Owns a <see cref="IElmWebClientService"/>.
    /// </summary>
    public class ElmWebClientServiceHolder : ReleaseScopedObjectHolder<IElmWebClientServiceFactory, IElmWebClientService> {
        /// <summary>
        /// The owned client service.
        /// </summary>
        public IElmWebClientService ClientService {
            // The client is created once, in the constructor, from the factory. It is handed to
            // the base together with that factory. This getter never creates another one.
            get { return ScopedObject; }
        }

        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="factory">The factory that can create <see cref="IElmWebClientService"/> objects.</param>
        /// <param name="elmAddress">The ELM address.</param>
        public ElmWebClientServiceHolder(IElmWebClientServiceFactory factory, string elmAddress, string elmUsername, string elmPassword, bool usingHttps) : base(factory, factory.Create(elmAddress, elmUsername, elmPassword, usingHttps)) {
        }
    }
}
