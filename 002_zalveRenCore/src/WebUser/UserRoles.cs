/*
 * User is 0, so an unset role is User and never Administrator.
 */
namespace zalveRen.Core.WebUser
{
    public enum UserRoles
    {
        User = 0,
        Administrator = 1
    }
}
