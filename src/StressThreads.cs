/*
 * Loads the processor by running twelve background threads that each spin in a counting loop until
 * told to stop. StressThreads owns the array and starts or stops the threads one at a time with a
 * 100 ms pause between each, so Start blocks its caller for about 1.2 seconds. Stopping only
 * clears each thread's flag, and a thread ends once it finishes its current loop pass.
 */
using System.Threading;

namespace LeoClockGui
{
    public class StressThreads
    {
        #region Member variables
        bool _running;
        StressThread[] _threads;
        #endregion

        public StressThreads()
        {
            // create stress threads
            _threads = new StressThread[12];
            for (int i = 0; i < _threads.Length; i++)
            {
                _threads[i] = new StressThread();
            }
        }

        public void Start()
        {
            // Because of this guard, a repeated Start does nothing until Stop has run.
            if (!_running)
            {
                _running = true;

                foreach (StressThread t in _threads)
                {
                    Thread.Sleep(100);
                    t.Start();
                }
            }
        }

        public void Stop()
        {
            if (_running)
            {
                foreach (StressThread t in _threads)
                {
                    Thread.Sleep(100);
                    t.Stop();
                }

                _running = false;
            }
        }
    }

    public class StressThread
    {
        #region Member variables
        Thread _thread;
        bool _running;
        #endregion

        #region Public interface
        /// <summary>
        /// Start the stress test.
        /// </summary>
        public void Start()
        {
            if (!_running)
            {
                _running = true;

                // start thread
                _thread = new Thread(Work);
                _thread.IsBackground = true;
                _thread.Priority = ThreadPriority.Normal;
                _thread.Start();
            }
        }

        /// <summary>
        /// Stop stress test.
        /// </summary>
        public void Stop()
        {
            _running = false;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Work that will be done in an infinite loop.
        /// </summary>
        private void Work()
        {
            while (_running)
            {
                for (int i = 0; i < 100000; i++) { }
                // Gives up the rest of the time slice so other ready threads can run between busy
                // passes.
                Thread.Sleep(0);
            }
        }
        #endregion
    }
}
