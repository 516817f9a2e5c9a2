// Stands in for the Uk.Org.Adcock.Parallel library (a parallel For loop from before .NET 4):
// Parallel.For hands on to System.Threading.Tasks.Parallel.For.
using System;

namespace Uk.Org.Adcock.Parallel
{
    public static class Parallel
    {
        /// <summary>
        /// Runs body(i) for every i from fromInclusive up to toExclusive - 1, in parallel, and
        /// returns when all have run.
        /// </summary>
        public static void For(int fromInclusive, int toExclusive, Action<int> body)
        {
            System.Threading.Tasks.Parallel.For(fromInclusive, toExclusive, body);
        }
    }
}
