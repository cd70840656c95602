using System.Security.Cryptography.X509Certificates;
using LorviRix.Lifecycle;

namespace LorviRix.Services.CertificateManagement
{
    /// <summary>
    /// Holds a store created for one location, name and access mode, scoped to this holder.
    /// </summary>
    public class CertStoreHolder : ReleaseScopedObjectHolder<ICertStoreFactory, ICertStore>
    {
        public ICertStore Store
        {
            get { return ScopedObject; }
        }

        /// <summary>
        /// The factory that created the store is passed along with it to the base holder.
        /// </summary>
        public CertStoreHolder(ICertStoreFactory factory, StoreLocation location, 
            StoreName name, bool writeAccess) : base(factory, factory.Create(location, name, writeAccess))
        {

        }
    }
}
