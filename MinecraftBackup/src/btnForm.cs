/*
 * Provides console logging and stopwatch timing whose calls compile only in DEBUG builds, plus two
 * property bags for backup progress and backup arguments. Start must come before Stop, since both
 * use one shared static stopwatch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MinecraftBackup
{
    internal static class DebugLog
    {
        /// <summary>
        /// Calls, including the evaluation of their arguments, are removed at compile time unless
        /// DEBUG is defined.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void Start()
        {
            // Reset comes first so each timing starts at zero rather than adding to earlier runs.
            sw.Reset();
            sw.Start();
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void Stop()
        {
            // The stopwatch is read here but keeps running.
            TimeSpan ts = sw.Elapsed;
            Console.WriteLine(ts);
            System.Media.SystemSounds.Beep.Play();
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void Show(string str)
        {
            Console.WriteLine("DEBUG:\t" + str);
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void Show(object obj)
        {
            Console.WriteLine("ODEBUG:\t" + obj.ToString());
        }

        private static System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
    }

    class BackupProgress
    {
        
        //終了までの数
        public int endCount { get; set; }
        //実行ファイル名
        public string fileName { get; set; }

        public int endListViewItem { get; set; }
    }

    class BackupArgument
    {
        public int Count { get; set; }
        public List<string> ListViewItem { get; set; }
        public string CopyDirectry { get; set; }
    }
}
