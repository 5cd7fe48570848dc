/*
 * Looks up user groups through a new EquipContext on each call, either directly by group id or
 * through the user-to-group link table.
 */
using System.Linq;
using zalveRen.Data;
using zalveRen.Core.Domain.Userlk;
using zalveRen.Core.Domain.User;

namespace zalveRen.Business.Service.User
{
    public static class UserGroupService
    {

        /// <summary>
        /// get a single Group by group id
        /// </summary>
        public static Group GetUserGroupById(string GroupId)
        {
            EquipContext context = new EquipContext();

            return (from g in context.Group
                           where g.GroupId == GroupId
                           select g).FirstOrDefault();
        }

        /// <summary>
        /// get a single Group by user id
        /// </summary>
        public static Group GetUserGroupByUserId(string UserId)
        {
            EquipContext context = new EquipContext();

            // Only one link is used, so a user linked to several groups gets just one of them; a
            // user with no link gets null.
            UserGrouplk link = (from u in context.UserGroupLink
                               where u.UserId == UserId
                               select u).FirstOrDefault();

            if (link == null)
            {
                return null;
            }

            return (from g in context.Group
                           where g.GroupId == link.GroupId
                           select g).FirstOrDefault();
        }
    }

}
