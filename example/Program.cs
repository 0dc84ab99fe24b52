/*
 * Loads the animated image named by the first argument, copies its frames, and shows them in an
 * AnimatePicture that fills a form, started before the message loop runs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ControlExs;

static class Program
{
    static void Main(string[] args)
    {
        Image gif = Image.FromFile(args[0]);
        List<Image> frames = new List<Image>();
        for (int i = 0; i < gif.GetFrameCount(FrameDimension.Time); i++)
        {
            gif.SelectActiveFrame(FrameDimension.Time, i);
            // The Bitmap copies the frame selected just above.
            frames.Add(new Bitmap(gif));
        }
        AnimatePicture picture = new AnimatePicture();
        picture.Dock = DockStyle.Fill;
        picture.liImg = frames;
        picture.animateImage = new AnimateImage(gif);
        Form form = new Form();
        form.Controls.Add(picture);
        picture.setEventAndStart();
        Application.Run(form);
    }
}
