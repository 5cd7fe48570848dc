namespace zalveRen.Tests.Site
{
    /// <summary>Values of Database/09_sample_data.sql (sign-ins as in Database/README.md).</summary>
    public static class SampleData
    {
        public const string User = "demo";
        public const string Password = "demo123";
        public const string UserShortName = "Dana Demo";
        public const string InactiveUser = "olduser";
        public const string InactivePassword = "old123";
        public const string UserWithoutPersonnel = "nopers";
        public const string UserWithoutPersonnelPassword = "nopers1";
        /// <summary>A user of the Viewers group: may see assets and jobs, not add or edit them.</summary>
        public const string Viewer = "north";
        public const string ViewerPassword = "north123";

        public const string DocumentId = "DOC001";
        public const string DocumentFileName = "MX450 service manual.txt";
        public const string DocumentText = "MX450 service manual\r\nSee section 4 for battery replacement.\r\n";

        /// <summary>Markup in the query string: request validation throws inside the page.</summary>
        public const string FailingRequest = "Document.aspx?ID=%3Cb%3E";
    }
}
