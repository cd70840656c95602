namespace LorviRix.Adapters.ioc.Castle.Facilities.FactoryAware
{
    /// <summary>
    /// Called with an instance once a factory has finished producing it.
    /// </summary>
    public interface IFactoryAware
    {
        void ProductionComplete(object instance);
    }
}
