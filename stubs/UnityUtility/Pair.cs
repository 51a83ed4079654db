// Stand-in for Unity 2's Microsoft.Practices.Unity.Utility.Pair<TFirst, TSecond>, which Unity 5
// no longer ships: an immutable pair of two values.
namespace Microsoft.Practices.Unity.Utility
{
    public class Pair<TFirst, TSecond>
    {
        private readonly TFirst first;
        private readonly TSecond second;

        public Pair(TFirst first, TSecond second)
        {
            this.first = first;
            this.second = second;
        }

        public TFirst First
        {
            get { return first; }
        }

        public TSecond Second
        {
            get { return second; }
        }
    }
}
