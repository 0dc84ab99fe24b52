/*
 * Shows an animation in a PictureBox by drawing one image from a list, chosen by the current frame
 * index of an AnimateImage. setEventAndStart subscribes to the animation's frame-change event and
 * calls Play. Each frame change invalidates the control, and OnPaint then draws the frame at that
 * index. Both properties must be set before starting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ControlExs
{
    public class AnimatePicture : System.Windows.Forms.PictureBox
    {
        public ControlExs.AnimateImage animateImage
        {
            set { this._animateImage = value; }
            get { return this._animateImage; }
        }
        /// <summary>
        /// Frames to draw, indexed by animateImage.CurrentFrame, so the list needs more entries
        /// than the largest frame index or OnPaint throws.
        /// </summary>
        public List<Image> liImg
        {
            set { this._liImg = value; }
            get { return this._liImg; }
        }

        public AnimatePicture()
        {
            SetStyles();
        }
        private void SetStyles()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            //控件编写人员负责绘制控件的表面。
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            //控件将忽略 WM_ERASEBKGND 窗口消息以减少闪烁。
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            //控件在缓冲区上绘制，而不在绘制事件中直接绘制。这样可以使绘制效果更平滑，因为在绘制过程中屏幕不会闪烁。
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            //在调整控件大小时重绘控件。
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            //控件接受将 alpha 分量小于 255 的 BackColor 颜色值作为透明色，因此显示控件背景的颜色。
            this.UpdateStyles();
        }

        private AnimateImage _animateImage;
        private List<Image> _liImg;
        /// <summary>
        /// Stretches the current frame over the whole client area, and paints nothing while either
        /// property is null.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (animateImage != null && liImg != null)
            {
                // Locking animateImage.Image keeps drawing from overlapping other code that locks
                // the same object.
                lock (animateImage.Image)
                {
                    pe.Graphics.DrawImage(liImg[animateImage.CurrentFrame], 0, 0, this.Width, this.Height);
                }
            }
        }
        /// <summary>
        /// 手动开始播动画
        /// </summary>
        public void setEventAndStart()
        {
            if (animateImage != null && liImg != null)
            {
                // Removed first, so repeated calls keep one handler.
                animateImage.OnFrameChanged -= new EventHandler(animateImage_OnFrameChanged);
                animateImage.OnFrameChanged += new EventHandler(animateImage_OnFrameChanged);
                animateImage.Play();
            }
        }

        void animateImage_OnFrameChanged(object sender, EventArgs e)
        {
            // Only queues a repaint; OnPaint reads CurrentFrame when it runs.
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && animateImage != null)
            {
                // Unsubscribing stops the animation from holding and invalidating a disposed
                // control.
                animateImage.OnFrameChanged -= new EventHandler(animateImage_OnFrameChanged);
            }
            base.Dispose(disposing);
        }
    }
}
