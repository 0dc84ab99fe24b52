/*
 * Counts the frames of an image as System.Drawing's ImageAnimator advances it. Play registers
 * image_OnFrameChanged; each callback bumps CurrentFrame modulo the image's time-frame count and
 * then raises OnFrameChanged with this wrapper as sender. CurrentFrame starts at 0 and is tracked
 * apart from the image's own active frame.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace ControlExs
{
    public class AnimateImage
    {
        /// <summary>
        /// 要播放的图片
        /// </summary>
        public Image Image
        {
            get { return this._image; }
        }
        /// <summary>
        /// 当前显示的帧，从0开始
        /// </summary>
        public int CurrentFrame
        {
            get { return this._currentFrame; }
        }
        /// <summary>
        /// 换帧时触发
        /// </summary>
        public event EventHandler OnFrameChanged;

        /// <summary>
        /// 播放 img
        /// </summary>
        public AnimateImage(Image img)
        {
            this._image = img;
        }

        private Image _image;
        private int _currentFrame;
        /// <summary>
        /// 开始播放动画
        /// </summary>
        public void Play()
        {
            ImageAnimator.Animate(this._image, new EventHandler(image_OnFrameChanged));
        }

        void image_OnFrameChanged(object sender, EventArgs e)
        {
            lock (this._image)
            {
                // With three frames the counter runs 1, 2, 0, 1 and so on.
                this._currentFrame = (this._currentFrame + 1) % this._image.GetFrameCount(FrameDimension.Time);
            }
            if (this.OnFrameChanged != null)
            {
                this.OnFrameChanged(this, e);
            }
        }
    }
}
