namespace Mivezo.TakeMealForm
{
    partial class TakeMeal
    {

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TakeMeal));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton_Start = new System.Windows.Forms.ToolStripDropDownButton();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton_Help = new System.Windows.Forms.ToolStripDropDownButton();
            this.查看帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel_Time = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel_Word = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel_AgentName = new System.Windows.Forms.ToolStripLabel();
            this.timer_SystemTime = new System.Windows.Forms.Timer(this.components);
            this.timer_UploadPannel = new System.Windows.Forms.Timer(this.components);
            this.tabControl_MainMenu = new System.Windows.Forms.TabControl();
            this.tabPage_GetFood = new System.Windows.Forms.TabPage();
            this.panel_ButtonList = new System.Windows.Forms.Panel();
            this.panel_dishlist_6 = new System.Windows.Forms.Panel();
            this.panel_dishlist_5 = new System.Windows.Forms.Panel();
            this.panel_dishlist_4 = new System.Windows.Forms.Panel();
            this.panel_dishlist_3 = new System.Windows.Forms.Panel();
            this.panel_dishlist_2 = new System.Windows.Forms.Panel();
            this.panel_dishlist_1 = new System.Windows.Forms.Panel();
            this.tabPage_WriteCard = new System.Windows.Forms.TabPage();
            this.panel_writepage = new System.Windows.Forms.Panel();
            this.panel_oldlist = new System.Windows.Forms.Panel();
            this.textBox_oldername = new System.Windows.Forms.TextBox();
            this.button_SelectOlder = new System.Windows.Forms.Button();
            this.label_oldname = new System.Windows.Forms.Label();
            this.label_departName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView_WriteCard = new System.Windows.Forms.DataGridView();
            this.olderid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oldername = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.old = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buildno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.roomno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bedno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_writecard = new System.Windows.Forms.DataGridViewButtonColumn();
            this.timer_batchMealTaskInput = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            this.tabControl_MainMenu.SuspendLayout();
            this.tabPage_GetFood.SuspendLayout();
            this.panel_ButtonList.SuspendLayout();
            this.tabPage_WriteCard.SuspendLayout();
            this.panel_writepage.SuspendLayout();
            this.panel_oldlist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_WriteCard)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton_Start,
            this.toolStripSeparator3,
            this.toolStripDropDownButton_Help,
            this.toolStripSeparator2,
            this.toolStripLabel_Time,
            this.toolStripLabel_Word,
            this.toolStripLabel1,
            this.toolStripLabel_AgentName});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripDropDownButton_Start
            // 
            this.toolStripDropDownButton_Start.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton_Start.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.退出ToolStripMenuItem});
            resources.ApplyResources(this.toolStripDropDownButton_Start, "toolStripDropDownButton_Start");
            this.toolStripDropDownButton_Start.Name = "toolStripDropDownButton_Start";
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            resources.ApplyResources(this.退出ToolStripMenuItem, "退出ToolStripMenuItem");
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Logout_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripDropDownButton_Help
            // 
            this.toolStripDropDownButton_Help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.查看帮助ToolStripMenuItem});
            resources.ApplyResources(this.toolStripDropDownButton_Help, "toolStripDropDownButton_Help");
            this.toolStripDropDownButton_Help.Name = "toolStripDropDownButton_Help";
            // 
            // 查看帮助ToolStripMenuItem
            // 
            this.查看帮助ToolStripMenuItem.Name = "查看帮助ToolStripMenuItem";
            resources.ApplyResources(this.查看帮助ToolStripMenuItem, "查看帮助ToolStripMenuItem");
            this.查看帮助ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Help_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabel_Time
            // 
            this.toolStripLabel_Time.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel_Time.Name = "toolStripLabel_Time";
            resources.ApplyResources(this.toolStripLabel_Time, "toolStripLabel_Time");
            // 
            // toolStripLabel_Word
            // 
            this.toolStripLabel_Word.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel_Word.Name = "toolStripLabel_Word";
            resources.ApplyResources(this.toolStripLabel_Word, "toolStripLabel_Word");
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripLabel_AgentName
            // 
            this.toolStripLabel_AgentName.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel_AgentName.Name = "toolStripLabel_AgentName";
            resources.ApplyResources(this.toolStripLabel_AgentName, "toolStripLabel_AgentName");
            // 
            // timer_SystemTime
            // 
            this.timer_SystemTime.Enabled = true;
            this.timer_SystemTime.Tick += new System.EventHandler(this.timer_SystemTime_Tick);
            // 
            // timer_UploadPannel
            // 
            this.timer_UploadPannel.Enabled = true;
            this.timer_UploadPannel.Interval = 1000;
            this.timer_UploadPannel.Tick += new System.EventHandler(this.timer_UploadPannel_Tick);
            // 
            // tabControl_MainMenu
            // 
            this.tabControl_MainMenu.Controls.Add(this.tabPage_GetFood);
            this.tabControl_MainMenu.Controls.Add(this.tabPage_WriteCard);
            resources.ApplyResources(this.tabControl_MainMenu, "tabControl_MainMenu");
            this.tabControl_MainMenu.Name = "tabControl_MainMenu";
            this.tabControl_MainMenu.SelectedIndex = 0;
            this.tabControl_MainMenu.SelectedIndexChanged += new System.EventHandler(this.tabControl_MainMenu_SelectedIndexChanged);
            // 
            // tabPage_GetFood
            // 
            this.tabPage_GetFood.Controls.Add(this.panel_ButtonList);
            resources.ApplyResources(this.tabPage_GetFood, "tabPage_GetFood");
            this.tabPage_GetFood.Name = "tabPage_GetFood";
            this.tabPage_GetFood.UseVisualStyleBackColor = true;
            // 
            // panel_ButtonList
            // 
            resources.ApplyResources(this.panel_ButtonList, "panel_ButtonList");
            this.panel_ButtonList.BackgroundImage = global::Mivezo.TakeMealForm.Properties.Resources.diw;
            this.panel_ButtonList.Controls.Add(this.panel_dishlist_6);
            this.panel_ButtonList.Controls.Add(this.panel_dishlist_5);
            this.panel_ButtonList.Controls.Add(this.panel_dishlist_4);
            this.panel_ButtonList.Controls.Add(this.panel_dishlist_3);
            this.panel_ButtonList.Controls.Add(this.panel_dishlist_2);
            this.panel_ButtonList.Controls.Add(this.panel_dishlist_1);
            this.panel_ButtonList.Name = "panel_ButtonList";
            // 
            // panel_dishlist_6
            // 
            this.panel_dishlist_6.BackgroundImage = global::Mivezo.TakeMealForm.Properties.Resources.xinz2;
            resources.ApplyResources(this.panel_dishlist_6, "panel_dishlist_6");
            this.panel_dishlist_6.Name = "panel_dishlist_6";
            // 
            // panel_dishlist_5
            // 
            this.panel_dishlist_5.BackgroundImage = global::Mivezo.TakeMealForm.Properties.Resources.xinz2;
            resources.ApplyResources(this.panel_dishlist_5, "panel_dishlist_5");
            this.panel_dishlist_5.Name = "panel_dishlist_5";
            // 
            // panel_dishlist_4
            // 
            this.panel_dishlist_4.BackgroundImage = global::Mivezo.TakeMealForm.Properties.Resources.xinz2;
            resources.ApplyResources(this.panel_dishlist_4, "panel_dishlist_4");
            this.panel_dishlist_4.Name = "panel_dishlist_4";
            // 
            // panel_dishlist_3
            // 
            this.panel_dishlist_3.BackgroundImage = global::Mivezo.TakeMealForm.Properties.Resources.xinz2;
            resources.ApplyResources(this.panel_dishlist_3, "panel_dishlist_3");
            this.panel_dishlist_3.Name = "panel_dishlist_3";
            // 
            // panel_dishlist_2
            // 
            this.panel_dishlist_2.BackgroundImage = global::Mivezo.TakeMealForm.Properties.Resources.xinz2;
            resources.ApplyResources(this.panel_dishlist_2, "panel_dishlist_2");
            this.panel_dishlist_2.Name = "panel_dishlist_2";
            // 
            // panel_dishlist_1
            // 
            this.panel_dishlist_1.BackgroundImage = global::Mivezo.TakeMealForm.Properties.Resources.xinz2;
            resources.ApplyResources(this.panel_dishlist_1, "panel_dishlist_1");
            this.panel_dishlist_1.Name = "panel_dishlist_1";
            // 
            // tabPage_WriteCard
            // 
            this.tabPage_WriteCard.CausesValidation = false;
            this.tabPage_WriteCard.Controls.Add(this.panel_writepage);
            resources.ApplyResources(this.tabPage_WriteCard, "tabPage_WriteCard");
            this.tabPage_WriteCard.Name = "tabPage_WriteCard";
            this.tabPage_WriteCard.UseVisualStyleBackColor = true;
            // 
            // panel_writepage
            // 
            this.panel_writepage.BackgroundImage = global::Mivezo.TakeMealForm.Properties.Resources.diw;
            resources.ApplyResources(this.panel_writepage, "panel_writepage");
            this.panel_writepage.Controls.Add(this.panel_oldlist);
            this.panel_writepage.Name = "panel_writepage";
            // 
            // panel_oldlist
            // 
            this.panel_oldlist.BackgroundImage = global::Mivezo.TakeMealForm.Properties.Resources.kb;
            resources.ApplyResources(this.panel_oldlist, "panel_oldlist");
            this.panel_oldlist.Controls.Add(this.textBox_oldername);
            this.panel_oldlist.Controls.Add(this.button_SelectOlder);
            this.panel_oldlist.Controls.Add(this.label_oldname);
            this.panel_oldlist.Controls.Add(this.label_departName);
            this.panel_oldlist.Controls.Add(this.label1);
            this.panel_oldlist.Controls.Add(this.dataGridView_WriteCard);
            this.panel_oldlist.Name = "panel_oldlist";
            // 
            // textBox_oldername
            // 
            this.textBox_oldername.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.textBox_oldername, "textBox_oldername");
            this.textBox_oldername.Name = "textBox_oldername";
            this.textBox_oldername.TextChanged += new System.EventHandler(this.textBox_oldername_TextChanged);
            // 
            // button_SelectOlder
            // 
            resources.ApplyResources(this.button_SelectOlder, "button_SelectOlder");
            this.button_SelectOlder.Name = "button_SelectOlder";
            this.button_SelectOlder.UseVisualStyleBackColor = true;
            this.button_SelectOlder.Click += new System.EventHandler(this.button_SelectOlder_Click);
            // 
            // label_oldname
            // 
            resources.ApplyResources(this.label_oldname, "label_oldname");
            this.label_oldname.Name = "label_oldname";
            // 
            // label_departName
            // 
            resources.ApplyResources(this.label_departName, "label_departName");
            this.label_departName.Name = "label_departName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dataGridView_WriteCard
            // 
            this.dataGridView_WriteCard.AllowUserToAddRows = false;
            this.dataGridView_WriteCard.AllowUserToDeleteRows = false;
            this.dataGridView_WriteCard.AllowUserToOrderColumns = true;
            this.dataGridView_WriteCard.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_WriteCard.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_WriteCard.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_WriteCard.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.olderid,
            this.oldername,
            this.sex,
            this.old,
            this.level,
            this.buildno,
            this.roomno,
            this.bedno,
            this.button_writecard});
            resources.ApplyResources(this.dataGridView_WriteCard, "dataGridView_WriteCard");
            this.dataGridView_WriteCard.Name = "dataGridView_WriteCard";
            this.dataGridView_WriteCard.ReadOnly = true;
            this.dataGridView_WriteCard.RowTemplate.Height = 23;
            this.dataGridView_WriteCard.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_WriteCard_CellContentClick);
            // 
            // olderid
            // 
            resources.ApplyResources(this.olderid, "olderid");
            this.olderid.Name = "olderid";
            this.olderid.ReadOnly = true;
            // 
            // oldername
            // 
            resources.ApplyResources(this.oldername, "oldername");
            this.oldername.Name = "oldername";
            this.oldername.ReadOnly = true;
            // 
            // sex
            // 
            resources.ApplyResources(this.sex, "sex");
            this.sex.Name = "sex";
            this.sex.ReadOnly = true;
            // 
            // old
            // 
            resources.ApplyResources(this.old, "old");
            this.old.Name = "old";
            this.old.ReadOnly = true;
            // 
            // level
            // 
            resources.ApplyResources(this.level, "level");
            this.level.Name = "level";
            this.level.ReadOnly = true;
            // 
            // buildno
            // 
            resources.ApplyResources(this.buildno, "buildno");
            this.buildno.Name = "buildno";
            this.buildno.ReadOnly = true;
            // 
            // roomno
            // 
            resources.ApplyResources(this.roomno, "roomno");
            this.roomno.Name = "roomno";
            this.roomno.ReadOnly = true;
            // 
            // bedno
            // 
            resources.ApplyResources(this.bedno, "bedno");
            this.bedno.Name = "bedno";
            this.bedno.ReadOnly = true;
            // 
            // button_writecard
            // 
            resources.ApplyResources(this.button_writecard, "button_writecard");
            this.button_writecard.Name = "button_writecard";
            this.button_writecard.ReadOnly = true;
            this.button_writecard.Text = "确定";
            // 
            // timer_batchMealTaskInput
            // 
            this.timer_batchMealTaskInput.Enabled = true;
            this.timer_batchMealTaskInput.Interval = 60000;
            this.timer_batchMealTaskInput.Tick += new System.EventHandler(this.timer_batchMealTaskInput_Tick);
            // 
            // TakeMeal
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl_MainMenu);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TakeMeal";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TakeMeal_FormClosed);
            this.Load += new System.EventHandler(this.TakeMeal_Load);
            this.SizeChanged += new System.EventHandler(this.TakeMeal_SizeChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl_MainMenu.ResumeLayout(false);
            this.tabPage_GetFood.ResumeLayout(false);
            this.tabPage_GetFood.PerformLayout();
            this.panel_ButtonList.ResumeLayout(false);
            this.tabPage_WriteCard.ResumeLayout(false);
            this.panel_writepage.ResumeLayout(false);
            this.panel_oldlist.ResumeLayout(false);
            this.panel_oldlist.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_WriteCard)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_Start;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_Help;
        private System.Windows.Forms.ToolStripMenuItem 查看帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_AgentName;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_Word;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_Time;
        private System.Windows.Forms.Timer timer_SystemTime;

        private Common.AutoSizeFormClass asc = new Common.AutoSizeFormClass();
        private System.Windows.Forms.Panel panel_ButtonList;
        private System.Windows.Forms.Timer timer_UploadPannel;
        private System.Windows.Forms.Panel panel_dishlist_6;
        private System.Windows.Forms.Panel panel_dishlist_5;
        private System.Windows.Forms.Panel panel_dishlist_4;
        private System.Windows.Forms.Panel panel_dishlist_3;
        private System.Windows.Forms.Panel panel_dishlist_2;
        private System.Windows.Forms.Panel panel_dishlist_1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.TabControl tabControl_MainMenu;
        private System.Windows.Forms.TabPage tabPage_GetFood;
        private System.Windows.Forms.TabPage tabPage_WriteCard;
        private System.Windows.Forms.Panel panel_writepage;
        private System.Windows.Forms.DataGridView dataGridView_WriteCard;
        private System.Windows.Forms.Panel panel_oldlist;
        private System.Windows.Forms.Label label_departName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_oldname;
        private System.Windows.Forms.TextBox textBox_oldername;
        private System.Windows.Forms.Button button_SelectOlder;
        private System.Windows.Forms.DataGridViewTextBoxColumn olderid;
        private System.Windows.Forms.DataGridViewTextBoxColumn oldername;
        private System.Windows.Forms.DataGridViewTextBoxColumn sex;
        private System.Windows.Forms.DataGridViewTextBoxColumn old;
        private System.Windows.Forms.DataGridViewTextBoxColumn level;
        private System.Windows.Forms.DataGridViewTextBoxColumn buildno;
        private System.Windows.Forms.DataGridViewTextBoxColumn roomno;
        private System.Windows.Forms.DataGridViewTextBoxColumn bedno;
        private System.Windows.Forms.DataGridViewButtonColumn button_writecard;
        private System.Windows.Forms.Timer timer_batchMealTaskInput;



    }
}
