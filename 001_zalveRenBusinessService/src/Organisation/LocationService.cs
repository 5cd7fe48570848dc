/*
 * Queries locations through the db context inherited from EquipService: one method lists locations
 * whose Inactive flag is null or false, the other looks one up by ID.
 */
using System.Collections.Generic;
using System.Linq;
using zalveRen.Business.Service.Lookup;
using zalveRen.Core;
using zalveRen.Core.Data;
using zalveRen.Core.Domain;
using zalveRen.Data;
using Location = zalveRen.Core.Domain.Organisation.Location;

namespace zalveRen.Business.Service.Organisation
{
    public class LocationService : EquipService
    {
        public List<Location> GetActiveLocations()
        {

            
            return db.Location.Where(l => l.Inactive == null || l.Inactive == false).ToList();
        }


        public Location GetSingleLocation(string locationID)
        {
            // Returns null when no location has this ID, and takes the first match if several
            // share it.
            return db.Location.Where(l => l.LocationId == locationID).FirstOrDefault();
        }
    }
    
}
