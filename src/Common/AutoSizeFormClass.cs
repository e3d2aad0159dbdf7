/*
 * Records the form's client size and every nested control's bounds and font size once, then
 * rescales all of them on each later call by the ratio of the current client size to that first
 * one. controllInitializeSize must run before controlAutoSize, which does nothing until then.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Mivezo.TakeMealForm.Common
{
    /// <summary>
    /// 窗体自适应：记录窗体及各控件的初始位置、大小和字号，窗体大小改变时按比例缩放。
    /// </summary>
    public class AutoSizeFormClass
    {
        private Size formSize = Size.Empty;

        private Dictionary<Control, Rectangle> oldBounds = new Dictionary<Control, Rectangle>();

        private Dictionary<Control, float> oldFontSize = new Dictionary<Control, float>();

        /// <summary>
        /// 记录窗体和其中所有控件的初始大小（只记录一次）
        /// </summary>
        public void controllInitializeSize(Control mForm)
        {
            // Later calls return here, so the baseline stays the first size seen and scaling never
            // compounds.
            if (!formSize.IsEmpty)
            {
                return;
            }
            formSize = mForm.ClientSize;
            AddControl(mForm);
        }

        private void AddControl(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                oldBounds[c] = c.Bounds;
                oldFontSize[c] = c.Font.Size;
                AddControl(c);
            }
        }

        /// <summary>
        /// 按窗体当前大小与初始大小的比例缩放控件；尚未记录初始大小时不处理
        /// </summary>
        public void controlAutoSize(Control mForm)
        {
            // A zero width or height, as on a minimized form, would give a zero scale and collapse
            // every control, so it is skipped.
            if (formSize.IsEmpty || mForm.ClientSize.Width == 0 || mForm.ClientSize.Height == 0)
            {
                return;
            }
            float scaleX = (float)mForm.ClientSize.Width / formSize.Width;
            float scaleY = (float)mForm.ClientSize.Height / formSize.Height;
            foreach (KeyValuePair<Control, Rectangle> item in oldBounds)
            {
                Rectangle r = item.Value;
                // Bounds always come from the stored original, not the current value, so rounding
                // cannot build up: X 100 at scale 1.5 becomes 150 and returns to 100 at scale 1.
                item.Key.Bounds = new Rectangle((int)(r.X * scaleX), (int)(r.Y * scaleY), (int)(r.Width * scaleX), (int)(r.Height * scaleY));
                Font font = item.Key.Font;
                // The font uses the smaller ratio so text fits both ways: width ×2 and height ×1.5
                // turn a 9pt font into 13.5pt.
                item.Key.Font = new Font(font.FontFamily, oldFontSize[item.Key] * System.Math.Min(scaleX, scaleY), font.Style, font.Unit);
            }
        }
    }
}
