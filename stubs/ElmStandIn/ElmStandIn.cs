// Plain stand-in for the management appliance (ELM) that the agent registers with; the real one is
// a server that commands other machines and is not rebuilt here. It listens on 127.0.0.1 over
// https with a self-signed certificate of its own and answers the five SOAP calls the agent makes
// (Login, Logout, QueryManagementApplianceDetails, CreateInfrastructure, UpdateInfrastructure)
// from what it is sent: one configured account logs in, a wrong password gets a SOAP fault, and
// the infrastructure entries are kept in memory and printed as they change. It also takes the
// agent's diagnostics upload (a POST to /upload) into its uploads folder, also over plain http on
// the next port, because Mono's HttpClient checks certificates whatever the agent asks.
//
// Usage: mono ElmStandIn.exe <port> <user> <password>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using LorviRix.Services.CertificateManagement;

namespace ElmStandIn
{
    public static class Program
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Api = "http://www.appliance.example/";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        private static readonly Guid UniqueId = Guid.NewGuid();
        private static readonly Dictionary<string, string> Infrastructure = new Dictionary<string, string>();
        private static string _user;
        private static string _password;
        private static string _token;

        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("Usage: mono ElmStandIn.exe <port> <user> <password>");
                return 2;
            }

            var port = int.Parse(args[0]);
            _user = args[1];
            _password = args[2];
            WriteCertificate(port);

            var listener = new HttpListener();
            listener.Prefixes.Add($"https://127.0.0.1:{port}/");
            listener.Prefixes.Add($"http://127.0.0.1:{port + 1}/");
            listener.Start();
            Console.WriteLine($"ELM stand-in {UniqueId} listening on https://127.0.0.1:{port}/ (uploads also on http://127.0.0.1:{port + 1}/upload)");
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            if (context.Request.Url.AbsolutePath == "/upload")
            {
                Upload(context);
                return;
            }

            var request = XDocument.Load(context.Request.InputStream);
            var call = request.Root.Element(Soap + "Body").Elements().First();
            var token = context.Request.Headers["RALRELIA_TOKEN"];
            XElement result;
            switch (call.Name.LocalName)
            {
                case "Login":
                    var command = call.Element(Api + "command");
                    if ((string)command?.Element(Api + "LoginName") != _user || (string)command.Element(Api + "Password") != _password)
                    {
                        Fault(context, "Invalid user name or password.");
                        return;
                    }
                    _token = Guid.NewGuid().ToString("N");
                    result = new XElement(Api + "LoginResult", new XElement(Api + "LoginName", _user), new XElement(Api + "Token", _token));
                    break;
                case "Logout":
                    _token = null;
                    result = new XElement(Api + "LogoutResult");
                    break;
                case "QueryManagementApplianceDetails":
                    if (!Authorized(context, token))
                        return;
                    result = new XElement(Api + "QueryManagementApplianceDetailsResult",
                        new XElement(Api + "Id", 1), new XElement(Api + "ImageId", 0), new XElement(Api + "Name", "ELM stand-in"),
                        new XElement(Api + "SoftwareVersion", "1.0"), new XElement(Api + "IpAddress", "127.0.0.1"),
                        new XElement(Api + "StartDate", XmlDate(DateTime.UtcNow)), new XElement(Api + "HostName", "localhost"),
                        new XElement(Api + "UniqueId", UniqueId));
                    break;
                case "CreateInfrastructure":
                case "UpdateInfrastructure":
                    var settings = call.Element(Api + "command")?.Element(Api + "Settings");
                    var agent = (string)settings?.Element(Api + "HostUniqueId");
                    // An agent that is already known may update its entry without logging in.
                    if (agent == null || !(Infrastructure.ContainsKey(agent) && call.Name.LocalName == "UpdateInfrastructure") && !Authorized(context, token))
                    {
                        if (agent == null)
                            Fault(context, "No infrastructure settings were sent.");
                        return;
                    }
                    Infrastructure[agent] = $"{settings.Element(Api + "Server")?.Value}:{settings.Element(Api + "Port")?.Value} passcode {settings.Element(Api + "Passcode")?.Value}";
                    Console.WriteLine($"{call.Name.LocalName}: agent {agent} at {Infrastructure[agent]}");
                    result = new XElement(Api + call.Name.LocalName + "Result", new XElement(Api + "SaveNewPasscode", "true"), new XElement(Api + "SupportsCSVInfo", "false"));
                    break;
                default:
                    Fault(context, $"Unknown call {call.Name.LocalName}.");
                    return;
            }

            Reply(context, 200, new XElement(Api + call.Name.LocalName + "Response", result));
        }

        /// <summary>
        /// Takes a diagnostics upload (a multipart POST to /upload) and keeps the file in the
        /// uploads folder beside the stand-in.
        /// </summary>
        private static void Upload(HttpListenerContext context)
        {
            byte[] body;
            using (var buffer = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }
            var text = Encoding.GetEncoding("ISO-8859-1").GetString(body);
            var boundary = "--" + context.Request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
            var part = text.Split(new[] { boundary }, StringSplitOptions.None).First(p => p.Contains("filename="));
            var name = Path.GetFileName(part.Split(new[] { "filename=" }, StringSplitOptions.None)[1].Split(';', '\r')[0].Trim('"'));
            var start = part.IndexOf("\r\n\r\n", StringComparison.Ordinal) + 4;
            var content = part.Substring(start, part.Length - start - 2);

            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "uploads");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, name);
            File.WriteAllBytes(path, Encoding.GetEncoding("ISO-8859-1").GetBytes(content));
            Console.WriteLine($"Upload: {path} (token {context.Request.Headers["Token"]})");
            var reply = Encoding.UTF8.GetBytes("uploaded");
            context.Response.StatusCode = 200;
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }

        private static bool Authorized(HttpListenerContext context, string token)
        {
            if (_token != null && token == _token)
                return true;
            Fault(context, "Not logged in.");
            return false;
        }

        private static void Fault(HttpListenerContext context, string message)
        {
            Reply(context, 500, new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", message)));
        }

        private static void Reply(HttpListenerContext context, int status, XElement body)
        {
            var envelope = new XDocument(new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Soap), new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                new XElement(Soap + "Body", body)));
            var bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string XmlDate(DateTime date) => date.ToString("yyyy-MM-ddTHH:mm:ssZ");

        /// <summary>
        /// A self-signed certificate for 127.0.0.1 (made by the agent's own certificate service),
        /// written where Mono's HttpListener reads the certificate of an https port: PORT.cer and
        /// PORT.pvk under .mono/httplistener.
        /// </summary>
        private static void WriteCertificate(int port)
        {
            var certificate = new CertificateService().GenerateSSLCertificate("127.0.0.1", null, "elm-stand-in");
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener");
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, port + ".cer"), certificate.RawData);
            var blob = ((RSACryptoServiceProvider)certificate.PrivateKey).ExportCspBlob(true);
            using (var pvk = new BinaryWriter(File.Create(Path.Combine(folder, port + ".pvk"))))
            {
                foreach (var field in new uint[] { 0xb0b5f11e, 0, 1, 0, 0, (uint)blob.Length })
                    pvk.Write(field);
                pvk.Write(blob);
            }
        }
    }
}
