/*
 * Formats log labels. For example, LogName<Foo>("main", 5) gives "[Foo: main ID=5]", using the
 * short type name of T.
 */
namespace LorviRix.Logging
{
    public static class LogUtil
    {
        public static string LogName<T>(string name, long id)
        {
            return LogName(typeof(T).Name, name, id);
        }

        public static string LogName(string type, string name, long id)
        {
            return string.Format("[{0}: {1} ID={2}]", type, name, id);
        }

    }
}
