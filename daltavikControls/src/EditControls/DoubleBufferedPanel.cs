/*
 * A Panel with AllPaintingInWmPaint and OptimizedDoubleBuffer set, so painting goes through an
 * off-screen buffer and the separate background erase is skipped, which reduces flicker.
 * InitializeComponent gives it a transparent background and a default size of 201x162.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace daltavik.Controls.EditControls
{
    /// <summary>
    /// 双缓冲 Panel
    /// </summary>
    public class DoubleBufferedPanel : Panel
    {
        #region 组件设计器生成的代码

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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RectangularBox
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "RectangularBox";
            this.Size = new System.Drawing.Size(201, 162);
            this.ResumeLayout(false);

        }

        #endregion
        public DoubleBufferedPanel()
        {
            InitializeComponent();
            // The styles are set after InitializeComponent, so they apply on top of the designer
            // defaults.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
