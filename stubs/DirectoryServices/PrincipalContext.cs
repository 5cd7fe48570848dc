// Stand-in for System.DirectoryServices.AccountManagement (Mono has none): a plain sign-in
// service with no directory behind it. It holds only the members the project calls and
// refuses every credential.
using System;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1,
        ApplicationDirectory = 2
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType, string name)
        {
            ContextType = contextType;
            Name = name;
        }

        public ContextType ContextType { get; private set; }

        public string Name { get; private set; }

        /// <summary>No directory is reachable from here, so no user name and password is ever valid.</summary>
        public bool ValidateCredentials(string userName, string password)
        {
            return false;
        }

        public void Dispose()
        {
        }
    }
}
