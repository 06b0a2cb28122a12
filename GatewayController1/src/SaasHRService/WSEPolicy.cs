using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security.Tokens;

namespace GatewayController1.SaasHRService
{
    /// <summary>
    /// The client policy of the SaaSHR web service: every request carries the user name token set with
    /// SetClientCredential in its WS-Security header, and nothing else.
    /// </summary>
    public class WSEPolicy : Policy
    {
        public WSEPolicy()
        {
            RequireClientToken(typeof(UsernameToken));
        }
    }
}
