/*
 * Adds a job through the logging service, then reads it back from EquipContext by the returned
 * code to check the stored caller and fault.
 */
using System.Linq;
using Xunit;
using zalveRen.Business.Service.Job;
using zalveRen.Core.Domain.Job;
using zalveRen.Data;

namespace zalveRen.Tests.Services
{
    [Collection("Database")]
    public class JobLoggingServiceTests
    {
        [Fact]
        public void AddJobToLogging_CreatesJobAndReturnsItsCode()
        {
            string code = JobLoggingService.AddJobToLogging(new JobLoggingJob
            {
                Caller = "Ward Sister",
                CallerTel = "0123 456",
                CallerEmail = "ward@example.org",
                ReportedFault = "Alarm sounds constantly",
                DeconCert = true
            });

            Assert.False(string.IsNullOrEmpty(code));
            // Single fails the test unless exactly one job has the returned code.
            var job = new EquipContext().vbJob.Single(j => j.JobCode == code);
            Assert.Equal("Ward Sister", job.Caller);
            Assert.Equal("Alarm sounds constantly", job.ReportedFault);
        }
    }
}
