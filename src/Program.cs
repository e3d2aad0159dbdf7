/*
 * Starts the client: it refuses to run beside another process of the same name, loads settings
 * through InitTool, shows the login dialog, and opens the main TakeMeal window only after that
 * dialog ends with OK.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Mivezo.TakeMealForm.Common;

namespace Mivezo.TakeMealForm
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // 如果已经运行的程序与当前程序类名相同 则跳出
            String thisProcName = Assembly.GetExecutingAssembly().ToString().
                                  Substring(0, Assembly.GetExecutingAssembly().ToString().IndexOf(","));

            // The name is the text before the first comma of the assembly's full name, and the
            // current process is in this list itself, so more than one entry means another copy is
            // running.
            Process[] thisProc = Process.GetProcessesByName(thisProcName);
            // A copy that is ending (as after a logout's restart) gets up to a second to exit before it counts.
            for (int i = 0; i < 10 && thisProc.Length > 1; i++)
            {
                Thread.Sleep(100);
                thisProc = Process.GetProcessesByName(thisProcName);
            }

            if (thisProc.Length > 1)
            {
                MessageBox.Show("无法同时启动多个取餐系统客户端！");
                return;
            }
            // A false Load ends the program before any window is shown.
            if (!InitTool.Instance.Load())
            {
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            login lg = new login();
            // If the login form disposed itself while being built, no dialog is shown and the main
            // window opens only if its DialogResult was already OK.
            if (!lg.IsDisposed)
            {
                lg.ShowDialog();
            }
            if (lg.DialogResult == DialogResult.OK)
            {
                Application.Run(new TakeMeal());
            }
        }
    }
}
