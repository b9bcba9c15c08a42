// Stand-in for System.DirectoryServices.AccountManagement (Windows' machine and domain accounts: a sign-in
// service that Mono does not ship and that can't be had here). Only the members Ralvorix calls. This machine
// answers as one with no Windows accounts and no domain: no account is found, no password is accepted and
// searches find no principal, so only the site's built-in admin signs in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Principal;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType { Machine, Domain, ApplicationDirectory }

    public enum IdentityType { SamAccountName, Name, UserPrincipalName, DistinguishedName, Sid, Guid }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType) : this(contextType, null) { }
        public PrincipalContext(ContextType contextType, string name) { ContextType = contextType; Name = name; }
        public ContextType ContextType { get; }
        public string Name { get; }
        public bool ValidateCredentials(string userName, string password) => false;
        public void Dispose() { }
    }

    public abstract class Principal : IDisposable
    {
        public SecurityIdentifier Sid { get; protected set; }
        public string Name { get; protected set; }
        public void Dispose() { }
    }

    public class GroupPrincipal : Principal
    {
        public GroupPrincipal(PrincipalContext context) { }
    }

    public class UserPrincipal : Principal
    {
        public static UserPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue) => null;
    }

    public class PrincipalSearcher
    {
        public PrincipalSearcher(Principal queryFilter) { }
        public PrincipalSearchResult<Principal> FindAll() => new PrincipalSearchResult<Principal>();
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable
    {
        readonly List<T> found = new List<T>();
        public IEnumerator<T> GetEnumerator() => found.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => found.GetEnumerator();
        public void Dispose() { }
    }
}
