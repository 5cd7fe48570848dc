/*
 * Checks WebLayoutService on the sample layouts. The tests cover listing all layouts, filtering by
 * explorer view and loading one layout with its detail rows into the service's ds data set. They
 * also cover copying and deleting a layout, checking names, and assigning layouts and access flags
 * to a user. LayoutId finds ids by layout name, because the ids come from the database. Copy,
 * delete and the two update tests change stored rows, so the "Database" collection keeps them from
 * running in parallel with other tests in it. Reads after a change use a new service instance.
 */
using System;
using System.Linq;
using Xunit;
using zalveRen.Business.Service.User;
using zalveRen.Business.Service.WebLayout;
using zalveRen.Core.Data;
using zalveRen.Core.Ixveren;

namespace zalveRen.Tests.Services
{
    [Collection("Database")]
    public class WebLayoutServiceTests
    {
        /// <summary>
        /// Single throws when no listed layout, or more than one, has the name. Each name used here
        /// must therefore be unique among listed layouts. A layout marked deleted drops out of
        /// GetWebLayouts, so its id must be fetched before DeleteLayout runs.
        /// </summary>
        private static int LayoutId(string name)
        {
            return new WebLayoutService().GetWebLayouts().Single(l => l.WebLayoutName == name).WebLayoutId;
        }

        [Fact]
        public void GetWebLayouts_ListsLayouts()
        {
            var names = new WebLayoutService().GetWebLayouts().Select(l => l.WebLayoutName).ToList();
            Assert.Contains("SVC Asset layout", names);
            Assert.Contains("SVC Job layout", names);
        }

        [Fact]
        public void GetWebLayoutsByExplorerId_ListsOnlyThatView()
        {
            var layouts = new WebLayoutService().GetWebLayoutsByExplorerId(ExplorerView.Asset);
            Assert.Contains(layouts, l => l.WebLayoutName == "SVC Asset layout");
            // Convert.ToInt32 turns the stored view id into an int, so it can be compared with the
            // enum's value for every returned layout.
            Assert.All(layouts, l => Assert.Equal((int)ExplorerView.Asset, Convert.ToInt32(l.ExplorerViewId)));
        }

        [Fact]
        public void GetWebLayoutByLayoutId_FillsLayoutAndItsDetails()
        {
            var service = new WebLayoutService();
            // The test does not read a return value here; the call fills ds.BRINERIA_WebLayout and
            // ds.BRINERIA_WebLayoutDetails, which the next lines read.
            service.GetWebLayoutByLayoutId(LayoutId("SVC Job layout"));
            Assert.Equal("SVC Job layout", service.ds.BRINERIA_WebLayout.Single().WebLayoutName);
            // The details are ordered by Ordinal, so the expected field names are listed in that
            // order.
            Assert.Equal(new[] { "JobCode", "ReportedFault" }, service.ds.BRINERIA_WebLayoutDetails.OrderBy(d => d.Ordinal).Select(d => d.FieldName));
        }

        [Fact]
        public void CopyLayout_StoresCopyWithItsDetails()
        {
            // The copy is stored under "Copy of " plus the source name, which is how the next
            // lines find it.
            new WebLayoutService().CopyLayout(LayoutId("SVC Asset layout"));

            var service = new WebLayoutService();
            service.GetWebLayoutByLayoutId(LayoutId("Copy of SVC Asset layout"));
            Assert.Equal((int)ExplorerView.Asset, Convert.ToInt32(service.ds.BRINERIA_WebLayout[0].ExplorerViewId));
            Assert.Equal(new[] { "EquipmentCode", "SerialNo" }, service.ds.BRINERIA_WebLayoutDetails.OrderBy(d => d.Ordinal).Select(d => d.FieldName));
        }

        [Fact]
        public void DeleteLayout_MarksLayoutDeleted()
        {
            int id = LayoutId("SVC Old layout");
            new WebLayoutService().DeleteLayout(id);

            var service = new WebLayoutService();
            service.GetWebLayoutByLayoutId(id);
            // Deletion sets IsDeleted to 1 instead of removing the row, so the layout still loads
            // by id but is left out of GetWebLayouts.
            Assert.Equal(1, Convert.ToInt32(service.ds.BRINERIA_WebLayout[0].IsDeleted));
            Assert.DoesNotContain(service.GetWebLayouts(), l => l.WebLayoutId == id);
        }

        [Fact]
        public void DuplicateLayoutName_TrueOnlyForAUsedName()
        {
            var service = new WebLayoutService();
            Assert.True(service.DuplicateLayoutName("SVC Job layout"));
            Assert.False(service.DuplicateLayoutName("No such layout"));
        }

        [Fact]
        public void UpdateUserWebLayout_SetsTheLayoutsAUserSees()
        {
            int assetLayout = LayoutId("SVC Asset layout");
            int jobLayout = LayoutId("SVC Job layout");
            // The asset layout id is passed before the job layout id; the checks below then see
            // the job layout as in use, and its fields for the user's Job view.
            new WebLayoutService().UpdateUserWebLayout("SVCUSR000002", assetLayout, jobLayout);

            var service = new WebLayoutService();
            Assert.True(service.IsDisplayLayoutInUse(jobLayout));
            Assert.Equal(new[] { "JobCode", "ReportedFault" }, service.GetColumnsForUserAndView("SVCUSR000002", ExplorerView.Job).OrderBy(d => d.Ordinal).Select(d => d.FieldName));
        }

        [Fact]
        public void UpdateUserAccess_SetsEachFlag()
        {
            // The flags go in the order assets, jobs, service history, as the checks through
            // UserService below confirm.
            new WebLayoutService().UpdateUserAccess("SVCUSR000002", false, true, false);

            var users = new UserService();
            Assert.False(users.GetShowAssetsByUserId("SVCUSR000002"));
            Assert.True(users.GetShowJobsByUserId("SVCUSR000002"));
            Assert.False(users.GetShowServiceHistoryByUserId("SVCUSR000002"));
        }

        [Fact]
        public void GetAllUsers_ListsWebUsers()
        {
            // GetAllUsers rows are indexed by column name, so each row is matched on its LoginName
            // and UserName values.
            Assert.Contains(new WebLayoutService().GetAllUsers(), u => u["LoginName"].ToString() == "svcadmin" && u["UserName"].ToString() == "Ada Lovelace");
        }
    }
}
