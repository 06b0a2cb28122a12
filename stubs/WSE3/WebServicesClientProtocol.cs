// Stands in for WSE 3.0's Microsoft.Web.Services3.WebServicesClientProtocol: a SOAP client that adds WS-Security headers.
using System;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security.Tokens;

namespace Microsoft.Web.Services3
{
    /// <summary>
    /// The base of a generated SOAP proxy. Each request is secured by the policy set with SetPolicy, using the
    /// token set with SetClientCredential: the envelope gets a soap:Header with a wsse:Security element that holds
    /// the token.
    /// </summary>
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        private UsernameToken clientCredential;
        private Policy policy;

        public void SetClientCredential(UsernameToken token)
        {
            clientCredential = token;
        }

        public void SetPolicy(Policy policy)
        {
            this.policy = policy;
        }

        /// <summary>
        /// Called by SoapHttpClientProtocol before it writes the envelope; the header added here is written with
        /// the message's other headers.
        /// </summary>
        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            if (policy != null && policy.RequiredTokens.Count > 0)
            {
                foreach (Type required in policy.RequiredTokens)
                {
                    if (!required.IsInstanceOfType(clientCredential))
                    {
                        throw new InvalidOperationException("The policy requires a client token of type " + required.Name + "; none is set.");
                    }
                }
                XmlDocument document = new XmlDocument();
                XmlElement security = document.CreateElement("wsse", "Security", UsernameToken.WsseNamespace);
                security.AppendChild(clientCredential.GetXml(document));
                SoapUnknownHeader header = new SoapUnknownHeader();
                header.Element = security;
                header.MustUnderstand = true;
                message.Headers.Add(header);
            }
            return base.GetWriterForMessage(message, bufferSize);
        }
    }
}
