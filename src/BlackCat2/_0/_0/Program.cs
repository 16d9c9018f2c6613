using System;
using System.Windows.Forms;
using System.Threading;
using System.Linq.Expressions;

namespace BlackCat2._0._0
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            /* ***** 二重起動確認　始め ***** */
            Mutex mt = new Mutex(false, "BlackCat2.01");
            if (!mt.WaitOne(0, false))
            {
                MessageBox.Show("アプリケーションは既に起動しています。",
                    "エラーメッセージ",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return;
            }
            /* ***** 二重起動確認　終わり ***** */

            Application.Run(new Catalina_Debug_Host.CatalinaDebuggerForm(args));

            mt.ReleaseMutex();
        }
    }
}
