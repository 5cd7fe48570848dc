/*
 * Base for services that each create their own EquipContext when constructed.
 */
using zalveRen.Data;

namespace zalveRen.Business.Service
{
    public abstract class EquipService
    {
        protected EquipContext db;

        public EquipService()
        {
            db = new EquipContext();
        }
    }
}
