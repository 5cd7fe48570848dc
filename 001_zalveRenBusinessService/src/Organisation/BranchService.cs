/*
 * Reads branches through the db context inherited from EquipService and returns those whose
 * Inactive flag is null or false, so an unset flag counts as active.
 */
using System.Collections.Generic;
using System.Linq;
using zalveRen.Core.Domain;
using zalveRen.Data;
using Branch = zalveRen.Core.Domain.Organisation.Branch;

namespace zalveRen.Business.Service.Organisation
{
    public class BranchService : EquipService
    {     

        public List<Branch> GetAllActiveBranches()
        {
            
               return db.Branch.Where(b => b.Inactive == null || b.Inactive == false).ToList();
            
        }
    }
}
