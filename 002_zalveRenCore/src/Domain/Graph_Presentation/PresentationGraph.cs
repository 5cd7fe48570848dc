/*
 * Carries graph input for display: a title, integer values, RGB colours and labels.
 */
namespace zalveRen.Core.Domain.Graph_Presentation
{
    /// <summary>
    /// A value type, so each copy is independent. Its channels are plain ints with no range check.
    /// </summary>
    public struct GraphColour
    {
        public GraphColour(int r, int g, int b)
        {
            this.R = r;
            this.G = g;
            this.B = b;
        }

        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }

    }


    public class PresentationGraph
    {

        public string GraphTitle { get; set; }

        /// <summary>
        /// Nothing here ties the lengths of Data, Colours and Labels together.
        /// </summary>
        public int[] Data { get; set; }

        public GraphColour[] Colours { get; set; }

        public string[] Labels { get; set; }
    }
}
