/*
 * A PictureBox-based button that tracks hover, pressed and released flags from mouse events and
 * repaints on every change. OnPaint resolves one image for the current state from the optional
 * background set and one from the button's own set, draws them in that order, then centres the
 * Text over both. On click, a DialogResult other than None is passed to the owning form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace daltavik.Controls
{
    /// <summary>
    /// 图片按钮：按状态（正常、鼠标经过、按下、弹起、不可用）显示对应的图片，文字居中画在图片上。
    /// A state without an image falls back to NormalImage; with no image at all a plain button
    /// face is drawn so the Text still reads.
    /// </summary>
    public class ImageButton : PictureBox
    {
        /// <summary>
        /// 一组按钮状态图片
        /// </summary>
        public class ImageType
        {
            /// <summary>
            /// Used for BackControlImage; the disabled member here is named DisableImage, while the
            /// button's own property is DisabledImage.
            /// </summary>
            public Image NormalImage { get; set; }
            public Image HoverImage { get; set; }
            public Image DownImage { get; set; }
            public Image UpImage { get; set; }
            public Image DisableImage { get; set; }
        }

        #region 变量
        private bool isHover;
        private bool isDown;
        /// <summary>
        /// isUp is set on release and cleared only when the mouse leaves, so after a click, while
        /// the pointer stays over the button, UpImage replaces HoverImage.
        /// </summary>
        private bool isUp;
        #endregion

        #region 属性
        public Image NormalImage { get; set; }
        public Image HoverImage { get; set; }
        public Image DownImage { get; set; }
        public Image UpImage { get; set; }
        public Image DisabledImage { get; set; }

        /// <summary>
        /// 背景图片组：按同一状态画在按钮图片之下
        /// </summary>
        public ImageType BackControlImage { get; set; }

        public object ButtonState { get; set; }

        /// <summary>
        /// 不为 None 时，点击按钮把它交给所在窗体的 DialogResult
        /// </summary>
        public DialogResult DialogResult { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; this.Invalidate(); }
        }
        #endregion

        public ImageButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DialogResult = DialogResult.None;
        }

        #region 绘制
        /// <summary>
        /// 取当前状态的图片：不可用、按下、弹起、经过，缺图时用正常图
        /// </summary>
        private Image StateImage(Image normal, Image hover, Image down, Image up, Image disabled)
        {
            Image img = null;
            // Priority is disabled, then pressed, then hover; whichever image that picks, if it is
            // null, NormalImage is used, so a pressed button with no DownImage shows NormalImage,
            // not HoverImage.
            if (!Enabled) img = disabled;
            else if (isDown) img = down;
            else if (isHover) img = isUp && up != null ? up : hover;
            // When normal is null too the result is null, which OnPaint handles by drawing the
            // plain face.
            return img ?? normal;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // base.OnPaint draws the PictureBox's own Image first, so anything set there ends up
            // beneath the state images.
            base.OnPaint(pe);
            Graphics g = pe.Graphics;
            Rectangle rect = this.ClientRectangle;
            if (BackControlImage != null)
            {
                Image back = StateImage(BackControlImage.NormalImage, BackControlImage.HoverImage, BackControlImage.DownImage, BackControlImage.UpImage, BackControlImage.DisableImage);
                // Both layers are stretched over the whole client rectangle, so the background set
                // only shows through transparent parts of the foreground image.
                if (back != null) g.DrawImage(back, rect);
            }
            Image img = StateImage(NormalImage, HoverImage, DownImage, UpImage, DisabledImage);
            if (img != null)
            {
                g.DrawImage(img, rect);
            }
            else
            {
                // 没有皮肤图片：画一个普通按钮面，保证按钮看得见
                Color face = isDown ? Color.FromArgb(200, 210, 225) : isHover ? Color.FromArgb(229, 236, 246) : Color.FromArgb(240, 240, 240);
                using (SolidBrush brush = new SolidBrush(face))
                    g.FillRectangle(brush, rect);
                // Width - 1 and Height - 1 keep the right and bottom edges of the outline inside
                // the client area.
                g.DrawRectangle(Pens.Gray, 0, 0, rect.Width - 1, rect.Height - 1);
            }
            if (!string.IsNullOrEmpty(this.Text))
            {
                // A fully transparent ForeColor (alpha 0) falls back to black so the text stays
                // visible; disabled text is always gray.
                Color fore = !Enabled ? Color.Gray : (ForeColor.A == 0 ? Color.Black : ForeColor);
                TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
                TextRenderer.DrawText(g, this.Text, this.Font, rect, fore, flags);
            }
        }
        #endregion

        #region 鼠标状态
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            isHover = true;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving clears all three flags, so a press dragged off the button does not show as
            // pressed when the pointer comes back.
            isHover = isUp = isDown = false;
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button gives the pressed look, but OnMouseUp clears isDown and sets
            // isUp for any button.
            if (e.Button == MouseButtons.Left)
            {
                isDown = true;
                this.Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            isDown = false;
            isUp = true;
            this.Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Repainting here lets StateImage switch to or from the disabled image as soon as
            // Enabled changes.
            this.Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (this.DialogResult != DialogResult.None)
            {
                Form form = this.FindForm();
                // This runs after the Click handlers raised by base.OnClick; on a modal form,
                // setting DialogResult then closes it.
                if (form != null) form.DialogResult = this.DialogResult;
            }
        }
        #endregion
    }
}
