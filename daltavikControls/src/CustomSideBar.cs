/*
 * A UserControl that stacks CustomSideBarItem sections in PanelSideBarItem as an accordion: one
 * item is expanded to fill the spare height and each other item shrinks to a 20 px header. Items
 * enter through AddSideBarItem or SideBarItems.Add. BarAdded places them in the panel, and the
 * panel's ControlAdded hooks each item's OnExpanded to the layout routine and expands the first
 * item. Panel resizes re-run the layout for whichever item is expanded. SideBarInit is raised on
 * Load.
 */
using daltavik.Controls.EditControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace daltavik.Controls
{
    public partial class CustomSideBar : UserControl
    {
        private List<CustomSideBarItem> listItem;
        public List<CustomSideBarItem> ListItem
        {
            get { return listItem; }
            set { listItem = value; }
        }

        public CustomSideBarItems SideBarItems { get; set; }
        public delegate void _SideBarInit();
        public event _SideBarInit SideBarInit;
        public class CustomSideBarItems : List<CustomSideBarItem>
        {
            public delegate void BarAddedHandler(CustomSideBarItem bar);
            public event BarAddedHandler BarAdded;

            /// <summary>
            /// Hides List.Add rather than overriding it, so BarAdded fires only when Add is called
            /// through a CustomSideBarItems reference. Add through a List&lt;CustomSideBarItem&gt;
            /// reference, AddRange and Insert raise nothing.
            /// </summary>
            public new void Add(CustomSideBarItem Bar)
            {
                base.Add(Bar);
                if (BarAdded != null)
                    BarAdded(Bar);
            }
        }
        public CustomSideBar()
        {
            InitializeComponent();

            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            UpdateStyles();
            this.DoubleBuffered = true;

            PanelSideBarItem.AutoScroll = false;
            PanelSideBarItem.BackColor = System.Drawing.Color.White;
            this.SideBarItems = new CustomSideBarItems();
            this.SideBarItems.BarAdded += delegate(CustomSideBarItem bar)
            {
                // Leaves a 1 px margin on each side of the panel. Adding the item to the panel
                // fires ControlAdded, which runs the layout.
                bar.Left = 1;
                bar.Width = PanelSideBarItem.Width - 2;

                PanelSideBarItem.Controls.Add(bar);
            };

            PanelSideBarItem.ControlAdded += PanelSideBarItem_ControlAdded;
            PanelSideBarItem.SizeChanged += PanelSideBarItem_SizeChanged;
        }

        /// <summary>
        /// 侧边框大小改变时，将sidebar大小适应面版大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PanelSideBarItem_SizeChanged(object sender, EventArgs e)
        {
            // Takes the first item flagged IsExpand. If none is flagged, the resize changes no
            // layout.
            CustomSideBarItem bar = this.SideBarItems.Find(b => { return b.IsExpand; });
            if (bar != null)
            {
                bar_OnExpanded(bar);
            }
        }

        /// <summary>
        /// 添加子元素时，对子项进行初始化侧边栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PanelSideBarItem_ControlAdded(object sender, ControlEventArgs e)
        {
            // Runs on every add, so the first item is expanded again each time, whichever item was
            // open before. SideBarItems is never empty here because BarAdded fires after base.Add.
            SideBarItems[0].IsExpand = true;
            this.SideBarItems[0].innerPanel.Select();

            CustomSideBarItem bar = e.Control as CustomSideBarItem;
            bar.OnExpanded += new CustomSideBarItem.ExpandedHandler(bar_OnExpanded);
            bar_OnExpanded(this.SideBarItems[0]);
        }

        /// <summary>
        /// 根据展开的子项来调整item的宽度、高度和位置
        /// </summary>
        /// <param name="sender"></param>
        private void bar_OnExpanded(CustomSideBarItem sender)
        {
            // Each of the other items keeps a 20 px header and 2 px is kept for the border.
            // Example: panel height 381 with 3 items gives 381 - 2*20 - 2 = 339. Every control in
            // the panel must be a CustomSideBarItem.
            sender.Height = (PanelSideBarItem.Height - ((PanelSideBarItem.Controls.Count - 1) * 20)) - 2;//,保留收缩的高度,并减去边框和顶部差距,留给展开项扩展
            int top = 0;
            for (int i = 0; i < PanelSideBarItem.Controls.Count; i++)
            {
                CustomSideBarItem bar = PanelSideBarItem.Controls[i] as CustomSideBarItem;
                bar.Width = PanelSideBarItem.Width - 2;
                bar.Top = top;
                // Items are stacked in Controls order. With the second of three expanded, the tops
                // are 0, 20 and 359. The sender's own IsExpand is not set here.
                if (!bar.Equals(sender))
                {
                    bar.IsExpand = false;
                    top += 20;
                }
                else
                {
                    top += sender.Height;
                }
                bar.Invalidate();
            }
        }

        private void CustomSideBar_Load(object sender, EventArgs e)
        {
            if (SideBarInit != null)
                SideBarInit();
        }

        /// <summary>
        /// A null array adds nothing. Each item is added in order, and each add runs the full
        /// layout again.
        /// </summary>
        public void AddSideBarItem(params CustomSideBarItem[] Bars)
        {
            if (Bars == null)
                return;

            for (int i = 0; i < Bars.Length; i++)
            {
                this.SideBarItems.Add(Bars[i]);
            }
        }
    }
}
