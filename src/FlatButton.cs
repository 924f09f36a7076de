/*
 * A flat, borderless Button in a fixed blue with white text and a hand cursor. It switches between
 * two blues as the mouse enters and leaves, and draws its text centered over the base painting.
 */
using System.Drawing;
using System.Windows.Forms;

namespace 客户端
{
    public class FlatButton : Button
    {
        private Color normalColor;
        private Color hoverColor;

        public FlatButton()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.BackColor = Color.FromArgb(100, 149, 237); // 奶蓝色系
            this.ForeColor = Color.White;
            this.Cursor = Cursors.Hand;

            // Captured after BackColor is set here, so MouseLeave always restores this blue; a
            // BackColor a caller sets later is replaced after the first hover.
            this.normalColor = this.BackColor;
            this.hoverColor = Color.FromArgb(65, 105, 225); // 深一点的奶蓝色

            this.MouseEnter += (s, e) => { this.BackColor = hoverColor; };
            this.MouseLeave += (s, e) => { this.BackColor = normalColor; };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws the text again, centered in the whole client rectangle in ForeColor, on top of
            // whatever the base painted.
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, this.ClientRectangle, this.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
