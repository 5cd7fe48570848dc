/*
 * Loads every Equipment row through the db context inherited from EquipService and returns them as
 * a list.
 */
using System.Collections.Generic;
using System.Linq;
using zalveRen.Core.Domain.Organisation;

namespace zalveRen.Business.Service.Data
{
    public class EquipmentDataService : EquipService
    {
        public List<Equipment> GetEquipmentData()
        {
            return db.Equipment.Select(r => r).ToList();
        }
    }
}
