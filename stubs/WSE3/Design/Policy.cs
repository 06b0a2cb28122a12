// Stands in for WSE 3.0's Microsoft.Web.Services3.Design.Policy: the security a client puts on each request it sends.
using System;
using System.Collections.Generic;

namespace Microsoft.Web.Services3.Design
{
    /// <summary>
    /// A client policy. A policy with no requirements sends requests as they are; a subclass names the client
    /// tokens every request must carry, and WebServicesClientProtocol then writes them into the request's
    /// wsse:Security header.
    /// </summary>
    public class Policy
    {
        private readonly List<Type> requiredTokens = new List<Type>();

        /// <summary>
        /// Makes every request sent under this policy carry the client credential of the given token type.
        /// </summary>
        protected void RequireClientToken(Type tokenType)
        {
            requiredTokens.Add(tokenType);
        }

        internal IList<Type> RequiredTokens
        {
            get { return requiredTokens; }
        }
    }
}
