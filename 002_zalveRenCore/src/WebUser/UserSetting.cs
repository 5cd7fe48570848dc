/*
 * Pairs a named setting's value and data type with the HTML control, and the property name, that
 * it is shown through.
 */
using System.Web.UI.HtmlControls;

namespace zalveRen.Core.WebUser
{
    public class UserSetting
    {
        public string SettingName { get; set; }
        public string SettingValue { get; set; }
        public string DataType { get; set; }
        public HtmlGenericControl WebControl { get; set; }
        public string WebControlProperty { get; set; }
    }
}
