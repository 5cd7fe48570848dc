/*
 * Internal row of plain properties: a person's names with provider, service, site and location,
 * integer counts, and one numbered set of model name, required level, achieved level and Ok text.
 */
using System;

namespace zalveRen.Core.Domain.Training
{
    class CrossTabTNA
    {
        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string Provider { get; set; }

        public string Service { get; set; }

        public string Site { get; set; }

        public string Location { get; set; }

        public int RequiredCount { get; set; }

        public int AchievedCount { get; set; }

        public int PCCompliant { get; set; }

        public String ModelName1 { get; set; }

        public String RequiredLevel1 { get; set; }

        public String AchievedLevel1 { get; set; }

        public String Ok1 { get; set; }
    }
}
