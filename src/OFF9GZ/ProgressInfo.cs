/*
 * Carries a byte-count progress snapshot; the parameterless constructor instead signals
 * completion, with Finished set and both counts zero.
 */
namespace OFF9GZ
{
    public class ProgressInfo
    {
        public int Current { get; private set; }
        public int Total { get; private set; }
        public bool Finished { get; private set; }
        public ProgressInfo()
        {
            Finished = true;
        }
        public ProgressInfo(int current, int total)
        {
            Current = current;
            Total = total;
        }
    }
}
