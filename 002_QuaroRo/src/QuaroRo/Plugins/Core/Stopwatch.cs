/*
 * Wraps the framework stopwatch, which starts when this object is created. Reading
 * ElapsedMilliseconds stops it first, so every later read returns the same figure.
 */
using System.Diagnostics;

namespace QuaroRo.Plugins.Core
{
    public class Stopwatch
    {
        private readonly System.Diagnostics.Stopwatch _instance;

        private Stopwatch()
        {
            _instance = System.Diagnostics.Stopwatch.StartNew();
        }

        public static Stopwatch StartNew()
        {
            return new Stopwatch();
        }

        public long ElapsedMilliseconds
        {
            get
            {
                Stop();
                return _instance.ElapsedMilliseconds;
            }
        }

        public void Stop()
        {
            // The running check lets Stop be called any number of times, and calls after the first
            // have no further effect.
            if (_instance.IsRunning)
            {
                _instance.Stop();
            }
        }
    }
}
