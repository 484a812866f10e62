using System;
using System.Windows.Forms;

namespace MinecraftBackup
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント。引数 (/l /c /h /s) は Form1 に渡す
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args));
        }
    }
}
