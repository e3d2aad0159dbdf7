/*
 * Runs a meal pickup screen that shows up to six waiting elders and their dishes, plus a tab for
 * writing elder cards. A background thread started by ReadCardInit runs M1CardHelper.Execute, and
 * InitTool.Instance holds the shared thread, flag, login and queue state. A one-second timer fills
 * empty dish slots from queued "IO|olderid" entries, using OlderManager.getMealInfo to build each
 * dish button. Clicking a button submits a meal confirmation; a failed submit is saved to
 * TakeMealDB, and a 60-second timer resubmits saved records in one batch. Switching to the
 * write-card tab stops card reading and loads the elder list; switching back starts it again.
 */
using Mivezo.MyControl;
using Mivezo.TakeMealForm.Common;
using Mivezo.TakeMealForm.Interface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace Mivezo.TakeMealForm
{
    public partial class TakeMeal : Form
    {
        #region 初始化窗体
        public TakeMeal()
        {
            // InitializeComponent must run first because it creates the tool strip label written
            // on the next line.
            InitializeComponent();
            toolStripLabel_AgentName.Text = InitTool.Instance.UserName;
        }

        /// <summary>
        /// Sizes are recorded before UpdatePannel adds any dish buttons, so the recorded layout
        /// holds only the designer controls that later resizes scale from.
        /// </summary>
        private void TakeMeal_Load(object sender, EventArgs e)
        {
            //初始化读卡服务
            ReadCardInit();
            //初始化窗体大小比列
            this.asc.controllInitializeSize(this);
            //刷新Pannel摆盘
            UpdatePannel(sender, e);
        }

        #region 读卡操作
        /// <summary>
        /// Replaces the shared reader thread. An old thread that is not in the Running state is
        /// aborted and joined before the reference is cleared. A Running thread is left alone, and
        /// its reference is simply overwritten by the new thread.
        /// </summary>
        private void ReadCardInit()
        {
            if (InitTool.Instance.ReadCardThread != null && InitTool.Instance.ReadCardThread.ThreadState != ThreadState.Running)
            {
                InitTool.Instance.ReadCardThread.Abort();
                InitTool.Instance.ReadCardThread.Join();
                InitTool.Instance.ReadCardThread = null;
            }

            // The alive flag is set before Start, so the flag is already true when the new thread
            // begins.
            InitTool.Instance.IsReadCardThreadAlive = true;

            InitTool.Instance.ReadCardThread = new Thread(new ThreadStart(CardRead));
            InitTool.Instance.ReadCardThread.Name = "Mivezo.TakeMealForm_CardRead";
            // As a background thread it does not keep the process alive once the form's foreground
            // thread ends.
            InitTool.Instance.ReadCardThread.IsBackground = true;

            InitTool.Instance.ReadCardThread.Start();

        }

        /// <summary>
        /// Logout and the switch to the write-card tab call this. Any exception is swallowed, so
        /// those callers always go on to their next step.
        /// </summary>
        private void StopReadCard()
        {
            try
            {
                M1CardHelper.Instance.StopRead();

                if (InitTool.Instance.ReadCardThread != null )
                {
                    // The flag is cleared only when a thread reference exists; the thread object
                    // itself is kept.
                    InitTool.Instance.IsReadCardThreadAlive = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Body of the reader thread. It blocks inside Execute until reading stops, and any
        /// exception ends the thread without a report.
        /// </summary>
        private static void CardRead()
        {
            try
            {
                InitTool.Instance.IsReadCardThreadAlive = true;
                M1CardHelper.Instance.Execute();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// 按照DishPannel刷新界面
        /// </summary>
        private void UpdatePannel(object sender, EventArgs e)
        {
            // Visits slots panel_dishlist_1 to panel_dishlist_6 in that order and fills each empty
            // slot from one queue entry. It returns at the first empty slot found while AsyncQueue
            // is empty, so later slots wait for the next tick.
            int queueCount = 0;

            //遍历Panel是否存在
            for (int counter = 0; counter < 6; counter++)
            {
                //获取Dish Pannel
                Control dishPanel = panel_ButtonList.Controls[String.Format("panel_dishlist_{0}", counter + 1)];

                //如果对应位置为空,刷新防空
                if (dishPanel.Controls.Count == 0)
                {
                    queueCount = InitTool.Instance.AsyncQueue.Count;
                    if (queueCount <= 0) { return; }

                    //向空位置添加一个DishButton
                    AddOneButtonInPannel(sender, e,dishPanel as Panel);
                }
            }
        }

        /// <summary>
        /// 向DishPannel中添加一个Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddOneButtonInPannel(object sender, EventArgs e, Panel p)
        {
            // Index 0 of the entry is the card IO number and index 1 is the elder id. An entry
            // without '|' throws on [1].
            string[] IOAndOlderid = QueueTask.Dequeue().Split('|');
            getMealInfoResp resp = OlderManager.getMealInfo(new getMealInfoReq()
            {
                olderid = IOAndOlderid[1],
                useraccount = InitTool.Instance.UserAccount,
                token = InitTool.Instance.Token
            });
            // The entry has already been dequeued, so a "false" result drops it and shows nothing.
            if (resp.result.Equals("false")) { return; }

            //筛选是否已经存在，如果存在，直接返回
            foreach (Control child in panel_ButtonList.Controls)
            {
                // If any slot already shows a button for this elder, the new entry is discarded,
                // so repeated entries for one elder give one button. This check runs after the
                // service call.
                if (child is Panel && child.Controls.Count > 0 && child.Controls[0] is Mivezo_DishButton && ((Mivezo_DishButton)child.Controls[0]).olderid.Equals(IOAndOlderid[1])) { return; }
            }

            //生成一个完成的在DishDutton
            Mivezo_DishButton dishButton = GetOneDishButton(IOAndOlderid[0], IOAndOlderid[1], p, sender, e, resp);
            p.Controls.Add(dishButton);
        }

        /// <summary>
        /// 生成一个完整的ControllButton
        /// </summary>
        /// <param name="IONo">卡N位</param>
        /// <param name="olderID">老人ID</param>
        /// <param name="panel">对应Panel</param>
        /// <returns>DishButton控件</returns>
        private Mivezo_DishButton GetOneDishButton(string IONo, string olderID, Panel panel, object sender, EventArgs e, getMealInfoResp resp)
        {
            //生成一个新的DishButton
            Mivezo_DishButton dishButton = new Mivezo_DishButton();
            dishButton.AutoScaleMode = AutoScaleMode.Inherit;
            dishButton.Dock = DockStyle.Fill;
            // Each button is named after its slot, for example dishBtn_panel_dishlist_3.
            dishButton.Name = string.Format("dishBtn_{0}", panel.Name);
            dishButton.AutoScroll = true;
            dishButton.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            //设置文字
            dishButton.CardIONo_Text = IONo.Length < 2 ? string.Format("0{0}", IONo) : IONo;
            dishButton.OlderNameText = resp.oldername;
            // The picture is loaded from headimg only when that path exists as a file. Otherwise a
            // sex containing 男 or 未知 gets the male placeholder, and every other value gets the
            // female one.
            if (File.Exists(resp.headimg))
            {
                dishButton.HeadImg = new PictureBox()
                {
                    Image = Image.FromStream(WebRequest.Create(resp.headimg).GetResponse().GetResponseStream())
                };
            }
            else if (resp.sex.Contains("男") || resp.sex.Contains("未知"))
            {
                dishButton.HeadImg = new PictureBox()
                {
                    ImageLocation = Path.Combine(Application.StartupPath, "Picture//work_male.png")
                };
            }
            else
            {
                dishButton.HeadImg = new PictureBox()
                {
                    ImageLocation = Path.Combine(Application.StartupPath, "Picture//work_female.png")
                };
            }
            // An empty level is shown as 能力完好 in green. Any other level text is shown in red.
            dishButton.ProtectLevelText = string.IsNullOrEmpty(resp.level) ? "能力完好" : resp.level;
            dishButton.ProtectLevelFontColor = string.IsNullOrEmpty(resp.level) || resp.level.Equals("能力完好") ? Color.Green : Color.Red;
            dishButton.TabooText = string.IsNullOrEmpty(resp.taboo) ? "无" : resp.taboo;
            // Marks with "!" a meal that has more than 8 content entries.
            dishButton.MoreWarnText = resp.content.Length > 8 ? "!" : string.Empty;

            // These three values are carried on the button for button_submit_Click to build the
            // confirmation.
            dishButton.isfree = resp.isfree;
            dishButton.olderid = olderID;
            dishButton.orderid = resp.orderid;

            //Button配置完成后的自定义类事件
            dishButton.MivezoDishButtonClick += new EventHandler(button_submit_Click);

            // Each dish goes into the first empty panel_DishButton_N of DishList. If every panel
            // is already filled, the dish is skipped.
            for (int i = 0; i < resp.content.Length; i++)
            {
                for (int j = 0; j < dishButton.DishList.Controls.Count; j++)
                {
                    if (dishButton.DishList.Controls[string.Format("panel_DishButton_{0}", j + 1)].Controls.Count == 0)
                    {
                        Mivezo_dishmessagebox dishBox = new Mivezo_dishmessagebox();
                        dishBox.DishPhotoLocation = resp.content[i].photo;
                        // When count and cost are both set, the count is appended, so dish 米饭 with
                        // count 2 shows 米饭2份. If either is null, only the dish name is shown.
                        dishBox.DishName = resp.content[i].count == null || resp.content[i].cost == null ? resp.content[i].dishname : String.Format("{0}{1}份", resp.content[i].dishname, resp.content[i].count, resp.content[i].cost);
                        dishButton.DishList.Controls[string.Format("panel_DishButton_{0}", j + 1)].Controls.Add(dishBox);
                        break;
                    }
                }

            }
            return dishButton;
        }

        /// <summary>
        /// The event sender is a Panel inside the dish button, so its Parent is the button that was
        /// clicked. The confirmation is submitted at once.
        /// </summary>
        private void button_submit_Click(object sender, EventArgs e)
        {
            if (this.Controls.Count <= 0) { return; }
            Mivezo_DishButton button = (sender as Panel).Parent as Mivezo_DishButton;

            //生成取餐确认记录
            MealConfirm mealConfirm = new MealConfirm()
            {
                useraccount = InitTool.Instance.UserAccount,
                isfree = button.isfree,
                olderid = button.olderid,
                orderid = button.orderid,
                token = InitTool.Instance.Token
            };

            //提交取餐确认
            List<MealConfirm> confirmList = new List<MealConfirm>();
            confirmList.Add(mealConfirm);
            SingleMealConfirm(confirmList);

            // Emptying the slot lets the next timer tick refill it. This happens whatever the
            // submit outcome, because a failed submit was already saved locally.
            button.Parent.Controls.Clear();
        }

        #region 自适应窗体

        /// <summary>
        /// Rescales the controls from the sizes recorded in TakeMeal_Load.
        /// </summary>
        private void TakeMeal_SizeChanged(object sender, EventArgs e)
        {
            this.asc.controlAutoSize(this);
        }
        #endregion

        #region 顶部工具栏操作

        private void ToolStripMenuItem_Logout_Click(object sender, EventArgs e)
        {
            // Logging out stops card reading, clears the user name and the saved login form, then
            // restarts the application.
            InitTool.Instance.UserName = String.Empty;
            StopReadCard();
            Xmlhelp help = new Xmlhelp();
            help.CleanUpLoginForm();
            Thread.Sleep(100);
            Application.Restart();
        }

        private void ToolStripMenuItem_Help_Click(object sender, EventArgs e)
        {
            MessageBox.Show(@"养老膳食系统取餐平台 v1.0");
        }

        #region 手动配餐添加数据库
        /// <summary>
        /// Saves one confirmation locally for timer_batchMealTaskInput_Tick to resubmit.
        /// </summary>
        private void AddDinnerConfirm(MealConfirm mealConfirm)
        {
            TakeMealDB.Instance.PutTakeMealIntoDB(mealConfirm);
        }
        #endregion

        #region 批量提交配餐
        private void SingleMealConfirm(List<MealConfirm> list)
        {
            //提交失败的确认记录存入本地数据库，由批量提交任务补交
            if (OlderManager.mealConfirm(new mealConfirmReq { comformlist = list.ToArray() }) == null)
            {
                // Only a null response counts as failure here; a response whose result is "false"
                // is not saved.
                list.ForEach(AddDinnerConfirm);
            }
        }
        /// <summary>
        /// 批量提交配餐任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_batchMealTaskInput_Tick(object sender, EventArgs e)
        {
            //读取数据库完成记录
            List<MealConfirm> list = TakeMealDB.Instance.GetTakeMealInfoList();

            //调用批量提交配餐接口
            mealConfirmResp resp = OlderManager.mealConfirm(new mealConfirmReq { comformlist = list.ToArray() });

            //提交成功后删除数据库记录，失败或被拒绝时留待下次补交
            if (resp != null && !"false".Equals(resp.result))
            {
                // Deletes exactly the records read at the start of this tick, so records saved
                // between the read and the delete stay for the next run.
                TakeMealDB.Instance.BatchDeleteTakeMealInfo(list);
            }
        }
        #endregion

        #endregion

        private void timer_SystemTime_Tick(object sender, EventArgs e)
        {
            // The Timer keeps its default Interval, so with the WinForms default of 100 ms the
            // label updates several times per second.
            toolStripLabel_Time.Text = DateTime.Now.ToString("yyyy年MM月dd日 HH时mm分ss秒");
        }

        private void timer_UploadPannel_Tick(object sender, EventArgs e)
        {
            // Runs every 1000 ms as set in the designer, so a slot emptied by a submit is refilled
            // within about a second if the queue has entries.
            UpdatePannel(sender, e);
        }

        #region 餐卡写卡
        private void tabControl_MainMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returning to the pickup tab starts a fresh reader thread through ReadCardInit.
            if (this.tabControl_MainMenu.SelectedTab.Name.Equals("tabPage_GetFood"))
            {
                ReadCardInit();
            }

            if (this.tabControl_MainMenu.SelectedTab.Name.Equals("tabPage_WriteCard"))
            {
                // Card reading is stopped before the list loads, so the reader thread does not run
                // while cards are written on this tab.
                StopReadCard();
                this.panel_oldlist_OnLoad(sender, e);
            }
        }

        private void panel_oldlist_OnLoad(object sender, EventArgs e)
        {
            label_departName.Text = InitTool.Instance.OrgName;
            Bind_dataGridView_WriteCard(sender, e);
        }

        private void Bind_dataGridView_WriteCard(object sender, EventArgs e)
        {
            // Rows are cleared before the fetch, so a failed or empty response leaves the grid
            // empty.
            this.dataGridView_WriteCard.Rows.Clear();
            int rowIndex;
            writeCardResp resp = OlderManager.writeCard(new writeCardReq { useraccount = InitTool.Instance.UserAccount, departid = InitTool.Instance.OrgId, token = InitTool.Instance.Token });
            if (resp == null || resp.result == null || resp.result.Equals("false") || resp.content == null || resp.content.Length == 0) { return; }
            string name = this.textBox_oldername.Text;
            foreach (OldInfo row in resp.content)
            {
                // The untrimmed search text is matched case-sensitively against the name and
                // case-insensitively against spell, so "zh" matches a spell of "ZhangSan". Empty
                // text keeps every row.
                if (string.IsNullOrEmpty(name) || row.oldername.Contains(name) || row.spell.ToLower().Contains(name.ToLower()))
                {
                    //在DataGridView绑定指定的列
                    rowIndex = this.dataGridView_WriteCard.Rows.Add();
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["olderid"].Value = row.olderid;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["oldername"].Value = row.oldername;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["sex"].Value = row.sex;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["old"].Value = row.old;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["level"].Value = row.level;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["buildno"].Value = row.buildno;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["roomno"].Value = row.roomno;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["bedno"].Value = row.bedno;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["button_writecard"].Value = "确定";
                }
            }

        }

        private void dataGridView_WriteCard_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the button column act. Choosing No or Cancel writes nothing.
            if (e.ColumnIndex == this.button_writecard.Index)
            {
                DialogResult odr = MessageBox.Show(string.Format("老人姓名:{0},确认写卡？", this.dataGridView_WriteCard.Rows[e.RowIndex].Cells["oldername"].Value.ToString()), "写卡确认", MessageBoxButtons.YesNoCancel);
                if (odr == DialogResult.Yes)
                {
                    string olderId = this.dataGridView_WriteCard.Rows[e.RowIndex].Cells["olderid"].Value.ToString();
                    M1CardHelper.Instance.WriteCard(olderId);
                }
            }
        }
        #endregion

        #region Find

        /// <summary>
        /// 检索指定的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_SelectOlder_Click(object sender, EventArgs e)
        {
            // Unlike Bind_dataGridView_WriteCard, the text is trimmed, and the grid is cleared
            // only after a usable response, so a failed fetch keeps the old rows.
            string name = this.textBox_oldername.Text.Trim();
            writeCardResp resp = OlderManager.writeCard(new writeCardReq { useraccount = InitTool.Instance.UserAccount, departid = InitTool.Instance.OrgId, token = InitTool.Instance.Token });
            if (resp == null || resp.result == null || resp.result.Equals("false") || resp.content == null || resp.content.Length == 0) { return; }
            this.dataGridView_WriteCard.Rows.Clear();
            int rowIndex;
            foreach (OldInfo row in resp.content)
            {
                if (string.IsNullOrEmpty(name) || row.oldername.Contains(name) || row.spell.ToLower().Contains(name.ToLower()))
                {
                    //在DataGridView绑定指定的列
                    rowIndex = this.dataGridView_WriteCard.Rows.Add();
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["olderid"].Value = row.olderid;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["oldername"].Value = row.oldername;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["sex"].Value = row.sex;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["old"].Value = row.old;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["level"].Value = row.level;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["buildno"].Value = row.buildno;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["roomno"].Value = row.roomno;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["bedno"].Value = row.bedno;
                    this.dataGridView_WriteCard.Rows[rowIndex].Cells["button_writecard"].Value = "确定";
                }
            }
        }
        #endregion

        #region 关闭窗口事件
        private void TakeMeal_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Environment.Exit ends the whole process, including the background reader thread,
            // with the current exit code.
            System.Environment.Exit(System.Environment.ExitCode);
            this.Dispose();
            this.Close();
        }
        #endregion

        #region Win程序监听
        /// <summary>
        /// 禁止移动窗体和双击标题栏
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Drops non-client double-clicks (163), move messages (0x0003), and any message whose
            // WParam is 61458, the caption-drag move command. Every other message goes to the base
            // handler.
            if (m.Msg != 163 && m.Msg != 0x0003 && m.WParam != (System.IntPtr)61458)
            {
                base.WndProc(ref m);
            }
        }
        #endregion

        /// <summary>
        /// Each keystroke reloads the list from the service and reapplies the name filter.
        /// </summary>
        private void textBox_oldername_TextChanged(object sender, EventArgs e)
        {
            panel_oldlist_OnLoad(sender, e);
        }
    }
}
