using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using log4net;
using LorviRix.Base.Extensions;
using LorviRix.Contract.Results;
using Newtonsoft.Json;

namespace Obrotro.AppLayering.Agent.Service.Installers
{
    /// <summary>
    /// Reads the raw JSON request body into the operation's one parameter and writes the result as
    /// JSON, both with Newtonsoft. A body that can't be read leaves the parameter null, so the
    /// command fails in the handler chain and the caller gets an error result.
    /// </summary>
    public class NewtonsoftJsonDispatchFormatter : IDispatchMessageFormatter
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly OperationDescription _operation;
        private readonly bool _isRequest;

        public NewtonsoftJsonDispatchFormatter(OperationDescription operation, bool isRequest)
        {
            _operation = operation;
            _isRequest = isRequest;
        }

        public void DeserializeRequest(Message message, object[] parameters)
        {
            if (!_isRequest || parameters.Length == 0)
                return;

            try
            {
                var json = Encoding.UTF8.GetString(ReadBody(message));
                parameters[0] = JsonConvert.DeserializeObject(json, _operation.SyncMethod.GetParameters()[0].ParameterType);
            }
            catch (Exception e)
            {
                Log.ErrorFormat("Could not read the JSON body of {0}: {1}", _operation.Name, e.Message);
                parameters[0] = null;
            }
        }

        public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
        {
            return CreateJsonMessage(result);
        }

        internal static Message CreateJsonMessage(object result)
        {
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
            var reply = Message.CreateMessage(MessageVersion.None, null, JsonReaderWriterFactory.CreateJsonReader(bytes, XmlDictionaryReaderQuotas.Max));
            reply.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Json));
            var http = new HttpResponseMessageProperty();
            http.Headers[System.Net.HttpResponseHeader.ContentType] = "application/json";
            reply.Properties.Add(HttpResponseMessageProperty.Name, http);
            return reply;
        }

        /// <summary>
        /// The raw body: on Mono the message exposes it as a Stream property, elsewhere as the
        /// base64 content of a Binary element.
        /// </summary>
        private static byte[] ReadBody(Message message)
        {
            var stream = message.GetType().GetProperty("Stream", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(message) as Stream;
            if (stream != null)
            {
                using (var buffer = new MemoryStream())
                {
                    stream.CopyTo(buffer);
                    return buffer.ToArray();
                }
            }

            using (var reader = message.GetReaderAtBodyContents())
            {
                reader.ReadStartElement("Binary");
                return reader.ReadContentAsBase64();
            }
        }
    }

    /// <summary>
    /// Answers a call that failed outside the handler chain with a JSON result that carries the
    /// error, so the reply is written instead of a fault the JSON encoder can't write.
    /// </summary>
    public class NewtonsoftJsonErrorHandler : IErrorHandler
    {
        public bool HandleError(Exception error)
        {
            return true;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            fault = NewtonsoftJsonDispatchFormatter.CreateJsonMessage(new ResultBase { Error = error.ToApplicationError() });
        }
    }
}
