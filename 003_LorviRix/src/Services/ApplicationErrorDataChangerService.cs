/*
 * Lets a list of data changers rewrite values held in an application error and in each of its
 * inner errors. For every error in the chain that has category data, the values that may change
 * are collected as ChangeInfo entries and each changer is offered each entry by reference. Only
 * entries that some changer reported as changed are written back, to the category data for
 * globalized errors and to the error itself otherwise.
 */
using log4net;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using LorviRix.Contract.Results;
using LorviRix.Interfaces;

namespace LorviRix.Services
{
    public class ApplicationErrorDataChangerService : IApplicationErrorDataChangerService
    {
        private readonly IList<IApplicationErrorDataChanger> _dataChangers;
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ApplicationErrorDataChangerService(IList<IApplicationErrorDataChanger> dataChangers)
        {
            // A null list is treated as empty, so ApplyChanges then changes nothing.
            _dataChangers = dataChangers ?? new List<IApplicationErrorDataChanger>();
        }

        public void ApplyChanges(ApplicationError error)
        {
            // Follows InnerError links until null, so a null error is accepted and does nothing.
            for (var current = error; current != null; current = current.InnerError)
            {
                ApplyTo(current);
            }
        }

        private void ApplyTo(ApplicationError error)
        {
            if (error.CategoryData == null)
                return;

            try
            {
                var isGlobalized = error is GlobalizedError;
                var changes = isGlobalized ? GetGlobalized(error) : GetLocalized(error);

                foreach (var dataChanger in _dataChangers)
                {
                    foreach (var info in changes)
                    {
                        // Changers run in list order and each sees the value left by the one
                        // before; the OR keeps HasChanged true once any changer has reported a
                        // change.
                        info.HasChanged |= dataChanger.ApplyChange(error, info.Key, ref info.Value);
                    }
                }

                foreach (var info in changes.Where(info => info.HasChanged))
                {
                    if (isGlobalized)
                    {
                        info.Property.SetValue(error.CategoryData, info.Value);
                    }
                    else
                    {
                        info.Property.SetValue(error, info.Value);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, including one from a setter, is logged and swallowed, so entries
                // written before it keep their new values and the caller never sees the failure.
                Log.ErrorFormat("Exception trying to apply data changes to application error. Swallowing and moving on {0}", ex);
            }
        }

        private List<ChangeInfo> GetLocalized(ApplicationError error)
        {
            // Keys are the DataMember name when one is set, otherwise the property name; values
            // are read from the error itself.
            return typeof(LocalizedError)
                .GetProperties()
                .Where(p => p.CanRead && !p.GetIndexParameters().Any())
                .Select(p => new { p, custom = p.GetCustomAttribute<DataMemberAttribute>(inherit: true) })
                .Select(a => new ChangeInfo(new KeyValuePair<string, PropertyInfo>(!string.IsNullOrEmpty(a.custom?.Name) ? a.custom.Name : a.p.Name, a.p), error))
                .ToList();
        }

        private List<ChangeInfo> GetGlobalized(ApplicationError error)
        {
            // Only writable entries of the category's argument map are offered, so each write back
            // has a setter.
            var argsMap = GlobalizedError.GetArgMapForCategory(error.CategoryData.GetType());
            return argsMap.Where(kvp => kvp.Value.CanWrite)
                .Select(kvp => new ChangeInfo(kvp, error.CategoryData))
                .ToList();
        }

        /// <summary>
        /// One candidate value: the key shown to changers, the property to write back, the current
        /// value passed by reference and whether any changer changed it.
        /// </summary>
        private class ChangeInfo
        {
            public readonly string Key;
            public readonly PropertyInfo Property;
            public object Value;
            public bool HasChanged;

            public ChangeInfo(KeyValuePair<string, PropertyInfo> property, object obj)
            {
                Key = property.Key;
                Property = property.Value;
                // Read once here, so changers work on a snapshot taken before any of them runs.
                Value = property.Value.GetValue(obj);
            }
        }
    }
}
