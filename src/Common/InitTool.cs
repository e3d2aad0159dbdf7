/*
 * Holds process-wide settings and shared state in one lazily created instance. Instance returns
 * the object built by the nested class. Load fills the task queue, the service URL and the token
 * from the application config. Load must succeed before QueueTask is used, because AsyncQueue
 * stays null until then. The user and organisation fields are only declared here, and this class
 * never sets them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Configuration;

namespace Mivezo.TakeMealForm.Common
{
    public class InitTool
    {
        /// <summary>
        /// 任务队列.
        /// </summary>
        public Queue AsyncQueue;
        /// <summary>
        /// 一次最大处理数.
        /// </summary>
        public int OneTimeHandleCount;

        //助老配餐系统服务Url
        public string OlderMealServiceUrl;

        //系统Token
        public string Token;

        //系统用户名
        public string UserName;

        //系统用户账号
        public string UserAccount;

        //机构Id
        public string OrgId;

        //机构名称
        public string OrgName;

        public Thread ReadCardThread;

        public bool IsReadCardThreadAlive = true;

        /// <summary>
        /// 构造函数.
        /// </summary>
        private InitTool()
        {

        }

        /// <summary>
        /// 实例.
        /// </summary>
        public static InitTool Instance
        {
            // Nested's static field is initialised only when Nested is first touched, so the
            // instance is created on the first read of Instance, and CLR type initialisation runs
            // that once.
            get { return Nested.instance; }
        }

        /// <summary>
        /// 加载初始化数据.
        /// </summary>
        /// <returns>成功返回true,失败返回flase.</returns>
        public bool Load()
        {
            try
            {
                //加载数据.
                //一次最大处理数.
                OneTimeHandleCount = 1000;
                //任务队列.
                AsyncQueue = Queue.Synchronized(new Queue(OneTimeHandleCount));

                // A missing key gives null, and calling ToString on it throws, which the catch
                // below turns into a false result.
                OlderMealServiceUrl = ConfigurationManager.AppSettings["OlderMealServiceUrl"].ToString();

                // The stored token is the MD5 of the configured value, written as 32 lowercase hex
                // characters, not the raw value.
                Token = TokenHelp.GetMd5String(ConfigurationManager.AppSettings["Token"].ToString());

                return true;
            }
            catch (Exception ex)
            {
                // Any failure shows the full exception text and returns false, but the fields
                // assigned before the failure keep their new values.
                MessageBox.Show(string.Format("读取配置信息异常[{0}]", ex));
                return false;
            }
        }

        /// <summary>
        /// 内部类.
        /// </summary>
        private class Nested
        {
            /// <summary>
            /// 实例.
            /// </summary>
            internal static readonly InitTool instance = new InitTool();
        }

    }
}
