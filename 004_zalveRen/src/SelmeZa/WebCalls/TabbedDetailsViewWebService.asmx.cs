/*
 * Backs a tabbed job details page with script-callable web methods: it keeps the last open tab per
 * page in a cookie, searches spare parts, adds and removes them on a job, and feeds cascading
 * drop-downs and page fields. Most drop-down methods read the session user id, call
 * DropDownDataListService.GetLookupDataList with a lookup kind and an optional filter name and
 * value, sort by DisplayName, put a blank entry first when the list is non-empty, and return
 * Json.NET text. The record lookups run a named query with an @pk parameter and return first-row
 * columns as a positional string array, or null. The class holds no fields; state lives only in
 * the session and cookies.
 */
namespace zalveRen.SelmeZa.WebCalls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Web;
    using System.Web.Script.Serialization;
    using System.Web.Services;
    using zalveRen.Business.Service;
    using zalveRen.Business.Service.Job;
    using zalveRen.Business.Service.Organisation;
    using zalveRen.Business.Service.User;
    using zalveRen.Core.Common;
    using zalveRen.Core.Domain.Job;
    using zalveRen.Core.Domain.StockControl;
    using zalveRen.Core.Extention;
    using Newtonsoft.Json;
    using zalveRen.Core.WebUser;
    using zalveRen.Core.Ixveren;
    using zalveRen.Data;

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class TabbedDetailsViewWebService : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns the current session's user id, or an empty string when there is no session, so
        /// lookups still run without a signed-in user; every caller is a session-enabled method,
        /// which is what lets the session be read here.
        /// </summary>
        private string GetUserId()
        {
            SelmeZaSession session = SelmeZaSessionService.GetCurrentSession();
            string userId = "";
            if (session != null)
            {
                userId = session.UserId;
            }
            return userId;
        }

        // COOKIE METHODS
        [WebMethod]
        public void SaveTabCookie(string page, string tab)
        {
            // Only the part before the first dot names the cookie, so "JobDetails.aspx" becomes
            // "JobDetails"; GetTabCookie trims the same way, so both methods agree on the name. A
            // page name with no dot is used whole.
            page = page.Split('.')[0];
            HttpCookie cookie = new HttpCookie(page);
            // The hash is stripped, so "#spares" is stored as "spares"; no expiry is set, so the
            // browser keeps it only as a session cookie.
            cookie.Value = tab.Replace("#", "");

            this.Context.Response.Cookies.Add(cookie);
        }

        [WebMethod]
        public string GetTabCookie(string page)
        {
            page = page.Split('.')[0];
            string result = "";
            // A cookie the request did not send yields null here, and the method then returns the
            // empty string.
            if (this.Context.Request.Cookies[page] != null)
            {
                result = this.Context.Request.Cookies[page].Value;
            }
            return result;
        }

        // SPAREPARTS
        [WebMethod(EnableSession = true)]
        public List<object> SearchForSpareParts(string searchParam)
        {
            List<object> resultList = new List<object>();
            // A blank or whitespace search returns an empty list without querying.
            if (String.IsNullOrWhiteSpace(searchParam)) return resultList;

            // The lookup is called with an empty user id and only the search text; every other
            // filter slot is null.
            DataTable dataTable = DropDownDataListService.GetLookupData("", ExplorerLookup.SparePart, searchParam
                                                                      , null, null, null, null
                                                                      , null, null, null, null
                                                                      , null, null, null, null
                                                                      , null, null, null, null
                                                                      , null, null, null, null);

            foreach (DataRow row in dataTable.Rows)
            {
                // Columns are read by position, not by name, so the lookup's column order must
                // stay fixed; position 4 is skipped. Each row becomes an anonymous object that the
                // script service serializes by property name.
                resultList.Add(new
                {
                    SparePartId = row[0].ToString(),
                    PartCode = row[1].ToString(),
                    ShortName = row[2].ToString(),
                    Description = row[3].ToString(),
                    SupplierCode = row[5].ToString(),
                    PartNumber = row[6].ToString(),
                    PartGroup = row[7].ToString(),
                    SubGroup = row[8].ToString()
                });
            }
            return resultList;
        }

        
        [WebMethod(EnableSession = true)]
        public SparePartJobView GetSparePartEditData(string JobId, string SparePartJobId)
        {
            // Both ids are trimmed before comparing, so padded key values still match; null is
            // returned when the job has no spare part line with that id.
            return new SparePartJobService().GetAllByJobId(JobId).Where(j => j.SparePartJobId.Trim() == SparePartJobId.Trim()).FirstOrDefault();
        }

        [WebMethod(EnableSession = true)]
        public List<SparePartJobView> GetDataForSparePartOverviewTable(string JobId)
        {
            List<SparePartJobView> results = new SparePartJobService().GetAllByJobId(JobId);

            foreach (SparePartJobView v in results)
            {
                // Total falls back step by step: with a unit price it is price times quantity, a
                // missing quantity counting as 1 (price 12.50 and no quantity gives 12.50);
                // without a price it is 0 when a quantity exists and 1 when neither exists. The
                // last fallback means Total always has a value, which the cast on the next line
                // relies on.
                v.Total = v.UnitPrice * (v.Quantity ?? 1) ?? (v.Quantity * 0 ?? 1);
                // Gross adds the VAT percentage on top, a missing VAT counting as 0: Total 10 and
                // UnitPriceVAT 20 gives 10 + 10 * 0.2 = 12.
                v.TotalGross = (double)(v.Total + v.Total * (decimal)((v.UnitPriceVAT ?? 0) / 100));
            }
            return results;
        }

        //DropDown data is created here
        [WebMethod(EnableSession = true)]
        public string GetDataForSparePartBinDD(string SparePartId)
        {
            // A spare part id narrows the bin locations to that part; without one, the lookup runs
            // with no filter.
            List<DropDownDataList> resultData;
            if (!String.IsNullOrWhiteSpace(SparePartId))
                resultData = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.SparePartLocationLookup, "", "SparePart", SparePartId);
            else
                resultData = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.SparePartLocationLookup, "", null, null);
            // Sorting and then inserting a blank first entry gives the drop-down an empty choice
            // at the top; an empty result stays empty, with no blank entry added.
            List<DropDownDataList> result = resultData.OrderBy(d => d.DisplayName).ToList();

            if (result.Count > 0)
            {
                result.Insert(0, new DropDownDataList() { Id = "", DisplayName = "" });
            }

            // The list is returned already serialized, so a script caller receives JSON text to
            // parse rather than an object.
            return JsonConvert.SerializeObject(result);
        }

        [WebMethod(EnableSession = true)]
        public string GetDataForSparePartBudgetDD()
        {
            // Budgets here and statuses below pass the same fixed filter arguments and share the
            // sort, blank-first and serialize steps of the bin list.
            var Budgets = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Budget, "", "Active", "Dummy", "Active1", "Dummy");
            List<DropDownDataList> result = Budgets.OrderBy(d => d.DisplayName).ToList();

            if (result.Count > 0)
            {
                result.Insert(0, new DropDownDataList() { Id = "", DisplayName = "" });
            }

            return JsonConvert.SerializeObject(result);
        }

        [WebMethod(EnableSession = true)]
        public string GetDataForSparePartStatusDD()
        {
            var SparePartStatus = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.SparePartJobStatus, "", "Active", "Dummy", "Active1", "Dummy");
            List<DropDownDataList> result = SparePartStatus.OrderBy(d => d.DisplayName).ToList();
            if (result.Count > 0)
            {
                result.Insert(0, new DropDownDataList() { Id = "", DisplayName = "" });
            }
            return JsonConvert.SerializeObject(result);
        }

     


        [WebMethod(EnableSession = true)]
        public void AddSparePartToJob(SparePartJobView SparePart, string JobId, bool StockPart)
        {
            // The job id from the call always overrides any JobId in the posted part.
            SparePart.JobId = JobId;
          
            // A non-stock part has its catalogue id and bin cleared, and a stock part has its
            // free-text name cleared, so the part passed to the service carries only one of the
            // two identities.
            if (StockPart == false)
            {
                // Set ShortName to NonStockPart - this overwrites any writing done to the ShortName field and saves the data in ShortName..
                SparePart.SparePartId = SparePart.SparePartLocationId = null;
                SparePart.SparePartShortName = SparePart.NonStockPart;
            }
            else
            {
                SparePart.NonStockPart = null;
            }
           SparePartJobService spService = new SparePartJobService();

            spService.AddSparePart(SparePart);
        }

        [WebMethod(EnableSession = true)]
        public void RemoveSparePartFromJob(string SparePartJobId)
        {
            SparePartJobService spService = new SparePartJobService();
            
            // Takes a SparePartJobId, the key GetSparePartEditData matches on, not a SparePartId.
            spService.DeleteSparePart(SparePartJobId);
        }

        [WebMethod(EnableSession = true)]
        public vbSparePart GetDataForSparePart(string SparePartId)
        {
            var sp = new SparePartJobService();
            
            // Unlike GetSparePartEditData, this reads by SparePartId rather than by job line.
            return  sp.GetSparePartbyId(SparePartId);
        }



        [WebMethod(EnableSession = true)]
        public string UpdateLocationDropDownData(string partCode)
        {
            List<DropDownDataList> Results;
            // The value, though named partCode, is sent as the "Site" filter; a blank value leaves
            // locations unfiltered.
            if (!string.IsNullOrWhiteSpace(partCode))

                Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Location, "", "Active", "Dummy", "Site", partCode);
             else
                Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Location, "", "Active", "Dummy", null, null);


          var results =Results.OrderBy(d => d.DisplayName).ToList();

            if (results.Count > 0)
            {
                results.Insert(0, new DropDownDataList() { Id = "", DisplayName = "" });
            }

            return JsonConvert.SerializeObject(results);
        }

        [WebMethod(EnableSession = true)]
        public string UpdateSiteDropDownData(string partCode)
        {
            List<DropDownDataList> Results;
            // Sites are filtered by "Location" when a value is given, otherwise unfiltered.
            if (!string.IsNullOrWhiteSpace(partCode))

                Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Site, "", "Active", "Dummy", "Location", partCode);
            else
                Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Site, "", "Active", "Dummy", null, null);
          var  results=Results.OrderBy(d => d.DisplayName).ToList();

            if (results.Count > 0)
            {
                results.Insert(0, new DropDownDataList() { Id = "", DisplayName = "" });
            }

            return JsonConvert.SerializeObject(results);
        }

        [WebMethod(EnableSession = true)]
        public string UpdateProviderDropDownData(string partCode)
        {
            // Unlike its neighbours, this always passes the "Branch" filter, even when partCode is
            // blank or null.
            var Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Organisation, "", "Active", "Dummy", "Branch", partCode);


            var results = Results.OrderBy(d => d.DisplayName).ToList();

            if (results.Count > 0)
            {
                results.Insert(0, new DropDownDataList() { Id = "", DisplayName = "" });
            }

            return JsonConvert.SerializeObject(results);
        }

        [WebMethod]
        public string UpdateProviderDropDownValue(string serviceId)
        {
            var service = new OrganisationService();

           // Maps a service id to an organisation id through OrganisationService; the method is
           // not session-enabled and needs no user id.
           return service.GetOrganisationIdFromServiceId(serviceId);
        }

        [WebMethod(EnableSession = true)]
        public string UpdateBranchDropDownData(string partCode)
        {
            List<DropDownDataList> Results;
            // Branches are filtered by "Organisation" when a value is given, otherwise unfiltered.
            if (!string.IsNullOrWhiteSpace(partCode))

                Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Branch, "", "Active", "Dummy", "Organisation", partCode);
            else
                Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Branch, "", "Active", "Dummy", null, null);
            var results = Results.OrderBy(d => d.DisplayName).ToList();
            if (results.Count > 0)
            {
                results.Insert(0, new DropDownDataList() { Id = "", DisplayName = "" });
            }

            return JsonConvert.SerializeObject(results);
        }

        [WebMethod(EnableSession = true)]
        public string UpdateModelDropDownData(string brandCode = null, string categoryCode = null)
        {
            List<DropDownDataList> Results;
            // Four cases: brand and category both given add two filter pairs, one given adds just
            // its pair, and neither leaves models unfiltered. Whitespace-only values count as
            // absent.
            if (!string.IsNullOrWhiteSpace(brandCode) && !string.IsNullOrWhiteSpace(categoryCode))
                Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Model, "", "Active", "Dummy", "Brand", brandCode, "Category", categoryCode);
            else if (!string.IsNullOrWhiteSpace(brandCode))
                Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Model, "", "Active", "Dummy", "Brand", brandCode);
            else if (!string.IsNullOrWhiteSpace(categoryCode))
                Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Model, "", "Active", "Dummy", "Category", categoryCode);

            else
                Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Model, "", "Active", "Dummy", null, null);
            var results = Results.OrderBy(d => d.DisplayName).ToList();
            if (results.Count > 0)
            {
                results.Insert(0, new DropDownDataList() { Id = "", DisplayName = "" });
            }

            return JsonConvert.SerializeObject(results);
        }

        [WebMethod(EnableSession = true)]
        public string UpdateCategoryDropDownData(string partCode)
        {
            // Always filtered by "Brand", even when partCode is blank.
            List<DropDownDataList> Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Category, "", "Active", "Dummy", "Brand", partCode);

            var results = Results.OrderBy(d => d.DisplayName).ToList();

            if (results.Count > 0)
            {
                results.Insert(0, new DropDownDataList() { Id = "", DisplayName = "" });
            }

            return JsonConvert.SerializeObject(results);
        }

        [WebMethod(EnableSession = true)]
        public string UpdateCategoryViaModelDropDownData(string partCode)
        {
            List<DropDownDataList> Results;
            // Categories here and brands below are filtered by "Model" when a value is given,
            // otherwise unfiltered.
            if (!string.IsNullOrWhiteSpace(partCode))

                Results = DropDownDataListService.GetLookupDataList(GetUserId(),  ExplorerLookup.Category, "", "Active", "Dummy", "Model", partCode);
            else
                Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Category, "", "Active", "Dummy", null, null);

            var results = Results.OrderBy(d => d.DisplayName).ToList();

            if (results.Count > 0)
            {
                results.Insert(0, new DropDownDataList() { Id = "", DisplayName = "" });
            }

            return JsonConvert.SerializeObject(results);
        }

        [WebMethod(EnableSession = true)]
        public string UpdateBrandDropDownData(string partCode)
        {
            List<DropDownDataList> Results;
            if (!string.IsNullOrWhiteSpace(partCode))

                Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Brand, "", "Active", "Dummy", "Model", partCode);
            else
                Results = DropDownDataListService.GetLookupDataList(GetUserId(), ExplorerLookup.Brand, "", "Active", "Dummy", null, null);

            var results = Results.OrderBy(d => d.DisplayName).ToList();

            if (results.Count > 0)
            {
                results.Insert(0, new DropDownDataList() { Id = "", DisplayName = "" });
            }

            return JsonConvert.SerializeObject(results);
        }


        [WebMethod]
        public string[] UpdatePageData(string partCode)
        {

            //qGetModelInfo
            string query = "qGetModelInfo ";
            List<SqlParameter> param = new List<SqlParameter>();
            // A null code is sent as DBNull so the parameter is still bound.
            param.Add(new SqlParameter("@pk", (object)partCode ?? DBNull.Value));
            DataTable results = DataHelper.ExecuteDataTable(query, param);

            // Only the first row is read, in fixed positions: 0 BrandId, 1 CategoryId, 2
            // RiskLevelId, 3 RBMLikelihood, 4 RBMConsequence. Null comes back when there is no
            // table or no row.
            if (results != null && results.Rows.Count > 0)
                return new String[] { results.Rows[0]["BrandId"].ToString(), results.Rows[0]["CategoryId"].ToString(), results.Rows[0]["RiskLevelId"].ToString(), results.Rows[0]["RBMLikelihood"].ToString(), results.Rows[0]["RBMConsequence"].ToString() };


            return null;
        }

        [WebMethod]
        public string[] UpdateSiteProviderServiceDropDownData(string LocationId)
        {
            string query = "qGetLocationInfo ";
            List<SqlParameter> param = new List<SqlParameter>();
            param.Add(new SqlParameter("@pk", (object)LocationId ?? DBNull.Value));
            DataTable results = DataHelper.ExecuteDataTable(query, param);

            // Fixed positions: 0 SiteId, 1 OrganisationId, 2 BranchId; null when there is no table
            // or no row.
            if (results != null && results.Rows.Count > 0)
                return new String[] { results.Rows[0]["SiteId"].ToString(), results.Rows[0]["OrganisationId"].ToString(), results.Rows[0]["BranchId"].ToString() };

            return null;
        }


        [WebMethod]
        public string[] UpdateJobPageData(string partCode)
        {
            // The same code is used as @pk for the equipment info query and as EquipmentId for the
            // serial number query.
            string query = "qGetJobEquipmentInfo ";
            List<SqlParameter> param = new List<SqlParameter>();
            param.Add(new SqlParameter("@pk", (object)partCode ?? DBNull.Value));
            DataTable results = DataHelper.ExecuteDataTable(query, param);

            // The query text is built from constants only; the id goes in through @EquipmentId.
            // Both queries run before either result is checked.
            string query2 = "SELECT TOP 1 SerialNo FROM dbo.Equipment WHERE " + "EquipmentId = @EquipmentId";
            List<SqlParameter> param2 = new List<SqlParameter>();
            param2.Add(new SqlParameter("@EquipmentId", (object)partCode ?? DBNull.Value));
            DataTable results2 = DataHelper.GetDataTable(query2, param2);

            if (results == null)
                return null;

            // An array comes back only when both queries returned rows: the serial number at
            // position 0, then sixteen fields from the first query in fixed order, seventeen in
            // all. Otherwise the method returns null.
            if (results != null && results2 != null && results.Rows.Count > 0 && results2.Rows.Count > 0)
                return new String[] { results2.Rows[0]["SerialNo"].ToString(), results.Rows[0]["BrandShortName"].ToString(), results.Rows[0]["ModelShortName"].ToString(), results.Rows[0]["CategoryShortName"].ToString(), results.Rows[0]["OrganisationShortName"].ToString(), results.Rows[0]["BranchShortName"].ToString(), results.Rows[0]["SiteShortName"].ToString(), results.Rows[0]["LocationShortName"].ToString(), results.Rows[0]["SupportLevelId"].ToString(), results.Rows[0]["JobPriorityId"].ToString(), results.Rows[0]["PatientId"].ToString(), results.Rows[0]["TechnicianId"].ToString(), results.Rows[0]["LastSeenDate"].ToString(), results.Rows[0]["WarrantyEndsDate"].ToString(), results.Rows[0]["TeamId"].ToString(), results.Rows[0]["BudgetId"].ToString(), results.Rows[0]["CustomerId"].ToString() };

            return null;
        }


    }
}
