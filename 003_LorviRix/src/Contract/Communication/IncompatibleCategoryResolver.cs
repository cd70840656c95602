/*
 * Lets a DataContractSerializer read messages that carry error categories it has no type for. Both
 * directions go first to the serializer's known-type resolver, and any exception there is logged
 * and treated as a miss. When a name can't be resolved while deserializing and the declared member
 * type is ErrorCategory or a subclass, DeserializedUnknownCategory is returned instead. Other
 * misses return null, and a failed type-to-name lookup returns false.
 */
namespace LorviRix.Contract.Communication
{
    using log4net;
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Xml;

    public class IncompatibleCategoryResolver : DataContractResolver
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public IncompatibleCategoryResolver(
            )
        {
            Log.Debug("Created");
        }

        /// <summary>
        /// Serialization side: maps a runtime type to a name and namespace. This side has no
        /// fallback, so an unresolved type returns false with both out values set to null, as every
        /// return path must assign them.
        /// </summary>
        public override bool TryResolveType(
            Type type,
            Type declaredType,
            DataContractResolver knownTypeResolver,
            out XmlDictionaryString typeName,
            out XmlDictionaryString typeNamespace)
        {
            Log.DebugFormat(
                "Trying to resolve type {0} declared in {1}",
                type.FullName,
                declaredType.FullName);

            try
            {
                if (knownTypeResolver.TryResolveType(
                    type,
                    declaredType,
                    knownTypeResolver,
                    out typeName,
                    out typeNamespace))
                {

                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("Caught exception trying to resolve type: {0}", ex);
            }

            Log.ErrorFormat("Unknown type {0}", type.FullName);

            typeName = null;
            typeNamespace = null;

            return false;
        }

        /// <summary>
        /// Deserialization side: returns the Type for a name and namespace read from the message,
        /// or null when nothing matches.
        /// </summary>
        public override Type ResolveName(
            string typeName,
            string typeNamespace,
            Type declaredType,
            DataContractResolver knownTypeResolver)
        {
            Log.DebugFormat(
                "Resolving namespace '{0}' name '{1}' declaredType {2}",
                typeNamespace,
                typeName,
                declaredType.FullName);

            try
            {
                var type = knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, knownTypeResolver);

                if (null != type)
                {
                    return type;
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("Caught exception trying to resolve type name: {0}", ex);
            }

            Log.WarnFormat(
                "Resolving namespace '{0}' name '{1}' declaredType {2}",
                typeNamespace,
                typeName,
                declaredType.FullName);

            // True when declaredType is ErrorCategory itself or derives from it. Example: an
            // unknown category name arriving for a member declared as ErrorCategory yields
            // DeserializedUnknownCategory, while the same name under an unrelated declared type
            // falls through to null.
            if (typeof(Results.ErrorCategory).IsAssignableFrom(declaredType))
            {
                Log.ErrorFormat(
                    "Attempting to deserialize unknown category object. Replacing with " + " Type {0}",
                    typeName);

                return typeof(Results.DeserializedUnknownCategory);
            }

            Log.ErrorFormat("Could not find type {0}", typeName);

            return null;
        }
    }
}
