/*
 * Sparse setting ids with no member at 0, so an unset value has no name.
 */
namespace zalveRen.Core.Ixveren
{
    public enum IP2OptionType
    {
        Domain = 34
        ,TNAUserGroupName = 65
        ,TNAUserRoleName = 66
        ,LdapServerAddress = 67
    }
}
