using System.Collections.Generic;
using System.Linq;
using zalveRen.Core.Domain.Organisation;
using zalveRen.Data;

namespace zalveRen.Business.Service.Training
{
    /// <summary>
    /// Reads competence groups and a person's competence matrix (TNA) rows.
    /// </summary>
    public class CompetenceGroupService
    {
        /// <summary>
        /// The competence matrix rows of one person, across all their competence groups.
        /// </summary>
        public List<vsCompetenceGroupTNA> GetAllCompetenceGroupTNAById(string personnelId)
        {
            using (var context = new EquipContext())
            {
                return context.vsCompetenceGroupTNA.AsNoTracking().Where(t => t.PersonnelId == personnelId).ToList();
            }
        }

        /// <summary>
        /// The competence groups for which this person is named as responsible.
        /// </summary>
        public List<CompetenceGroup> GetAllCompetenceGroupsByResponsible(string personnelId)
        {
            using (var context = new EquipContext())
            {
                return context.CompetenceGroup.AsNoTracking().Where(g => g.ResponsibleId == personnelId).ToList();
            }
        }
    }
}
