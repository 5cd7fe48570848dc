/*
 * Reads organisations and branches through the db context inherited from EquipService, listing
 * organisations whose Inactive flag is null or false and mapping an ID to an organisation ID.
 */
using System.Collections.Generic;
using System.Linq;
using Machine = zalveRen.Core.Domain.Machine;

using zalveRen.Business.Service.Lookup;
using zalveRen.Core;
using zalveRen.Core.Data;
using zalveRen.Core.Domain;
using zalveRen.Data;
using Branch = zalveRen.Core.Domain.Organisation.Branch;
using Location = zalveRen.Core.Domain.Organisation.Location;

namespace zalveRen.Business.Service.Organisation
{
    public class OrganisationService : EquipService
    {


        public List<zalveRen.Core.Domain.Organisation.Organisation> GetAllOrganisations()
        {


            return db.Organisation.Where(o => o.Inactive == null || o.Inactive == false).ToList();


        }

                
        public string GetOrganisationIdFromServiceId(string Serviceid)
        {

         
            // The ID is matched against branch IDs; the null-conditional yields null instead of
            // throwing when no branch matches.
            return db.Branch.Where(b => b.BranchId == Serviceid).FirstOrDefault()?.OrganisationId;

        }
    }
}
