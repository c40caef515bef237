using LansaTo;

namespace LansaTo
{
    /// <summary>
    /// Stores data needed for specific information about a Curve or Lead on a ZedGraph
    /// for the graphing library.
    /// </summary>
    public class CurveTag
    {
        /// <summary>
        /// Channel is the index used in the data channel arrays.
        /// </summary>
        public int Channel;
        /// <summary>
        /// IndexOffset is the number of positions this curve's points are shifted from the data
        /// list.
        /// </summary>
        public int IndexOffset;

        public CurveTag( int channel, int indexOffset )
        {
          Channel = channel;
          IndexOffset = indexOffset;
        }
    }
}
