/*
 * A scrolling panel whose CustomMenuItem children are positioned, painted and selected by the
 * panel itself. Adding an item hooks its Paint and MouseClick events to this panel and restacks
 * every item, and a client-size change restacks them at the new width. A click marks the clicked
 * item selected and repaints every child.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace daltavik.Controls
{
    /// <summary>
    /// 标题列表：装 CustomMenuItem 的面板。Items are stacked top-down in Controls order, one row of
    /// ItemHeight each at full width. CustomMenuItem draws nothing itself: this list paints each
    /// item (thumbnail, caption, duration, selected state) and selects an item on click
    /// (Panelstate = 2; at most one item holds 2).
    /// </summary>
    public class CustomMenu : Panel
    {
        /// <summary>
        /// Row height for every item; with 60 the thumbnail drawn in item_Paint sits at y 15.
        /// </summary>
        private const int ItemHeight = 60;

        public CustomMenu()
        {
            this.AutoScroll = true;
            this.BackColor = Color.White;
            // Double buffering keeps the repaint of all items after a click from flickering.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.ControlAdded += new ControlEventHandler(CustomMenu_ControlAdded);
        }

        #region 子项
        private void CustomMenu_ControlAdded(object sender, ControlEventArgs e)
        {
            CustomMenuItem item = e.Control as CustomMenuItem;
            // Other controls added to the panel get no handlers and are also skipped by
            // LayoutItems.
            if (item == null) return;
            item.Paint += new PaintEventHandler(item_Paint);
            item.MouseClick += new MouseEventHandler(Ca_MouseClick);
            LayoutItems();
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            LayoutItems();
        }

        /// <summary>
        /// 按顺序自上而下排列子项
        /// </summary>
        private void LayoutItems()
        {
            // AutoScrollPosition.Y is zero or negative, so rows keep their place in the scrolled
            // content: scrolled 120 px down, the first item goes to -120 and the third to 0.
            int top = this.AutoScrollPosition.Y;
            foreach (Control c in this.Controls)
            {
                if (!(c is CustomMenuItem)) continue;
                // Rows take ClientSize.Width, so when a scrollbar appears and narrows the client
                // area, OnClientSizeChanged restacks them at the narrower width.
                c.SetBounds(0, top, this.ClientSize.Width, ItemHeight);
                top += ItemHeight;
            }
        }

        /// <summary>
        /// 选中子项
        /// </summary>
        public void Ca_MouseClick(object sender, MouseEventArgs e)
        {
            CustomMenuItem item = sender as CustomMenuItem;
            if (item == null) return;
            item.Panelstate = 2;
            // 其他项的状态被直接改回 0，全部重画
            foreach (Control c in this.Controls)
            {
                c.Invalidate();
            }
        }
        #endregion

        #region 绘制
        private void item_Paint(object sender, PaintEventArgs e)
        {
            CustomMenuItem item = sender as CustomMenuItem;
            Graphics g = e.Graphics;
            Rectangle rect = item.ClientRectangle;
            bool selected = item.Panelstate == 2;
            using (SolidBrush back = new SolidBrush(selected ? Color.FromArgb(204, 224, 250) : Color.White))
                g.FillRectangle(back, rect);
            g.DrawLine(Pens.Gainsboro, 0, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
            if (selected) g.DrawRectangle(Pens.SteelBlue, 0, 0, rect.Width - 1, rect.Height - 1);

            Rectangle thumb = new Rectangle(8, (rect.Height - 30) / 2, 41, 30);
            if (item.Thumbnail != null)
                g.DrawImage(item.Thumbnail, thumb);
            else
                g.FillRectangle(Brushes.DimGray, thumb);
            g.DrawRectangle(Pens.Gray, thumb);

            // The caption starts right of the thumbnail; Math.Max keeps the width from going
            // negative when the row is narrower than 60 px.
            Rectangle caption = new Rectangle(55, 6, Math.Max(0, rect.Width - 60), 20);
            TextRenderer.DrawText(g, item.Caption, this.Font, caption, Color.Black,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            // Fractions of a second are dropped, and TotalHours keeps counting past a day: 90061
            // seconds shows as 25:01:01.
            TimeSpan ts = TimeSpan.FromSeconds((int)item.FileDuration);
            string duration = string.Format("{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
            // The duration is placed 8 px right of the item's AudioStreamBtn, so it follows that
            // button's position.
            TextRenderer.DrawText(g, duration, this.Font, new Point(item.AudioStreamBtn.Right + 8, item.AudioStreamBtn.Top + 4), Color.DimGray);
        }
        #endregion
    }
}
