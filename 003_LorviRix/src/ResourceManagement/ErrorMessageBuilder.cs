/*
 * Builds the title, message and detail text for an error id from one ResourceManager, with keys
 * made by putting the id into the Err_{0}_... patterns. Title lookup falls back through the
 * default title id, then the general title key, then the literal "ERROR". A missing message
 * returns its own key, and a missing detail becomes empty. Message and detail text go with the
 * argument dictionary to a ResourceFormatter, which receives this builder as its IFormatProvider.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using log4net;
using LorviRix.ResourceManagement.Interfaces;
using LorviRix.Resources;

namespace LorviRix.ResourceManagement
{
    public class ErrorMessageBuilder : IErrorMessageBuilder, IFormatProvider
    {
        private static readonly ILog Log = LogManager.GetLogger (MethodBase.GetCurrentMethod ().DeclaringType);

        public const string TitleKeyFormat = "Err_{0}_Title";
        public const string MessageKeyFormat = "Err_{0}_Message";
        public const string DetailKeyFormat = "Err_{0}_Detail";

        /// <summary>
        /// This equals TitleKeyFormat with an empty id. GetTitle also produces it when
        /// defaultTitleId is null, because string.Format writes a null argument as empty text.
        /// </summary>
        public const string GeneralTitleKey = "Err__Title";

        private readonly ResourceManager _resourceManager;
        private readonly ResourceFormatter _formatter;

        public ErrorMessageBuilder (ResourceManager resourceManager, ResourceFormatter formatter = null)
        {
            _resourceManager = resourceManager;
            // Without a formatter, one with no marker converters is made, and ResourceFormatter
            // still appends its own MissingArgResourceConverter.
            _formatter = formatter ?? new ResourceFormatter (new List<ResourceConverter> ());
        }

        public ErrorStrings Build (ErrorMessageId errorId, ErrorMessageId? defaultTitleId,
            IDictionary<string, object> args)
        {
            return new ErrorStrings
            {
                Title = GetTitle (errorId, defaultTitleId),
                Message = GetMessage (errorId, args),
                Detail = GetDetail (errorId, args)
            };
        }

        private string GetTitle (ErrorMessageId errorId, ErrorMessageId? defaultTitleId)
        {
            // The first lookup passes false, so a missing id-specific title is not logged and only
            // the fallback lookups log. For an id that formats as Foo with defaultTitleId null,
            // the keys tried are Err_Foo_Title, then Err__Title twice: once through the null
            // default and once through GeneralTitleKey.
            var str = GetStringInternal (string.Format (TitleKeyFormat, errorId), false) ??
                      GetString (string.Format (TitleKeyFormat, defaultTitleId));
            if (string.IsNullOrEmpty (str))
                str = GetString (GeneralTitleKey);

            if (string.IsNullOrEmpty (str))
            {
                Log.ErrorFormat ("Failed to find Error Title for '{0}'", errorId);
                str = "ERROR";
            }

            return str;
        }

        private string GetMessage (ErrorMessageId errorId, IDictionary<string, object> args)
        {
            var no = string.Format (MessageKeyFormat, errorId);
            // Despite its name, this holds the message format text, not a key.
            var messageKey = GetString (no);

            if (string.IsNullOrEmpty (messageKey))
            {
                Log.ErrorFormat ("Failed to find Error Message for '{0}'", errorId);
                // Returning the key, such as Err_Foo_Message, leaves visible text that names the
                // missing resource instead of an empty message.
                return no;
            }

            return FormatMessage (errorId, messageKey, args);
        }

        private string GetDetail (ErrorMessageId errorId, IDictionary<string, object> args)
        {
            // A missing detail is normal and is not logged. It is formatted as an empty string, so
            // Detail is "" rather than null.
            var msg = GetStringInternal (string.Format (DetailKeyFormat, errorId), false);
            msg = msg ?? string.Empty;
            var rMsg = FormatMessage (errorId, msg, args);

            return rMsg;
        }

        public string GetString (string resourceKey)
        {
            return GetStringInternal (resourceKey) ?? string.Empty;
        }

        private string GetStringInternal (string resourceKey, bool logFailure = true)
        {
            var str = GetStringFromResourceManager (resourceKey, _resourceManager);
            // An empty resource value is treated like a missing one, so callers only ever see null
            // or non-empty text.
            if (string.IsNullOrEmpty (str))
            {
                if (logFailure)
                    Log.InfoFormat ("Failed to load resource string '{0}' from manager {1}.", resourceKey,
                        _resourceManager.BaseName);
                return null;
            }

            return str;
        }

        string GetStringFromResourceManager (string resourceKey, ResourceManager resourceManager)
        {
            string str = null;
            // Exceptions from the ResourceManager are logged at debug and turned into null, so
            // lookups do not throw out to Build.
            try
            {
                if (resourceManager != null)
                    str = resourceManager.GetString (resourceKey);
            }
            catch (Exception ex)
            {
                Log.DebugFormat ("Failed to load resource string '{0}' EXCP: {1}", resourceKey, ex.Message);
            }

            return str;
        }

        private string FormatMessage (ErrorMessageId errorId, string fmt, IDictionary<string, object> args)
        {
            // With no arguments the text is returned as is, so braces in it are never interpreted.
            if (args == null || args.Count == 0)
                return fmt;

            try
            {
                return _formatter.FormatResource (this, fmt, args);
            }
            catch (Exception ex)
            {
                Log.ErrorFormat ("Failed to Format Error Message for '{0}' fmt='{1}' nParam='{2}' excp: {3}", errorId,
                    fmt, args.Count, ex.Message);
                // The raw format text is kept as the result, so one bad format does not fail the
                // whole Build.
                return fmt;
            }
        }

        /// <summary>
        /// A formatter that asks the provider for IErrorMessageBuilder gets this instance, and any
        /// other type gets null.
        /// </summary>
        public object GetFormat (Type formatType)
        {
            return formatType != typeof(IErrorMessageBuilder) ? null : this;
        }
    }
}
