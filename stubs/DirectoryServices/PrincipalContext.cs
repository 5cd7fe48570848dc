// Stand-in for System.DirectoryServices.AccountManagement (Mono has none): a plain sign-in
// service with no directory behind it. It holds only the members the project calls and
// refuses every credential.
namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Domain = 1
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType, string name)
        {
        }

        /// <summary>No directory is reachable from here, so no user name and password is ever valid.</summary>
        public bool ValidateCredentials(string userName, string password)
        {
            return false;
        }

        /// <summary>Nothing is held open, so there is nothing to release.</summary>
        public void Dispose()
        {
        }
    }
}
