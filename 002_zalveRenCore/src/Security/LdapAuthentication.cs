/*
 * Checks a user name and password against the given Active Directory domain and reports only true
 * or false.
 */
using System;
using zalveRen.Core.Error;
using System.DirectoryServices.AccountManagement;

namespace zalveRen.Core.Security
{
    public class LdapAuthentication
    {
        public static bool IsAuthenticated(string domain, string username, string pwd)
        {
            try
            {
                using (PrincipalContext pc = new PrincipalContext(ContextType.Domain, domain))
                {
                    return pc.ValidateCredentials(username, pwd);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an unreachable domain, is logged and then treated the same
                // as rejected credentials.
                ExceptionUtility.LogException(ex, "Application Error: IsAuthenticated");
                return false;
            }
        }
    }
}
