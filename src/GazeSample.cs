/*
 * One gaze point: a timestamp with X and Y coordinates, set once by the constructor.
 */
namespace SharedClasses
{
    public class GazeSample
    {
        public long timeStamp;
        public float X;
        public float Y;

        public GazeSample(long timeStamp, float x, float y)
        {
            this.timeStamp = timeStamp;
            X = x;
            Y = y;
        }
    }
}
