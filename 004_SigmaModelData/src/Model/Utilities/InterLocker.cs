using System.Threading;

namespace Sigma.Model.Utilities
{
    /// <summary>
    /// A non-blocking lock: CheckLockAndSetIfFree takes it only if nobody holds it, so a second
    /// caller is turned away instead of waiting.
    /// </summary>
    public class InterLocker
    {
        private int mLocked = 0;

        public bool CheckLockAndSetIfFree()
        {
            return Interlocked.CompareExchange(ref mLocked, 1, 0) == 0;
        }

        public void ReleaseLock()
        {
            Interlocked.Exchange(ref mLocked, 0);
        }

        public void ForceSetToLock()
        {
            Interlocked.Exchange(ref mLocked, 1);
        }

        public bool IsFree()
        {
            return Interlocked.CompareExchange(ref mLocked, 0, 0) == 0;
        }
    }
}
