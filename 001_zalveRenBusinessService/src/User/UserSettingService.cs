/*
 * Maps a permission value to a yes/no answer for a manager or non-manager caller; matching is
 * exact and case-sensitive, and unknown or null values give false.
 */
namespace zalveRen.Business.Service.User
{
    public  class UserSettingService
    {

        public static bool ManagerPermissionCheck(string value, bool isManager)
        {
            if (value == "None")
                return (false);

            if (value == "Both")
                return (true);

            if (value == "Manager")
                return (isManager);

            if (value == "User")
                return (!isManager);

            return (false);
                


        }
    }
}
