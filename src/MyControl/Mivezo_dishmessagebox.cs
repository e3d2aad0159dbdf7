/*
 * A small control that fills its parent, with a photo docked left and a label filling the rest.
 * Both properties pass straight through to the inner PictureBox and Label.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Mivezo.MyControl
{
    /// <summary>
    /// 磁贴中的一个菜品：图片和菜名
    /// </summary>
    public class Mivezo_dishmessagebox : UserControl
    {
        private PictureBox pictureBox_DishPhoto;
        private Label label_DishName;

        public string DishPhotoLocation
        {
            get { return this.pictureBox_DishPhoto.ImageLocation; }
            // Setting ImageLocation makes the PictureBox load the image from that path.
            set { this.pictureBox_DishPhoto.ImageLocation = value; }
        }

        public string DishName
        {
            get { return this.label_DishName.Text; }
            set { this.label_DishName.Text = value; }
        }

        public Mivezo_dishmessagebox()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pictureBox_DishPhoto = new PictureBox();
            this.label_DishName = new Label();
            this.SuspendLayout();
            this.pictureBox_DishPhoto.Dock = DockStyle.Left;
            this.pictureBox_DishPhoto.Name = "pictureBox_DishPhoto";
            this.pictureBox_DishPhoto.Size = new Size(36, 36);
            this.pictureBox_DishPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            this.label_DishName.Dock = DockStyle.Fill;
            this.label_DishName.Font = new Font(this.Font.FontFamily, 10F);
            this.label_DishName.Name = "label_DishName";
            this.label_DishName.TextAlign = ContentAlignment.MiddleLeft;
            this.Controls.Add(this.label_DishName);
            this.Controls.Add(this.pictureBox_DishPhoto);
            this.Dock = DockStyle.Fill;
            this.Name = "Mivezo_dishmessagebox";
            this.ResumeLayout(false);
        }
    }
}
