/*
 * Runs MainForm on a main thread raised to AboveNormal priority, above the Normal priority that
 * each stress thread gets.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace LeoClockGui
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {

            Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;

            Application.Run(new MainForm());
        }
    }
}
