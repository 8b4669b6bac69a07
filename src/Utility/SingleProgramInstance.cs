using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace com.talnelin.MotorBuddy.Utility
{
    /// <summary>
    /// Tells whether this is the only running instance of the program, through a named mutex
    /// </summary>
    public class SingleProgramInstance : IDisposable
    {
        private const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        private Mutex m_mutex;
        private bool m_owned;

        public SingleProgramInstance(string identifier)
        {
            m_mutex = new Mutex(true, identifier, out m_owned);
        }

        public bool IsSingleInstance
        {
            get { return m_owned; }
        }

        /// <summary>
        /// Brings the window of the instance already running to the front
        /// </summary>
        public void RaiseOtherProcess()
        {
            Process current = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id != current.Id)
                {
                    ShowWindowAsync(process.MainWindowHandle, SW_RESTORE);
                    SetForegroundWindow(process.MainWindowHandle);
                    break;
                }
            }
        }

        public void Dispose()
        {
            if (m_owned)
            {
                m_mutex.ReleaseMutex();
            }
            m_mutex.Close();
        }
    }
}
