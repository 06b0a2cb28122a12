// Stands in for SAP .NET Connector 3 (namespace SAP.Middleware.Connector): the destination, session and exception
// members TelsaTor calls. The SAP system behind every destination is SapSystem, a data file (SapSystem.cs).
using System;
using System.Collections.Generic;

namespace SAP.Middleware.Connector
{
    /// <summary>Logon parameters of a destination, under the names the callers add them with.</summary>
    public class RfcConfigParameters : Dictionary<string, string>
    {
        public const string User = "USER";
        public const string Password = "PASSWD";
        public const string Client = "CLIENT";
        public const string Language = "LANG";
        public const string SystemNumber = "SYSNR";
        public const string AppServerHost = "ASHOST";
        public const string Name = "NAME";

        public RfcConfigParameters() : base(StringComparer.OrdinalIgnoreCase)
        {
        }
    }

    public static class RfcDestinationManager
    {
        /// <summary>A destination for the parameters; it logs on when first used (Repository, SystemAttributes, Invoke).</summary>
        public static RfcDestination GetDestination(RfcConfigParameters parameters)
        {
            return new RfcDestination(parameters);
        }
    }

    public class RfcDestination
    {
        private readonly RfcConfigParameters parameters;

        /// <summary>The session kept between RfcSessionManager.BeginContext and EndContext; null when stateless.</summary>
        internal SapSystem Context;

        internal RfcDestination(RfcConfigParameters parameters)
        {
            this.parameters = parameters;
        }

        public RfcRepository Repository
        {
            get { return new RfcRepository(Logon()); }
        }

        public RfcSystemAttributes SystemAttributes
        {
            get
            {
                SapSystem system = Logon();
                return new RfcSystemAttributes(string.Format("SystemID={0} Host={1} SystemNumber={2} Client={3} User={4} Language={5} Data={6}",
                    Get(RfcConfigParameters.Name), Get(RfcConfigParameters.AppServerHost), Get(RfcConfigParameters.SystemNumber),
                    system.Client, system.User, Get(RfcConfigParameters.Language), system.Path));
            }
        }

        /// <summary>The open session, or a new logon to the system for one call.</summary>
        internal SapSystem Logon()
        {
            if (Context != null)
            {
                return Context;
            }
            return SapSystem.Logon(Get(RfcConfigParameters.Client), Get(RfcConfigParameters.User), Get(RfcConfigParameters.Password),
                Get(RfcConfigParameters.AppServerHost));
        }

        private string Get(string name)
        {
            string value;
            parameters.TryGetValue(name, out value);
            return value ?? "";
        }
    }

    public class RfcSystemAttributes
    {
        private readonly string text;

        internal RfcSystemAttributes(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// A context keeps one logon session for the calls between BeginContext and EndContext, so a cancel and the
    /// commit after it work on the same unit of work; without one each call is a session of its own.
    /// </summary>
    public static class RfcSessionManager
    {
        public static void BeginContext(RfcDestination destination)
        {
            destination.Context = destination.Logon();
        }

        public static void EndContext(RfcDestination destination)
        {
            destination.Context = null;
        }
    }

    public class RfcBaseException : Exception
    {
        public RfcBaseException(string message) : base(message)
        {
        }
    }

    public class RfcLogonException : RfcBaseException
    {
        public RfcLogonException(string message) : base(message)
        {
        }
    }
}
