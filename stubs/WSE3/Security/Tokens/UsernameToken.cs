// Stands in for WSE 3.0's Microsoft.Web.Services3.Security.Tokens.UsernameToken and PasswordOption (WS-Security username token).
using System.Xml;

namespace Microsoft.Web.Services3.Security.Tokens
{
    /// <summary>
    /// How the password travels in the token. The callers send it as plain text only.
    /// </summary>
    public enum PasswordOption
    {
        SendPlainText
    }

    /// <summary>
    /// A user name and password that a client presents in the wsse:Security header of a request.
    /// </summary>
    public class UsernameToken
    {
        internal const string WsseNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        internal const string WsuNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        internal const string PasswordTextType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";

        private readonly string username;
        private readonly string password;

        public UsernameToken(string username, string password, PasswordOption passwordOption)
        {
            this.username = username;
            this.password = password;
            PasswordOption = passwordOption;
        }

        /// <summary>
        /// The wsu:Id of the token element.
        /// </summary>
        public string Id { get; set; }

        public PasswordOption PasswordOption { get; }

        /// <summary>
        /// The wsse:UsernameToken element for this token, made in the given document.
        /// </summary>
        internal XmlElement GetXml(XmlDocument document)
        {
            XmlElement token = document.CreateElement("wsse", "UsernameToken", WsseNamespace);
            if (Id != null)
            {
                XmlAttribute id = document.CreateAttribute("wsu", "Id", WsuNamespace);
                id.Value = Id;
                token.Attributes.Append(id);
            }
            XmlElement user = document.CreateElement("wsse", "Username", WsseNamespace);
            user.InnerText = username ?? "";
            token.AppendChild(user);
            XmlElement pwd = document.CreateElement("wsse", "Password", WsseNamespace);
            pwd.SetAttribute("Type", PasswordTextType);
            pwd.InnerText = password ?? "";
            token.AppendChild(pwd);
            return token;
        }
    }
}
