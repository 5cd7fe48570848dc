/*
 * Maps a model ID to up to three document link strings: training, assessment and additional.
 */
namespace zalveRen.Core.Training
{
    public partial class BRINERIA_SimpleTrainingModelDocument
    {
        public string ModelId { get; set; }
        public string TrainingDocumentLink { get; set; }
        public string AssessmentDocumentLink { get; set; }
        public string AdditonalDocumentLink { get; set; }
    }
}
