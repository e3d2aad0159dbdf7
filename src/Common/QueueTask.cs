/*
 * Static helpers that add string items to and take them from the shared
 * InitTool.Instance.AsyncQueue. Both show errors in a message box instead of throwing.
 * InitTool.Load has to run first; if it has not, AsyncQueue is null and the resulting exception is
 * caught and shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Mivezo.TakeMealForm.Common
{
    public class QueueTask
    {
        /// <summary>
        /// 数据入队.
        /// </summary>
        /// <param name="number">元素.</param>
        /// <returns>存在返回true,异常返回false,失败返回false.</returns>
        public static bool Enqueue(string number)
        {
            try
            {
                //检查为空.
                if (string.IsNullOrEmpty(number))
                {
                    // Null or empty input is refused quietly with false, so an empty string is
                    // never queued and Dequeue's empty result can mean only "nothing taken".
                    return false;
                }

                InitTool.Instance.AsyncQueue.Enqueue(number);
            }
            catch (Exception err)
            {
                MessageBox.Show(string.Format("数据入队异常[{0}]", err));
                return false;
            }

            return true;
        }

        /// <summary>
        /// 数据出队.
        /// </summary>
        /// <returns>存在返回元素,异常返回EMPTY,失败返回EMPTY.</returns>
        public static string Dequeue()
        {
            string result = string.Empty;
            try
            {
                //检查队列.
                if (InitTool.Instance.AsyncQueue.Count < 1)
                {
                    // An empty queue returns string.Empty here, rather than letting Queue.Dequeue
                    // throw InvalidOperationException.
                    return string.Empty;
                }

                // The "as" cast yields null for a non-string item; Enqueue in this class only ever
                // adds strings.
                result = InitTool.Instance.AsyncQueue.Dequeue() as string;
            }
            catch (Exception err)
            {
                MessageBox.Show(string.Format("数据出队异常[{0}]", err));
            }

            // After an exception, result is still string.Empty, so callers see the same value as
            // for an empty queue.
            return result;
        }
    }
}
