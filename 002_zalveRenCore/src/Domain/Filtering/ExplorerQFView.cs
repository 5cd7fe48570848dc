/*
 * Pairs a view id with a search target, an ordinal position and criteria text.
 */
namespace zalveRen.Core.Domain.Filtering
{
    public class ExplorerQFView
    {
        public int ExplorerQFViewID { get; set; }

        public string SearchIn { get; set; }

        public int ViewId { get; set; }

        public int Ordinal { get; set; }

        public string Criteria { get; set; }
    }

}
