/*
 * A borderless Windows Forms login dialog: it checks an account and password against a remote
 * worker lookup, records the returned user and department in the shared InitTool instance, and
 * reports success or cancel through DialogResult. Saved settings are read from Xmlhelp when the
 * form is built and can log in automatically. After a manual login they are written back. Two
 * checkboxes keep auto-login from being on without remember-password.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mivezo.TakeMealForm.Common;
using Mivezo.TakeMealForm.Interface;

namespace Mivezo.TakeMealForm
{
    public class login : Form
    {
        private IContainer components;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private TextBox textBox_useraccount;
        private TextBox textBox_userpassword;
        private CheckBox checkBox_remberpass;
        private CheckBox checkBox_autologin;
        private Button button_submit;
        private PictureBox pictureBox3;
        private Button button_cancle;
        /// <summary>
        /// Holds the saved account, password and the two flags as strings; it is filled in the
        /// constructor and written back by the submit handler.
        /// </summary>
        private Xmlhelp xmlHelp = new Xmlhelp();

        public login()
        {
            InitializeComponent();
            this.xmlHelp.LoadLoginForm();
            // Only the exact string "true" checks a box; any other stored value leaves it
            // unchecked.
            this.checkBox_remberpass.Checked = this.xmlHelp.IsRemberPass.Equals("true");
            this.checkBox_autologin.Checked = this.xmlHelp.IsAutoLogin.Equals("true");
            if (this.checkBox_remberpass.Checked)
            {
                this.textBox_useraccount.Text = this.xmlHelp.Account;
                this.textBox_userpassword.Text = this.xmlHelp.Password;
            }
            // Auto-login uses the stored credentials. If the check fails, the form stays open for
            // manual entry.
            if (this.checkBox_autologin.Checked && this.JudgeLogin(this.xmlHelp.Account, this.xmlHelp.Password))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Builds the controls only: no saved settings are loaded and no auto-login is tried.
        /// </summary>
        public login(object j)
        {
            this.InitializeComponent();
        }

        private void button_submit_Click(object sender, EventArgs e)
        {
            if (!this.JudgeLogin(this.textBox_useraccount.Text, this.textBox_userpassword.Text))
                return;
            this.xmlHelp.Account = this.textBox_useraccount.Text;
            // When remember-password is off, an empty password is stored, so the next start has
            // nothing to auto-login with.
            this.xmlHelp.Password = this.checkBox_remberpass.Checked ? this.textBox_userpassword.Text : string.Empty;
            this.xmlHelp.IsRemberPass = this.checkBox_remberpass.Checked ? "true" : "false";
            this.xmlHelp.IsAutoLogin = this.checkBox_autologin.Checked ? "true" : "false";
            // Settings are persisted only after JudgeLogin has succeeded.
            this.xmlHelp.BackUpLoginForm();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Every false return shows a message box first, including on any exception. On true,
        /// InitTool.Instance holds the user name, account, department id and department name taken
        /// from the first entry of the response content.
        /// </summary>
        private bool JudgeLogin(string userAccount, string password)
        {
            try
            {
                if (string.IsNullOrEmpty(userAccount) || string.IsNullOrEmpty(password))
                {
                    MessageBox.Show("账号密码不能为空");
                    return false;
                }
                // The token comes from shared configuration state and is sent with every lookup.
                if (string.IsNullOrEmpty(InitTool.Instance.Token))
                {
                    MessageBox.Show("加密鉴权不能为空，请检查配置文件!s");
                    return false;
                }
                getWorkerInfoResp resp = OlderManager.getWorkerInfo(new getWorkerInfoReq
                {
                    UserName = this.textBox_useraccount.Text,
                    Password = this.textBox_userpassword.Text,
                    token = InitTool.Instance.Token
                });
                // A "false" result or null content counts as failure, and the server's message is
                // shown.
                if (resp.result.Equals("false") || resp.content == null)
                {
                    MessageBox.Show(resp.message);
                    return false;
                }
                InitTool.Instance.UserName = resp.content[0].name;
                InitTool.Instance.UserAccount = this.textBox_useraccount.Text;
                InitTool.Instance.OrgId = resp.content[0].departid;
                InitTool.Instance.OrgName = resp.content[0].departmentname;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checking auto-login forces remember-password on.
        /// </summary>
        private void checkBox_autologin_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkBox_autologin.Checked)
                return;
            this.checkBox_remberpass.Checked = true;
        }

        /// <summary>
        /// Clearing remember-password clears auto-login, so auto-login never stays on alone.
        /// </summary>
        private void checkBox_remberpass_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_remberpass.Checked)
                return;
            this.checkBox_autologin.Checked = false;
        }

        protected override void WndProc(ref Message m)
        {
            // Messages with these codes, or with this WParam, are dropped before the base handler
            // sees them.
            if (m.Msg == 163 || m.Msg == 3 || m.WParam == (IntPtr)61458)
                return;
            base.WndProc(ref m);
        }

        private void button_cancle_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.textBox_useraccount = new TextBox();
            this.textBox_userpassword = new TextBox();
            this.checkBox_remberpass = new CheckBox();
            this.checkBox_autologin = new CheckBox();
            this.button_submit = new Button();
            this.pictureBox3 = new PictureBox();
            this.button_cancle = new Button();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            ((ISupportInitialize)this.pictureBox3).BeginInit();
            this.SuspendLayout();
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox1.Image = Properties.Resources.yh;
            this.pictureBox1.Location = new Point(110, 146);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(24, 28);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox2.Image = Properties.Resources.mm1;
            this.pictureBox2.Location = new Point(110, 180);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(24, 28);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            this.textBox_useraccount.Location = new Point(153, 146);
            this.textBox_useraccount.Name = "textBox_useraccount";
            this.textBox_useraccount.Size = new Size(263, 21);
            this.textBox_useraccount.TabIndex = 2;
            this.textBox_userpassword.Location = new Point(153, 187);
            this.textBox_userpassword.Name = "textBox_userpassword";
            this.textBox_userpassword.PasswordChar = '*';
            this.textBox_userpassword.Size = new Size(263, 21);
            this.textBox_userpassword.TabIndex = 3;
            this.checkBox_remberpass.AutoSize = true;
            this.checkBox_remberpass.BackColor = Color.Transparent;
            this.checkBox_remberpass.Location = new Point(177, 215);
            this.checkBox_remberpass.Name = "checkBox_remberpass";
            this.checkBox_remberpass.Size = new Size(72, 16);
            this.checkBox_remberpass.TabIndex = 4;
            this.checkBox_remberpass.Text = "记住密码";
            this.checkBox_remberpass.UseVisualStyleBackColor = false;
            this.checkBox_remberpass.CheckedChanged += new EventHandler(this.checkBox_remberpass_CheckedChanged);
            this.checkBox_autologin.AutoSize = true;
            this.checkBox_autologin.BackColor = Color.Transparent;
            this.checkBox_autologin.Location = new Point(283, 215);
            this.checkBox_autologin.Name = "checkBox_autologin";
            this.checkBox_autologin.Size = new Size(72, 16);
            this.checkBox_autologin.TabIndex = 5;
            this.checkBox_autologin.Text = "自动登陆";
            this.checkBox_autologin.UseVisualStyleBackColor = false;
            this.checkBox_autologin.CheckedChanged += new EventHandler(this.checkBox_autologin_CheckedChanged);
            this.button_submit.BackColor = Color.Transparent;
            this.button_submit.BackgroundImage = Properties.Resources.d;
            this.button_submit.Location = new Point(172, 253);
            this.button_submit.Name = "button_submit";
            this.button_submit.Size = new Size(102, 26);
            this.button_submit.TabIndex = 6;
            this.button_submit.UseVisualStyleBackColor = false;
            this.button_submit.Click += new EventHandler(this.button_submit_Click);
            this.pictureBox3.BackColor = Color.Transparent;
            this.pictureBox3.BackgroundImage = Properties.Resources.sm;
            this.pictureBox3.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox3.Location = new Point(469, 279);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(60, 50);
            this.pictureBox3.TabIndex = 7;
            this.pictureBox3.TabStop = false;
            this.button_cancle.BackColor = Color.Transparent;
            this.button_cancle.BackgroundImage = Properties.Resources.c;
            this.button_cancle.Location = new Point(292, 253);
            this.button_cancle.Name = "button_cancle";
            this.button_cancle.Size = new Size(102, 26);
            this.button_cancle.TabIndex = 8;
            this.button_cancle.UseVisualStyleBackColor = false;
            this.button_cancle.Click += new EventHandler(this.button_cancle_Click);
            this.AcceptButton = this.button_submit;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = Properties.Resources.beij;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(564, 354);
            this.Controls.Add(this.button_cancle);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.button_submit);
            this.Controls.Add(this.checkBox_autologin);
            this.Controls.Add(this.checkBox_remberpass);
            this.Controls.Add(this.textBox_userpassword);
            this.Controls.Add(this.textBox_useraccount);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "login";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "养老膳食系统取餐平台";
            ((ISupportInitialize)this.pictureBox1).EndInit();
            ((ISupportInitialize)this.pictureBox2).EndInit();
            ((ISupportInitialize)this.pictureBox3).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
