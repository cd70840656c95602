using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using LorviRix.Contract.Attributes;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Exceptions;
using LorviRix.ResourceManagement;
using LorviRix.ResourceManagement.Interfaces;
using LorviRix.Resources;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// An error with its title/message stored as resource ids, intended one day to be able to be translated to other languages
    /// </summary>
    [DataContract]
    public sealed class GlobalizedError : ApplicationError, IGlobalizedError, IRawGlobalizedError
    {
        /// <summary> Parameterless constructor required for for instantiation during serialization and DI. </summary>
        public GlobalizedError() { }

        /// <summary> Constructor for internal framework use. </summary>
        public GlobalizedError(ErrorMessageId messageID) : this(messageID, new ErrorCategory())
        { }

        /// <summary> Constructor for internal framework use. </summary>
        /// <param name="messageID">The message identification code.</param>
        /// <param name="categoryData">The data providing context and additional details.</param>
        /// <param name="defaultTitle">An optional title to use, if different than the message.</param>
        public GlobalizedError(ErrorMessageId messageID, ErrorCategory categoryData, ErrorMessageId? defaultTitle = null) : base(categoryData)
        {
            // Both setters write the string-backed wire properties, so the enum values are stored
            // as their names.
            DefaultTitle = defaultTitle;
            MessageID = messageID;
        }

        #region IRawGlobalizedError Implementation

        /// <summary> Maps the <see cref="MessageID"/> property on the underlying wire. </summary>
        [DataMember(Name = "MessageID")]
        string IRawGlobalizedError.MessageResource { get; set; }

        /// <summary> Maps the <see cref="DefaultTitle"/> property on the underlying wire. </summary>
        [DataMember(Name = "DefaultTitle")]
        string IRawGlobalizedError.DefaultTitleResource { get; set; }

        /// <summary> Provides a way to test whether the underlying wire representation can be safely parsed. </summary>
        bool IRawGlobalizedError.CanParseMessageId =>
            Enum.TryParse(((IRawGlobalizedError) this).MessageResource, out ErrorMessageId _)
            && (string.IsNullOrEmpty(((IRawGlobalizedError) this).DefaultTitleResource)
                || Enum.TryParse(((IRawGlobalizedError) this).DefaultTitleResource, out ErrorMessageId _));

        #endregion

        /// <summary> Gets or sets the identifier of the resource for the title emitted by the exception created during error processing. May be null if a default title is not provided. </summary>
        public ErrorMessageId? DefaultTitle
        {
            // A null or empty wire value means there is no title. Any other value that is not an
            // ErrorMessageId name makes Enum.Parse throw.
            get
            {
                IRawGlobalizedError errorInfo = this;
                return string.IsNullOrEmpty(errorInfo.DefaultTitleResource)
                    ? (ErrorMessageId?) null
                    : (ErrorMessageId?) Enum.Parse(typeof (ErrorMessageId), errorInfo.DefaultTitleResource);
            }
            // A null title becomes a null wire string, and the getter reads that back as null.
            set { ((IRawGlobalizedError) this).DefaultTitleResource = value?.ToString(); }
        }

        /// <summary> Gets or sets the identifier of the resource for the message emitted by the exception created during error processing. </summary>
        public ErrorMessageId MessageID
        {
            // Throws if the wire value is missing or is not a known ErrorMessageId name.
            // CanParseMessageId lets callers test this first.
            get { return (ErrorMessageId) Enum.Parse(typeof (ErrorMessageId), ((IRawGlobalizedError) this).MessageResource); }
            set { ((IRawGlobalizedError) this).MessageResource = value.ToString(); }
        }

        /// <summary> Translates resource IDs into localized message text. </summary>
        public LocalizedError Localize(IErrorMessageBuilder msgBuilder)
        {
            // The category's properties and the inner error are passed together as named or
            // indexed message arguments.
            ErrorStrings msgStrings = msgBuilder.Build(MessageID, DefaultTitle, GetMessageArgs());
            return new LocalizedError(msgStrings.Title, msgStrings.Message, msgStrings.Detail, CategoryData);
        }

        /// <summary> Returns a <see cref="string"/> that represents the current <see cref="GlobalizedError"/>. </summary>
        public override string ToString()
        {
            IRawGlobalizedError errorInfo = this;
            return $"DefaultTitle=\"{errorInfo.DefaultTitleResource}\", MessageID=\"{errorInfo.MessageResource}\", {{CategoryData={{{CategoryData}}}";
        }

        /// <summary> Returns a <see cref="string"/> that represents the current <see cref="GlobalizedError"/>. </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // A null format or "G" gives the raw resource ids without localizing. Every other
            // format is localized first and then handled by LocalizedError, which throws on
            // unknown specifiers.
            if (string.Equals(format ?? "G", "G", StringComparison.OrdinalIgnoreCase))
            {
                return ToString();
            }

            // A builder supplied through the format provider is used first; otherwise the default
            // error-string resources are used.
            IErrorMessageBuilder msgBuilder =  formatProvider?.GetFormat(typeof(IErrorMessageBuilder)) as IErrorMessageBuilder;
            LocalizedError localized = Localize(msgBuilder ?? new ErrorMessageBuilder(ErrorMessageStrings.ResourceManager));
            return localized.ToString(format, formatProvider);
        }

        internal override ApplicationErrorException InternalCreateException()
        {
            IRawGlobalizedError errorInfo = this;
            IncompatibleCategory incompatibleCategory = CategoryData as IncompatibleCategory;
            // A message id that cannot be parsed, for example from a newer peer, is turned into an
            // IncompatibleCategory. Otherwise the MessageID getter would throw during exception
            // creation.
            if ((!errorInfo.CanParseMessageId) && (incompatibleCategory == null))
            {
                CategoryData = incompatibleCategory = new IncompatibleCategory();
            }
            if (incompatibleCategory != null)
            {
                // Keeps the raw wire ids on the category so they are not lost, then swaps in a
                // known message id.
                incompatibleCategory.MessageResource = errorInfo.MessageResource;
                incompatibleCategory.DefaultTitleResource = errorInfo.DefaultTitleResource;
                MessageID = ErrorMessageId.IncompatibleError;
                DefaultTitle = null;
            }

            // Builds and caches one closed generic factory per category type, so the exception
            // carries the runtime category type as T.
            CreateExceptionDelegate createException = CreateExceptionMethods.GetOrAdd(CategoryData.GetType(),
                t => (CreateExceptionDelegate)Delegate.CreateDelegate(typeof(CreateExceptionDelegate), GenericCreateExceptionMethod.MakeGenericMethod(t)));

            return createException(this);
        }

        ///<summary>Returns the properties from the <see cref="ErrorCategory"/> and <see cref="GlobalizedError"/> that are to be used as arguments to the error messages</summary>
        private IDictionary<string, object> GetMessageArgs()
        {
            ErrorCategory category = CategoryData;
            // Lookups work by DataMember name (or property name) and by MessageArgument index, so
            // templates can use either form.
            var customProps = category == null ? new Dictionary<string, object>() : GetArgMapForCategory(category.GetType()).ToDictionary(e => e.Key, e => e.Value.GetValue(category));
            // Add throws if a category already exposes a key named "$InnerError".
            customProps.Add(InnerErrorMsgArgName, InnerError);
            return customProps;
        }

        internal static Dictionary<string, PropertyInfo> GetArgMapForCategory(Type categoryType)
        {
            return MsgArgPropertyMap.GetOrAdd(categoryType, t =>
            {
                var result = new Dictionary<string, PropertyInfo>();
                // Only readable, non-indexer properties are mapped. Computed properties such as
                // EntitiesCommaJoined count even without DataMember.
                foreach (PropertyInfo prop in t.GetProperties().Where(p => p.CanRead && !p.GetIndexParameters().Any()))
                {
                    var nameAttr = prop.GetCustomAttribute<DataMemberAttribute>(true);
                    // Add throws on a duplicate key. Two properties with the same DataMember name,
                    // or one name equal to another's index string, makes the map build fail for
                    // that category.
                    result.Add(nameAttr != null && !string.IsNullOrEmpty(nameAttr.Name) ? nameAttr.Name : prop.Name, prop);
                    var argAttr = prop.GetCustomAttribute<MessageArgumentAttribute>(true);
                    if (argAttr != null)
                    {
                        // Indexes are keyed in invariant culture, so index 3 is always the key
                        // "3".
                        result.Add(argAttr.Index.ToString(CultureInfo.InvariantCulture), prop);
                    }
                }
                return result;
            });
        }

        private delegate ApplicationErrorException CreateExceptionDelegate(GlobalizedError instance);

        /// <summary>
        /// Taken from the ErrorCategory instantiation only to obtain the open generic definition,
        /// which is then closed for each category type.
        /// </summary>
        private static readonly MethodInfo GenericCreateExceptionMethod = new CreateExceptionDelegate(GenericCreateException<ErrorCategory>).Method.GetGenericMethodDefinition();
        private static readonly ConcurrentDictionary<Type, CreateExceptionDelegate> CreateExceptionMethods = new ConcurrentDictionary<Type, CreateExceptionDelegate>();
        private static readonly ConcurrentDictionary<Type, Dictionary<string, PropertyInfo>> MsgArgPropertyMap = new ConcurrentDictionary<Type, Dictionary<string, PropertyInfo>>();

        // ReSharper disable once UnusedMember.Local
        private static GlobalizedErrorException<T> GenericCreateException<T>(GlobalizedError instance) where T : ErrorCategory
        {
            // The inner error is turned into an exception recursively, so a chain of errors
            // becomes a chain of inner exceptions.
            return new GlobalizedErrorException<T>(instance.MessageID, (T)instance.CategoryData, instance.DefaultTitle, instance.InnerError?.CreateException());
        }

        public const string InnerErrorMsgArgName = "$InnerError";
    }
}
