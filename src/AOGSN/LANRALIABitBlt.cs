using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Win32.Shared.Interfaces;

namespace AOGSN
{
    /// <summary>
    /// Captures the whole screen, saves it as galdeto.dat in the temp folder for the image search,
    /// and hands it to api, which tells the matchmaking state from it.
    /// </summary>
    public class LANRALIABitBlt : ICaptureMethod
    {
        private readonly LANRALIAApi api;

        public bool IsCapturing { get; private set; }

        public LANRALIABitBlt(LANRALIAApi api)
        {
            this.api = api;
        }

        public void StartCapture(IntPtr hWnd)
        {
            IsCapturing = true;
        }

        public Bitmap Capture()
        {
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            var frame = new Bitmap(screen.Width, screen.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(frame))
            {
                g.CopyFromScreen(screen.Location, Point.Empty, screen.Size);
            }

            string screenImagePath = Path.GetTempPath() + "galdeto.dat";
            frame.Save(screenImagePath, ImageFormat.Bmp);
            api.detectState(screenImagePath);
            return frame;
        }

        public void StopCapture()
        {
            IsCapturing = false;
        }

        public void Dispose()
        {
            IsCapturing = false;
        }
    }
}
