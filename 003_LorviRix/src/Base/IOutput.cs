namespace LorviRix.Base
{
    /// <summary>
    /// Collects output one line at a time.
    /// </summary>
    public interface IOutput
    {
        void Add(string line);
    }
}
