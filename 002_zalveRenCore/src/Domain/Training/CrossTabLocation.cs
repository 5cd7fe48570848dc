/*
 * Internal row pairing a location with required and achieved counts.
 */
namespace zalveRen.Core.Domain.Training
{
    class CrossTabLocation
    {
        public string Location { get; set; }

        public int RequiredCount { get; set; }

        public int AchievedCount { get; set; }
    }
}
