using Obrotro.AppLayering.Agent.Service.MaApiReference;
using System;
using System.Net;

namespace Obrotro.AppLayering.Agent.Service.MaApiReference
{
    public class ClientApi:Api
    {
        //Authorization token to be added to Webclient header
        public String Token { get; set; }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            // This sets the protocol for every connection in the process, not just this client,
            // and it is reapplied on each request.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            WebRequest request = base.GetWebRequest(uri);
            // Add Request Token if its not null
            if (!String.IsNullOrWhiteSpace(Token))
            {
                // A null or whitespace token sends no header.
                request.Headers["RALRELIA_TOKEN"] = Token;
            }
            return request;
        }
    }

}
