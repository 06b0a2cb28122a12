// Stands in for System.DirectoryServices.AccountManagement (not in Mono): the context, principals and lookups TelsaTor
// uses, over this machine's own accounts (/etc/passwd, /etc/group). No domain can be reached from here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine,
        Domain
    }

    public enum IdentityType
    {
        SamAccountName
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType) : this(contextType, null, null, null)
        {
        }

        public PrincipalContext(ContextType contextType, string name, string userName, string password)
        {
            if (contextType != ContextType.Machine)
            {
                throw new InvalidOperationException("The server could not be contacted: no " + contextType + " is reachable from this machine.");
            }
            ContextType = contextType;
            ConnectedServer = string.IsNullOrEmpty(name) ? Environment.MachineName : name;
        }

        public ContextType ContextType { get; }

        public string ConnectedServer { get; }

        public void Dispose()
        {
        }

        // The colon-separated lines of an account file whose first field is not empty.
        internal static IEnumerable<string[]> Entries(string file)
        {
            return File.ReadAllLines(file).Select(l => l.Split(':')).Where(f => f.Length > 3 && f[0].Length > 0);
        }
    }

    public abstract class Principal
    {
        internal Principal(PrincipalContext context, string name)
        {
            Context = context;
            Name = name;
        }

        public PrincipalContext Context { get; }

        public string Name { get; }

        // The groups this principal is a member of; this machine's groups hold users only.
        public virtual IEnumerable<Principal> GetGroups()
        {
            return Enumerable.Empty<Principal>();
        }

        public bool IsMemberOf(GroupPrincipal group)
        {
            return group != null && GetGroups().Any(g => g.Name == group.Name);
        }
    }

    public class UserPrincipal : Principal
    {
        private UserPrincipal(PrincipalContext context, string name) : base(context, name)
        {
        }

        // The user this program runs as.
        public static UserPrincipal Current
        {
            get { return new UserPrincipal(new PrincipalContext(ContextType.Machine), Environment.UserName); }
        }

        public static UserPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            bool known = PrincipalContext.Entries("/etc/passwd").Any(u => u[0] == identityValue);
            return known ? new UserPrincipal(context, identityValue) : null;
        }

        // The user's primary group and the groups that list the user as a member.
        public override IEnumerable<Principal> GetGroups()
        {
            string gid = PrincipalContext.Entries("/etc/passwd").Where(u => u[0] == Name).Select(u => u[3]).FirstOrDefault();
            return PrincipalContext.Entries("/etc/group")
                .Where(g => g[2] == gid || g[3].Split(',').Contains(Name))
                .Select(g => new GroupPrincipal(Context, g[0]))
                .ToList();
        }
    }

    public class GroupPrincipal : Principal
    {
        internal GroupPrincipal(PrincipalContext context, string name) : base(context, name)
        {
        }

        public static GroupPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            bool known = PrincipalContext.Entries("/etc/group").Any(g => g[0] == identityValue);
            return known ? new GroupPrincipal(context, identityValue) : null;
        }
    }
}
