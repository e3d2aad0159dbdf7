/*
 * Builds a clickable tile with five labels, a picture and a 2×4 grid of eight empty panels for
 * callers to fill with dishes. Every click inside it, including on controls added later, raises
 * MivezoDishButtonClick with the inner panel as sender. The tile only stores isfree, olderid and
 * orderid for its handlers and never reads them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mivezo.MyControl
{
    /// <summary>
    /// 取餐磁贴：卡位、老人姓名、头像、护理等级、忌口和最多8个菜品；点击任意位置触发MivezoDishButtonClick，
    /// sender为磁贴内的panel_DishButton
    /// </summary>
    public class Mivezo_DishButton : UserControl
    {
        private Panel panel_DishButton;
        private Label label_CardIONo;
        private PictureBox pictureBox_HeadImg;
        private Label label_OlderName;
        private Label label_ProtectLevel;
        private Label label_Taboo;
        private Label label_MoreWarn;
        private TableLayoutPanel tableLayoutPanel_DishList;

        public event EventHandler MivezoDishButtonClick;

        public string isfree { get; set; }

        public string olderid { get; set; }

        public string orderid { get; set; }

        public string CardIONo_Text
        {
            get { return this.label_CardIONo.Text; }
            set { this.label_CardIONo.Text = value; }
        }

        public string OlderNameText
        {
            get { return this.label_OlderName.Text; }
            set { this.label_OlderName.Text = value; }
        }

        public PictureBox HeadImg
        {
            get { return this.pictureBox_HeadImg; }
            set
            {
                // The tile keeps its own PictureBox and copies the given box's ImageLocation, plus
                // its Image when there is one. The getter therefore returns the tile's box, not
                // the one that was assigned.
                this.pictureBox_HeadImg.ImageLocation = value.ImageLocation;
                if (value.Image != null)
                {
                    this.pictureBox_HeadImg.Image = value.Image;
                }
            }
        }

        public string ProtectLevelText
        {
            get { return this.label_ProtectLevel.Text; }
            set { this.label_ProtectLevel.Text = value; }
        }

        public Color ProtectLevelFontColor
        {
            get { return this.label_ProtectLevel.ForeColor; }
            set { this.label_ProtectLevel.ForeColor = value; }
        }

        public string TabooText
        {
            get { return this.label_Taboo.Text; }
            set { this.label_Taboo.Text = value; }
        }

        public string MoreWarnText
        {
            get { return this.label_MoreWarn.Text; }
            set { this.label_MoreWarn.Text = value; }
        }

        /// <summary>
        /// 菜品区，子控件为panel_DishButton_1到panel_DishButton_8
        /// </summary>
        public Control DishList
        {
            // Read-only, so callers fill the eight existing panels rather than replacing the grid.
            get { return this.tableLayoutPanel_DishList; }
        }

        public Mivezo_DishButton()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so every child already exists when the handlers
            // are wired.
            HookClick(this.panel_DishButton);
        }

        /// <summary>
        /// 磁贴内所有控件（包括之后加入的菜品）的点击都转为磁贴的点击
        /// </summary>
        private void HookClick(Control control)
        {
            control.Click += new EventHandler(this.DishButton_Click);
            // ControlAdded is hooked at every level, so a dish control dropped into a panel later,
            // and its own children, also forward their clicks.
            control.ControlAdded += new ControlEventHandler(this.DishButton_ControlAdded);
            foreach (Control child in control.Controls)
            {
                HookClick(child);
            }
        }

        private void DishButton_ControlAdded(object sender, ControlEventArgs e)
        {
            HookClick(e.Control);
        }

        private void DishButton_Click(object sender, EventArgs e)
        {
            if (this.MivezoDishButtonClick != null)
            {
                // The sender is always the inner panel, never the child that was clicked, so
                // handlers see the same object wherever the user clicks.
                this.MivezoDishButtonClick(this.panel_DishButton, e);
            }
        }

        /// <summary>
        /// Lays out a 320×300 tile. The dish grid is docked at the bottom with two 50% columns and
        /// four 25% rows. Panel i goes to column i % 2 and row i / 2, so panels 1 and 2 share the
        /// first row and 7 and 8 the last.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_DishButton = new Panel();
            this.label_CardIONo = new Label();
            this.pictureBox_HeadImg = new PictureBox();
            this.label_OlderName = new Label();
            this.label_ProtectLevel = new Label();
            this.label_Taboo = new Label();
            this.label_MoreWarn = new Label();
            this.tableLayoutPanel_DishList = new TableLayoutPanel();
            this.SuspendLayout();
            this.label_CardIONo.Font = new Font(this.Font.FontFamily, 20F, FontStyle.Bold);
            this.label_CardIONo.Location = new Point(8, 8);
            this.label_CardIONo.Name = "label_CardIONo";
            this.label_CardIONo.Size = new Size(64, 40);
            this.pictureBox_HeadImg.Location = new Point(8, 52);
            this.pictureBox_HeadImg.Name = "pictureBox_HeadImg";
            this.pictureBox_HeadImg.Size = new Size(64, 76);
            this.pictureBox_HeadImg.SizeMode = PictureBoxSizeMode.Zoom;
            this.label_OlderName.Font = new Font(this.Font.FontFamily, 14F, FontStyle.Bold);
            this.label_OlderName.Location = new Point(80, 8);
            this.label_OlderName.Name = "label_OlderName";
            this.label_OlderName.Size = new Size(190, 30);
            this.label_ProtectLevel.Font = new Font(this.Font.FontFamily, 11F);
            this.label_ProtectLevel.Location = new Point(80, 44);
            this.label_ProtectLevel.Name = "label_ProtectLevel";
            this.label_ProtectLevel.Size = new Size(230, 24);
            this.label_Taboo.Font = new Font(this.Font.FontFamily, 11F);
            this.label_Taboo.Location = new Point(80, 72);
            this.label_Taboo.Name = "label_Taboo";
            this.label_Taboo.Size = new Size(230, 52);
            this.label_MoreWarn.Font = new Font(this.Font.FontFamily, 20F, FontStyle.Bold);
            this.label_MoreWarn.ForeColor = Color.Red;
            this.label_MoreWarn.Location = new Point(276, 8);
            this.label_MoreWarn.Name = "label_MoreWarn";
            this.label_MoreWarn.Size = new Size(36, 40);
            this.tableLayoutPanel_DishList.ColumnCount = 2;
            this.tableLayoutPanel_DishList.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_DishList.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_DishList.RowCount = 4;
            for (int i = 0; i < 8; i++)
            {
                if (i < 4)
                {
                    this.tableLayoutPanel_DishList.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
                }
                Panel panel = new Panel();
                panel.Dock = DockStyle.Fill;
                panel.Margin = new Padding(1);
                panel.Name = string.Format("panel_DishButton_{0}", i + 1);
                this.tableLayoutPanel_DishList.Controls.Add(panel, i % 2, i / 2);
            }
            this.tableLayoutPanel_DishList.Dock = DockStyle.Bottom;
            this.tableLayoutPanel_DishList.Name = "tableLayoutPanel_DishList";
            this.tableLayoutPanel_DishList.Size = new Size(304, 160);
            this.panel_DishButton.BackColor = Color.White;
            this.panel_DishButton.Controls.Add(this.tableLayoutPanel_DishList);
            this.panel_DishButton.Controls.Add(this.label_MoreWarn);
            this.panel_DishButton.Controls.Add(this.label_Taboo);
            this.panel_DishButton.Controls.Add(this.label_ProtectLevel);
            this.panel_DishButton.Controls.Add(this.label_OlderName);
            this.panel_DishButton.Controls.Add(this.pictureBox_HeadImg);
            this.panel_DishButton.Controls.Add(this.label_CardIONo);
            this.panel_DishButton.Cursor = Cursors.Hand;
            this.panel_DishButton.Dock = DockStyle.Fill;
            this.panel_DishButton.Name = "panel_DishButton";
            this.panel_DishButton.Padding = new Padding(8);
            this.Controls.Add(this.panel_DishButton);
            this.Name = "Mivezo_DishButton";
            this.Size = new Size(320, 300);
            this.ResumeLayout(false);
        }
    }
}
