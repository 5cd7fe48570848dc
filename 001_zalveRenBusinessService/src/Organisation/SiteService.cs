using zalveRen.Core.Domain.Organisation;
using System.Collections.Generic;
using System.Linq;

namespace zalveRen.Business.Service.Organisation
{
    public class SiteService : EquipService
    {
        /// <summary>
        /// Get a list of all active sites
        /// </summary>
        /// <returns>List of sites</returns>
        public List<Site> GetActiveSites()
        {
            // A null Inactive flag counts as active, so only rows explicitly marked true are left
            // out.
            return (from l in db.Site
                    where l.Inactive == null || l.Inactive == false
                    select l).ToList();
        }
    }
}
