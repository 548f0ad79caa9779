/*
 * A RadioButton that paints itself from image sets. It uses checkRadioBtn when checked and
 * UnCheckRadioBtn when not, and within a set picks the disabled, pressed, hover or normal image
 * from Enabled and the IsEnter and IsDown flags. The mouse overrides keep those flags current. The
 * Text is then drawn in black starting at x = 21, cut short with "..." when it is wider than the
 * space left.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CustControls;

namespace daltavik.Controls.EditControls
{
  public  class NewRadioButton: RadioButton
    {
      /// <summary>
      /// 按钮位图类型，正常，鼠标经过，鼠标单击，不可用
      /// </summary>
        public struct BtnBmp
        {
            public Bitmap Normal;
            public Bitmap MouseDown;
            public Bitmap MouseOn;
            public Bitmap Disabled;
        }
        
        /// <summary>
        /// Pressed and hovered flags, set by the mouse overrides and read by the next OnPaint.
        /// </summary>
        private bool IsDown;
        private bool IsEnter;

        /// <summary>
        /// Only the Normal, MouseDown, MouseOn and Disabled members of these image sets are read,
        /// and only in OnPaint.
        /// </summary>
        private ControlImageA _checkRadioBtn;
         private ControlImageB _unCheckRadioBtn;
        public ControlImageA checkRadioBtn
        {
            get { return this._checkRadioBtn; }
            set { this._checkRadioBtn = value; }
        }
        public ControlImageB UnCheckRadioBtn
         {
             get { return this._unCheckRadioBtn; }
             set { this._unCheckRadioBtn = value; }
         }

        private BtnBmp YesBtn = new BtnBmp();
        private BtnBmp NoBtn = new BtnBmp();

        #region 属性

        /// <summary>
        /// 开电源图片按钮正常状态
        /// </summary>
        public Bitmap YesBtnNormal
        {
            get { return this.YesBtn.Normal; }
            set { this.YesBtn.Normal = value; }
        }

        /// <summary>
        /// 开电源图片按钮鼠标经过状态
        /// </summary>
        public Bitmap YesBtnMouseOn
        {
            get { return this.YesBtn.MouseOn; }
            set { this.YesBtn.MouseOn = value; }
        }

        /// <summary>
        /// 开电源图片按钮鼠标左键单击状态
        /// </summary>
        public Bitmap YesBtnMouseDown
        {
            get { return this.YesBtn.MouseDown; }
            set { this.YesBtn.MouseDown = value; }
        }

        /// <summary>
        /// 开电源图片按钮不可用状态
        /// </summary>
        public Bitmap YesBtnDisabled
        {
            get { return this.YesBtn.Disabled; }
            set { this.YesBtn.Disabled = value; }
        }

        /// <summary>
        /// 关电源图片按钮正常状态
        /// </summary>
        public Bitmap NoBtnNormal
        {
            get { return this.NoBtn.Normal; }
            set { this.NoBtn.Normal = value; }
        }

        /// <summary>
        /// 关电源图片按钮鼠标经过状态
        /// </summary>
        public Bitmap NoBtnMouseOn
        {
            get { return this.NoBtn.MouseOn; }
            set { this.NoBtn.MouseOn = value; }
        }

        /// <summary>
        /// 关电源图片按钮鼠标左键单击状态
        /// </summary>
        public Bitmap NoBtnMouseDown
        {
            get { return this.NoBtn.MouseDown; }
            set { this.NoBtn.MouseDown = value; }
        }

        /// <summary>
        /// 关电源图片按钮不可用状态
        /// </summary>
        public Bitmap NoBtnDisabled
        {
            get { return this.NoBtn.Disabled; }
            set { this.NoBtn.Disabled = value; }
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

      public  NewRadioButton()
        {
            InitializeComponent();
           SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
        }
        /// <summary>
        /// 绘画
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            Graphics g = pevent.Graphics;

            // Filling the clip rectangle with BackColor after base.OnPaint paints over the default
            // radio glyph and text within that area, so only the images and text below show.
            SolidBrush mybrush = new SolidBrush(BackColor);

            g.FillRectangle(mybrush, pevent.ClipRectangle);
            mybrush.Dispose();

            Point pt;
            // Centres the image vertically with a 1 px downward nudge. Example: height 24 with a
            // 13 px image gives y = (24 - 13) / 2 + 1 = 6. Without an unchecked normal image, y is
            // fixed at 5.
            if (UnCheckRadioBtn != null && UnCheckRadioBtn.Normal != null)
            { pt = new Point(0, (this.Height - UnCheckRadioBtn.Normal.Height) / 2 + 1); }
            else
            { pt = new Point(0, 5); }



            // Disabled takes priority, then hover plus pressed, then hover, then normal. An image
            // set or image that is null is skipped.
            if (!Checked)
            {

               

                if (Enabled)
                {
                    if (IsEnter)
                    {
                        if (IsDown)
                        {
                            if (UnCheckRadioBtn != null && UnCheckRadioBtn.MouseDown != null)
                                g.DrawImage(this.UnCheckRadioBtn.MouseDown, pt.X, pt.Y);
                        }
                        else
                        {
                            if (UnCheckRadioBtn != null && UnCheckRadioBtn.MouseOn != null)
                                g.DrawImage(this.UnCheckRadioBtn.MouseOn, pt.X, pt.Y);
                        }
                    }
                    else
                    {
                        if (UnCheckRadioBtn != null && UnCheckRadioBtn.Normal != null)
                        { 
                            
                            g.DrawImage(UnCheckRadioBtn.Normal, pt.X, pt.Y); }
                    }
                }
                else
                {
                    if (UnCheckRadioBtn != null && UnCheckRadioBtn.Disabled != null)
                    { g.DrawImage(UnCheckRadioBtn.Disabled, pt.X, pt.Y); }
                }
            }
            else
            {



                if (Enabled)
                {
                    if (IsEnter)
                    {
                        if (IsDown)
                        {
                            if (checkRadioBtn != null && checkRadioBtn.MouseDown != null)
                                g.DrawImage(checkRadioBtn.MouseDown, pt.X, pt.Y);
                        }
                        else
                        {
                            if (checkRadioBtn != null && checkRadioBtn.MouseOn != null)
                                g.DrawImage(checkRadioBtn.MouseOn, pt.X, pt.Y);
                        }
                    }
                    else
                    {
                        if (checkRadioBtn != null && checkRadioBtn.Normal != null)
                        { g.DrawImage(checkRadioBtn.Normal, pt.X, pt.Y); }
                    }
                }
                else
                {
                    if (checkRadioBtn != null && checkRadioBtn.Disabled != null)
                    { g.DrawImage(checkRadioBtn.Disabled, pt.X, pt.Y); }
                }




            }

           // Measured with the paint Graphics, but trimmed with a separate CreateGraphics surface
           // that is disposed before drawing.
           if (!string .IsNullOrEmpty(this.Text ))
           {
               Graphics gTemp = this.CreateGraphics();
               SizeF TextSize = g.MeasureString(this.Text, this.Font);
               SolidBrush mybrushTemp = new SolidBrush(Color.Black);
               // The text box starts 21 px from the left, after the image, and is centred
               // vertically. Example: width 100 gives 79 px for text, and height 24 with 14 px
               // text gives y = 5.
               Rectangle stringRect = new Rectangle(21, (int)((this.Height - TextSize.Height) / 2), this.Width - 21, (int)TextSize.Height);
               String str = this.Text;
               if (TextSize.Width > stringRect.Width)
               {
                   // Drops one character at a time until the text plus "..." fits. If nothing
                   // fits, the loop stops at an empty string and only "..." is drawn.
                   while (gTemp.MeasureString(str + "...", this.Font).Width > stringRect.Width && str != "")
                   {
                       str = str.Remove(str.Length - 1);
                   }
                   str += "...";
               }
               gTemp.Dispose();



               // Always drawn in black from the top-left of the box, whatever ForeColor is set to.
               g.DrawString(str, this.Font, mybrushTemp, stringRect.Location);
               mybrushTemp.Dispose();
           }
           


        }

        /// <summary>
        /// 鼠标左键按下
        /// </summary>
        /// <param name="mevent"></param>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);

            // Each flag is set after the base handler runs, so the base class still sees the state
            // it had before this event.
            IsDown = true;
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            base.OnMouseEnter(eventargs);

            IsEnter = true;
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);

            IsDown = false;
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);

            IsEnter = false;
        }
        #endregion

        #region 组件设计器生成的代码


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

        #region 组件设计器生成的代码


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
