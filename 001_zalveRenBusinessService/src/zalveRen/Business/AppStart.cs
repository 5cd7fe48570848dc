/*
 * Disables Entity Framework database initialization for EquipContext at application startup.
 */
using System.Data.Entity;
using zalveRen.Data;


namespace zalveRen.Business
{
    public static class AppStart
    {
        public static void OnAppStart()
        {
            Database.SetInitializer<EquipContext>(null);
        }
    }
}
