using System;
using System.Drawing;
using System.Windows.Forms;

namespace daltavik.Controls
{
    /// <summary>
    /// 侧边栏的一项：20 px 的标题栏加内容面板 innerPanel。Clicking the header expands the item and
    /// raises OnExpanded, on which CustomSideBar lays the items out. A collapsed item is only its
    /// header (20 px high); the expanded height is given by CustomSideBar.
    /// </summary>
    public class CustomSideBarItem : Panel
    {
        public delegate void ExpandedHandler(CustomSideBarItem sender);
        /// <summary>
        /// 用户点击标题栏展开本项时触发
        /// </summary>
        public event ExpandedHandler OnExpanded;

        private const int HeaderHeight = 20;

        /// <summary>
        /// 内容面板
        /// </summary>
        public Panel innerPanel;
        private Button header;

        private bool isExpand;
        public bool IsExpand
        {
            get { return isExpand; }
            set
            {
                isExpand = value;
                // 收起时只剩标题栏
                if (!value) this.Height = HeaderHeight;
                header.BackColor = value ? Color.FromArgb(200, 215, 235) : Color.FromArgb(232, 236, 242);
            }
        }

        /// <summary>
        /// 标题栏文字（由 header_Paint 画出：20 px 高的按钮在 Mono 下放不下自己的文字）
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; header.Invalidate(); }
        }

        public CustomSideBarItem()
        {
            innerPanel = new Panel();
            innerPanel.Dock = DockStyle.Fill;
            innerPanel.BackColor = Color.White;
            header = new Button();
            header.Dock = DockStyle.Top;
            header.Height = HeaderHeight;
            header.FlatStyle = FlatStyle.Flat;
            header.FlatAppearance.BorderColor = Color.Silver;
            header.TabStop = false;
            header.Click += new EventHandler(header_Click);
            header.Paint += new PaintEventHandler(header_Paint);
            // 先加 Fill 的面板，再加 Top 的标题栏，停靠时标题栏在上
            this.Controls.Add(innerPanel);
            this.Controls.Add(header);
            this.Height = HeaderHeight;
            this.IsExpand = false;
        }

        private void header_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(6, 0, header.Width - 6, header.Height);
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, rect, Color.Black,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }

        private void header_Click(object sender, EventArgs e)
        {
            this.IsExpand = true;
            if (OnExpanded != null)
                OnExpanded(this);
        }
    }
}
