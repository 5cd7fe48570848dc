/*
 * Holds one named string setting for a microsite given by its integer id.
 */
namespace zalveRen.Core.Domain.Setting
{
    public class MicrositeSetting
    {
        #region Properties

        public int MicrositeId { get; set; }

        public string SettingName { get; set; }

        public string SettingValue { get; set; }

        #endregion
    }
}
