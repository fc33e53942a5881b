// Stand-in for the control processor's SIMPL# library: the thread primitives the modules declare.
// Not the real library.
using System.Threading;

namespace Crestron.SimplSharp
{
    /// <summary>
    /// Empty in this stub, unlike SIMPL#'s CCriticalSection, whose Enter and Leave lock a section.
    /// </summary>
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        private readonly AutoResetEvent signal = new AutoResetEvent( false );

        public void Close()
        {
            signal.Close();
        }

        public bool Reset()
        {
            return signal.Reset();
        }

        public bool Set()
        {
            return signal.Set();
        }

        public bool Wait( int timeOutInMs )
        {
            return signal.WaitOne( timeOutInMs );
        }
    }

    public class CMutex
    {
        private readonly Mutex mutex = new Mutex();

        public void Close()
        {
            mutex.Close();
        }

        public void ReleaseMutex()
        {
            mutex.ReleaseMutex();
        }

        public bool WaitForMutex()
        {
            return mutex.WaitOne();
        }
    }
}
