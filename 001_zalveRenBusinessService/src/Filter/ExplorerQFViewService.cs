/*
 * Returns the ExplorerQFView rows of one explorer view, matched on the enum's int value and sorted
 * by Ordinal in ascending order.
 */
using System.Collections.Generic;
using System.Linq;
using zalveRen.Core.Data;
using zalveRen.Core.Domain.Filtering;
using zalveRen.Core.Ixveren;

namespace zalveRen.Business.Service.Filter
{
    public class ExplorerQFViewService : EquipService
    {
        public List<ExplorerQFView> GetExplorerQFByView(ExplorerView explorerView)
        {
            return db.ExplorerQFView.Where(qfView => qfView.ViewId == (int)explorerView).OrderBy(qfView => qfView.Ordinal).ToList();
        }
    }
}
