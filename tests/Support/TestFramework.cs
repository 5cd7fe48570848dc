// Test support: the xunit test framework of this assembly, which keeps the application settings those of
// App.config for every test (see TestRequest.KeepTestConfiguration) before any test runs.
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestFramework("zalveRen.Tests.Support.TestFramework", "zalveRen.Tests")]

namespace zalveRen.Tests.Support
{
    public class TestFramework : XunitTestFramework
    {
        public TestFramework(IMessageSink messageSink) : base(messageSink)
        {
            TestRequest.KeepTestConfiguration();
        }
    }
}
