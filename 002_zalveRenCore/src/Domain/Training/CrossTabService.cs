/*
 * Internal row pairing a service with required and achieved counts.
 */
namespace zalveRen.Core.Domain.Training
{
    class CrossTabService
    {
        public string Service { get; set; }

        public int RequiredCount { get; set; }

        public int AchievedCount { get; set; }
    }
}
