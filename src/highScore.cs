/*
 * A score entry with a name, a time and the file it belongs to.
 */
namespace SharedClasses
{
    public class highScore
    {
        public string Name;
        public double Time;
        public string filename;
        /// <summary>
        /// The time is shown with two decimals, so "P1" with 12.5 gives "P1 - 12.50".
        /// </summary>
        public string Display => $"{Name} - {Time:F2}";

        public highScore(string name, double time, string filename)
        {
            Name = name;
            Time = time;
            this.filename = filename;
        }
    }
}
