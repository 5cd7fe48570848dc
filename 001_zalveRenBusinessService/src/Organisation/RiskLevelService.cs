using System.Collections.Generic;
using System.Linq;
using zalveRen.Core.Domain.Organisation;

namespace zalveRen.Business.Service.Organisation
{
    public class RiskLevelService : EquipService
    {
        /// <summary>
        /// Get a list of active risk levels
        /// </summary>
        /// <returns>List of risk levels</returns>
        public List<RiskLevelClass> GetAllActiveRiskLevels()
        {
            // Every risk level class row is returned; there is no inactive filter here despite the
            // method name.
            return (from r in db.RiskLevelClass
                    select r).ToList();
        }
    }
}
