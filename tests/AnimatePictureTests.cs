/*
 * Checks that each frame change reaches AnimatePicture as an invalidation, in order, and what
 * DrawToBitmap shows with liImg set versus null.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using ControlExs;
using Xunit;

public class AnimatePictureTests
{
    [Fact]
    public void Animate()
    {
        Image gif = Image.FromFile("frames.gif");
        AnimatePicture picture = new AnimatePicture();
        picture.animateImage = new AnimateImage(gif);
        picture.liImg = new List<Image> { gif };
        picture.CreateControl();
        BlockingCollection<int> frames = new BlockingCollection<int>();
        // The blocking collection carries each invalidation's frame number to the test, which
        // waits up to ten seconds for each.
        picture.Invalidated += (s, e) => frames.Add(picture.animateImage.CurrentFrame);
        picture.setEventAndStart();
        // The sequence 1, 2, 0 assumes frames.gif has three frames, since the counter wraps.
        foreach (int expected in new[] { 1, 2, 0 })
        {
            int frame;
            Assert.True(frames.TryTake(out frame, 10000));
            Assert.Equal(expected, frame);
        }
    }

    [Fact]
    public void Paint()
    {
        Bitmap frame = new Bitmap(32, 32);
        Graphics.FromImage(frame).Clear(Color.Red);
        AnimatePicture picture = new AnimatePicture();
        picture.Size = new Size(100, 50);
        picture.animateImage = new AnimateImage(frame);
        picture.liImg = new List<Image> { frame };
        Bitmap shown = new Bitmap(100, 50);
        picture.DrawToBitmap(shown, new Rectangle(0, 0, 100, 50));
        // Red near opposite corners shows the 32x32 frame stretched over the whole 100x50 area.
        Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(5, 5).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(94, 44).ToArgb());

        bool painted = false;
        picture.Paint += (s, e) => painted = true;
        picture.Image = frame;
        picture.liImg = null;
        shown = new Bitmap(100, 50);
        picture.DrawToBitmap(shown, new Rectangle(0, 0, 100, 50));
        // With liImg null the test expects neither red in the middle nor any Paint event, though
        // Image is set.
        Assert.NotEqual(Color.Red.ToArgb(), shown.GetPixel(50, 25).ToArgb());
        Assert.False(painted);
    }
}
