/*
 * Fetches the option row whose OptionName equals the enum member's name through a context disposed
 * right after the query; null when no row matches.
 */
using System.Linq;

using zalveRen.Data;
using zalveRen.Core.Domain.Setting;
using zalveRen.Core.Ixveren;

namespace zalveRen.Business.Service.Setting
{
    public class IP2OptionService
    {

        public static IP2Option GetIP2OptionByOptionName(IP2OptionType ip2OptionType)
        {
            using (EquipContext context = new EquipContext())
            {
                return context.IP2Option.Where(q => q.OptionName == ip2OptionType.ToString()).FirstOrDefault();
            }
        }

    }
}
