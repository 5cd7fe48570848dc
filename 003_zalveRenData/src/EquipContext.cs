/*
 * Entity Framework code-first context that maps domain classes onto tables of the database named
 * by EquipConnectionString, the same entry DataHelper reads. The constructor swaps in that
 * connection string before first use, and the DbSet properties expose the queryable sets.
 * OnModelCreating fixes table names and primary keys when EF builds the model, which it does once
 * per context type and then caches. Queries through the sets depend on those keys for change
 * tracking and identity resolution.
 */
using System.Data.Entity;
using zalveRen.Core.Domain.Setting;
using System.Configuration;
using zalveRen.Core.Domain.Organisation;
using zalveRen.Core.Domain.User;
using zalveRen.Core.Domain.Filtering;
using zalveRen.Core.Domain.Job;
using zalveRen.Core.Domain.Tasks;
using zalveRen.Core.Domain.Document;
using zalveRen.Core.Domain.Userlk;
using zalveRen.Core.Training;
using zalveRen.Core.Domain.Training;
using zalveRen.Core.Job;
using zalveRen.Core.Domain.Models;
using zalveRen.Core.Common;
using zalveRen.Core.Grid;
using zalveRen.Core.Filter;

namespace zalveRen.Data
{
    public class EquipContext : DbContext
    {
        /// <summary>
        /// The parameterless base constructor picks a connection by convention, and assigning the
        /// configured string here replaces it before any query runs. A missing
        /// EquipConnectionString entry throws NullReferenceException when the context is
        /// constructed.
        /// </summary>
        public EquipContext()
        {
            Database.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString;
        }

        /// <summary>
        /// The sets are virtual so a derived or mocked context can override them. Table names come
        /// from the entity class name or a ToTable call, not from these property names. For
        /// example, SparePartJob maps through SparePartJobView to BRINERIA_SparePartJob, and
        /// UserGroupLink maps to UserGrouplk.
        /// </summary>
        public virtual DbSet<ExplorerQFView> ExplorerQFView { get; set; }
        public virtual DbSet<IP2Option> IP2Option { get; set; }
        public virtual DbSet<Personnel> Personnel { get; set; }
        public virtual DbSet<vbPersonnel> vbPersonnel { get; set; }
        public virtual DbSet<User> User { get; set; }
        public virtual DbSet<ExplorerDocument> ExplorerDocument { get; set; }
        public virtual DbSet<Location> Location { get; set; }
        public virtual DbSet<Site> Site { get; set; }
        public virtual DbSet<Branch> Branch { get; set; }
        public virtual DbSet<CompetenceGroup> CompetenceGroup { get; set; }
        public virtual DbSet<CompetenceGroupPersonnel> CompetenceGroupPersonnel { get; set; }
        public virtual DbSet<CompetenceGroupModel> CompetenceGroupModel { get; set; }
        public virtual DbSet<CompetenceGroupTNA> CompetenceGroupTNA { get; set; }
        public virtual DbSet<vsCompetenceGroupTNA> vsCompetenceGroupTNA { get; set; }
        public virtual DbSet<CompetenceType> CompetenceType { get; set; }
        public virtual DbSet<PersonnelCompetenceStatus> PersonnelCompetenceStatus { get; set; }
        public virtual DbSet<Model> Model { get; set; }
        public virtual DbSet<vbModel> vbModel { get; set; }
        public virtual DbSet<RiskLevelClass> RiskLevelClass { get; set; }
        public virtual DbSet<Equipment> Equipment { get; set; }
        public virtual DbSet<Core.Domain.Organisation.Organisation> Organisation { get; set; }
        public virtual DbSet<CustomControl> CustomControl { get; set; }
        public virtual DbSet<SparePartJobView> SparePartJob { get; set; }
        public virtual DbSet<JobTask> JobTask { get; set; }
        public virtual DbSet<MicrositeSetting> MicroSiteSettings { get; set; }
        public virtual DbSet<UserGrouplk> UserGroupLink { get; set; }
        public virtual DbSet<BRINERIA_TrainingPasswordResetRequest> BRINERIA_TrainingPasswordResetRequest { get; set; }
        public virtual DbSet<BRINERIA_UserSummaryForSimple> BRINERIA_UserSummaryForSimple { get; set; }
        public virtual DbSet<BRINERIA_TrainingUserManagement> BRINERIA_TrainingUserManagement { get; set; }
        public virtual DbSet<TrainingUser> TrainingUser { get; set; }
        public virtual DbSet<BRINERIACompetenceGroupManagers> BRINERIACompetenceGroupManagers { get; set; }
        public virtual DbSet<ExplorerFilter> ExplorerFilter { get; set; }
        public virtual DbSet<ExplorerGridColumn> ExplorerGridColumn { get; set; }
        public virtual DbSet<vbJob> vbJob { get; set; }
        public virtual DbSet<vbSparePart> vbSparePart { get; set; }
        public virtual DbSet<SparePartLocation> SparePartLocation { get; set; }
        public virtual DbSet<SparePartJobStatus> SparePartJobStatus { get; set; }
        public virtual DbSet<Budget> Budget { get; set; }
        public virtual DbSet<Group> Group { get; set; }
        public virtual DbSet<vsCompetenceGroupModel> vsCompetenceGroupModel { get; set; }
        public virtual DbSet<BRINERIA_SimpleTrainingModelDocument> BRINERIA_SimpleTrainingModelDocument { get; set; }
        public virtual DbSet<ExplorerDocumentLink> ExplorerDocumentLink { get; set; }
        public virtual DbSet<BRINERIA_PersonnelCompetenceFlexibleFramework> BRINERIA_PersonnelCompetenceFlexibleFramework { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this line EF would map Budget to a table named Budgets. With the convention
            // removed, each entity that has no ToTable call uses its exact class name, such as
            // Personnel, Site or Budget.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();
            // TNARecord has no DbSet but is added to the model by this call. The order of its
            // composite key, PersonnelId then ModelId, is the order Find expects its values:
            // Find(personnelId, modelId).
            modelBuilder.Entity<TNARecord>().HasKey(t => new { t.PersonnelId, t.ModelId });
            modelBuilder.Entity<ExplorerQFView>().HasKey(t => t.ExplorerQFViewID).ToTable("ExplorerQFView");
            modelBuilder.Entity<IP2Option>().HasKey(t => t.OptionId);
            modelBuilder.Entity<Personnel>().HasKey(t => t.PersonnelId);
            modelBuilder.Entity<vbPersonnel>().HasKey(t => t.PersonnelId);
            modelBuilder.Entity<User>().HasKey(t => t.UserId);
            modelBuilder.Entity<ExplorerDocument>().HasKey(t => t.DocumentId);
            modelBuilder.Entity<Location>().HasKey(t => t.LocationId);
            modelBuilder.Entity<Site>().HasKey(t => t.SiteID);
            modelBuilder.Entity<Branch>().HasKey(t => t.BranchId);
            modelBuilder.Entity<CompetenceGroup>().HasKey(t => t.CompetenceGroupId);
            modelBuilder.Entity<CompetenceGroupPersonnel>().HasKey(t => t.CompetenceGroupPersonnelId);
            modelBuilder.Entity<CompetenceGroupModel>().HasKey(t => t.CompetenceGroupModelId);
            modelBuilder.Entity<CompetenceGroupTNA>().HasKey(t => t.CompetenceGroupTNAId);
            // EF needs a key on every entity it tracks. PK does not fit the Id or ClassNameId
            // naming convention, so this HasKey call is what makes the type mappable; the same
            // applies to Pk, OptionId and the other unconventional key names here.
            modelBuilder.Entity<vsCompetenceGroupTNA>().HasKey(t => t.PK);
            modelBuilder.Entity<CompetenceType>().HasKey(t => t.CompetenceTypeId);
            modelBuilder.Entity<PersonnelCompetenceStatus>().HasKey(t => t.PersonnelCompetenceStatusId);
            modelBuilder.Entity<BRINERIA_TrainingPasswordResetRequest>().HasKey(t => t.RequestId);
            modelBuilder.Entity<Model>().HasKey(t => t.ModelId);
            modelBuilder.Entity<vbModel>().HasKey(t => t.ModelId);
            modelBuilder.Entity<RiskLevelClass>().HasKey(t => t.RiskLevelClassId);
            modelBuilder.Entity<Equipment>().HasKey(t => t.EquipmentID);
            modelBuilder.Entity<Core.Domain.Organisation.Organisation>().HasKey(t => t.OrganisationID);
            modelBuilder.Entity<CustomControl>().HasKey(t => t.Id).ToTable("BRINERIA_CustomControl");
            modelBuilder.Entity<SparePartJobView>().HasKey(t => t.SparePartJobId).ToTable("BRINERIA_SparePartJob");
            // The schema is written into the name, so JobTask maps to vbJobTask in dbo. The other
            // ToTable calls give only a table name and use the default schema.
            modelBuilder.Entity<JobTask>().HasKey(t => t.JobTaskId).ToTable("dbo.vbJobTask");
            modelBuilder.Entity<MicrositeSetting>().HasKey(t => t.MicrositeId).ToTable("BRINERIA_MicrositeSettings");
            // Only PersonnelId forms the key, so EF treats it as unique. If several rows share a
            // PersonnelId, a query yields the same tracked instance for each of them. The same
            // rule holds for UserGrouplk on UserId, BRINERIA_TrainingUserManagement on PersonnelId
            // and BRINERIA_SimpleTrainingModelDocument on ModelId.
            modelBuilder.Entity<BRINERIA_UserSummaryForSimple>().HasKey(t => t.PersonnelId);
            modelBuilder.Entity<UserGrouplk>().HasKey(t => t.UserId).ToTable("UserGrouplk");
            modelBuilder.Entity<BRINERIA_TrainingUserManagement>().HasKey(t => t.PersonnelId);
            modelBuilder.Entity<TrainingUser>().HasKey(t => t.TrainingUserId).ToTable("BRINERIA_TrainingUser");
            modelBuilder.Entity<BRINERIACompetenceGroupManagers>().HasKey(t => t.CompetenceGroupManagerId);
            modelBuilder.Entity<ExplorerFilter>().HasKey(t => t.ExplorerFilterId);
            modelBuilder.Entity<ExplorerGridColumn>().HasKey(t => t.Id);
            modelBuilder.Entity<vbJob>().HasKey(t => t.JobId);
            modelBuilder.Entity<vbSparePart>().HasKey(t => t.SparePartId);
            modelBuilder.Entity<SparePartLocation>().HasKey(t => t.SparePartLocationId);
            modelBuilder.Entity<SparePartJobStatus>().HasKey(t => t.SparePartJobStatusId);
            modelBuilder.Entity<Budget>().HasKey(t => t.BudgetId);
            modelBuilder.Entity<Group>().HasKey(t => t.GroupId);
            modelBuilder.Entity<vsCompetenceGroupModel>().HasKey(t => t.Pk);
            modelBuilder.Entity<ExplorerDocumentLink>().HasKey(t => t.DocumentLinkId);
            modelBuilder.Entity<BRINERIA_SimpleTrainingModelDocument>().HasKey(t => t.ModelId);
            // Like TNARecord, a row is identified by the pair of columns, so each PersonnelId can
            // appear once per ModelId. Find takes PersonnelId first, then ModelId.
            modelBuilder.Entity<BRINERIA_PersonnelCompetenceFlexibleFramework>().HasKey(p => new { p.PersonnelId, p.ModelId });
        }
    }
}
