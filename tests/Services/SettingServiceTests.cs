/*
 * Checks the setting services against the sample database. One test reads an option through a
 * static lookup, and two read microsite settings through a service instance. The last writes
 * settings through the static UpdateSetting and reads them back through a new instance. The class
 * is in the "Database" xUnit collection, so its tests never run in parallel with other tests in
 * that collection, which matters because UpdateSetting changes stored rows that other tests may
 * read.
 */
using System.Linq;
using Xunit;
using zalveRen.Business.Service.Setting;
using zalveRen.Core.Ixveren;
using Microsite = zalveRen.Business.Service.Setting.MicrositeSettingsService.Microsite;

namespace zalveRen.Tests.Services
{
    [Collection("Database")]
    public class SettingServiceTests
    {
        [Fact]
        public void GetIP2OptionByOptionName_ReadsTheOption()
        {
            Assert.Equal("directory.example.org", IP2OptionService.GetIP2OptionByOptionName(IP2OptionType.LdapServerAddress).StringValue);
        }

        [Fact]
        public void GetAllSettings_ReturnsEachSettingOfAMicrosite()
        {
            // Filters the full list by the JobLogging microsite id, so settings of other
            // microsites cannot satisfy the checks.
            var names = new MicrositeSettingsService().GetAllSettings().Where(s => s.MicrositeId == (int)Microsite.JobLogging).Select(s => s.SettingName).ToList();
            Assert.Contains("SvcBannerText", names);
            Assert.Contains("SvcFooterText", names);
        }

        [Fact]
        public void GetSettingById_ReadsASettingOfThatMicrosite()
        {
            // The enum value is passed as the id; the test only checks that the returned setting
            // belongs to that microsite.
            Assert.Equal((int)Microsite.JobLogging, new MicrositeSettingsService().GetSettingById((int)Microsite.JobLogging).MicrositeId);
        }

        [Fact]
        public void UpdateSetting_ChangesAndAddsSettings()
        {
            MicrositeSettingsService.UpdateSetting(Microsite.JobLogging, "SvcFooterText", "Call us on 1234");
            // Training has no "SvcNewSetting" among the names the test relies on, so this call
            // must add a setting rather than change one.
            MicrositeSettingsService.UpdateSetting(Microsite.Training, "SvcNewSetting", "on");

            // The instance is created after both writes, so the values are read back from storage.
            var service = new MicrositeSettingsService();
            Assert.Equal("Call us on 1234", service.GetSettingByName("SvcFooterText", Microsite.JobLogging).SettingValue);
            Assert.Equal("on", service.GetSettingByName("SvcNewSetting", Microsite.Training).SettingValue);
        }
    }
}
