namespace LorviRix.Interfaces
{
    /// <summary>
    /// WARNING: Do not use this directly from code! It's only used by Windsor to handle Json properties.
    /// </summary>
    public interface IJsonConverter
    {
        T Deserialize<T>(string json);
        string Serialize(object obj);
    }
}
