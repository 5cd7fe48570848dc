using Xunit;
using zalveRen.Core;
using zalveRen.Core.Ixveren;
using zalveRen.Tests.Support;

namespace zalveRen.Tests.Core
{
    public class SettingsAndFilterTests
    {
        [Fact]
        public void SettingsAreReadInTheDefaultsType()
        {
            TestRequest.KeepTestConfiguration();
            Assert.False(CommonHelper.GetConfigSetting("SMTPEnableSSL", true));
            Assert.Equal(0, CommonHelper.GetConfigSetting("SMTPPort", 25));
            // A value of another type, or none at all, gives the default (as for "JobDbObject", true).
            Assert.Equal(10, CommonHelper.GetConfigSetting("SMTPServerName", 10));
            Assert.True(CommonHelper.GetConfigSetting("NoSuchSetting", true));
            Assert.Equal("None", CommonHelper.GetConfigSetting("NoSuchSetting", "None"));
        }

        [Fact]
        public void QuickFilterTextIsUsedAsSql()
        {
            // UserFilterService.GetLookFilterAsSql builds a quick filter as an anonymous explorer filter.
            var filter = new IxverenFilter("EquipmentCode LIKE 'A%'", IxverenEntity.GetDBXEntityType(ExplorerView.Asset.ToString()), FilterClass.ExplorerAnonymousFilter);

            Assert.Equal("EquipmentCode LIKE 'A%'", filter.GetFilterAsSQL());
        }
    }
}
