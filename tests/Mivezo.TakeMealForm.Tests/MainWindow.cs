using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mivezo.TakeMealForm.Common;
using Xunit;

namespace Mivezo.TakeMealForm.Tests
{
    /// <summary>
    /// The main window of operator zhangwei (department D01), shown as after a login. Disposing it
    /// stops the card reading thread that its Load started.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        public readonly TakeMeal Form;

        public MainWindow()
        {
            InitTool.Instance.UserName = "张伟";
            InitTool.Instance.UserAccount = "zhangwei";
            InitTool.Instance.OrgId = "D01";
            InitTool.Instance.OrgName = "一号楼护理部";
            InitTool.Instance.AsyncQueue.Clear();
            Form = new TakeMeal();
            Form.Show();
        }

        public T Find<T>(string name) where T : Control
        {
            return Find<T>(Form, name);
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// Runs the window's messages (and so its timers) until the condition holds.
        /// </summary>
        public static void PumpUntil(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            // A reader thread that has only just started sets the flag to true again.
            Thread reader = InitTool.Instance.ReadCardThread;
            do
            {
                InitTool.Instance.IsReadCardThreadAlive = false;
            }
            while (reader != null && !reader.Join(200));
            Form.Hide();
            Form.Dispose();
        }
    }
}
