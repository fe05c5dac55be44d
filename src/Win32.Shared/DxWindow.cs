using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Win32.Shared.Interfaces;

namespace Win32.Shared
{
    /// <summary>
    /// The capture window: it takes a frame from its capture method every renderSpeed ms and draws
    /// it on theForm. Direct3D does not run here, so drawing the frame on a plain form stands in for
    /// the renderer. Show runs on the caller's thread until Dispose or theForm's closing, and pumps
    /// the UI's messages in between frames.
    /// </summary>
    public class DxWindow : IDisposable
    {
        public Form theForm;
        private readonly ICaptureMethod captureMethod;
        private int renderSpeed;
        private bool stopped = false;

        public DxWindow(string title, ICaptureMethod captureMethod, int renderSpeed)
        {
            this.captureMethod = captureMethod;
            this.renderSpeed = renderSpeed;
            theForm = new Form { Text = title, ShowInTaskbar = false, BackgroundImageLayout = ImageLayout.Zoom };
            theForm.FormClosed += (sender, e) => stopped = true;
        }

        public void setRenderSpeed(int renderSpeed)
        {
            this.renderSpeed = renderSpeed;
        }

        /// <summary>
        /// With mode "hidden" the window is placed off the screen, out of the user's sight and out
        /// of the captured frames.
        /// </summary>
        public void Show(string mode)
        {
            if (mode == "hidden")
            {
                theForm.StartPosition = FormStartPosition.Manual;
                theForm.Location = new Point(-10000, -10000);
            }
            theForm.Show();
            captureMethod.StartCapture(IntPtr.Zero);

            var clock = Stopwatch.StartNew();
            long nextFrame = 0;
            while (!stopped)
            {
                if (clock.ElapsedMilliseconds >= nextFrame)
                {
                    nextFrame = clock.ElapsedMilliseconds + renderSpeed;
                    Image old = theForm.BackgroundImage;
                    theForm.BackgroundImage = captureMethod.Capture();
                    old?.Dispose();
                }
                else
                {
                    // A changed render speed takes effect at once.
                    nextFrame = Math.Min(nextFrame, clock.ElapsedMilliseconds + renderSpeed);
                    Thread.Sleep(5);
                }
                Application.DoEvents();
            }
        }

        public void Dispose()
        {
            if (captureMethod.IsCapturing)
                captureMethod.StopCapture();
            captureMethod.Dispose();
            stopped = true;
        }
    }
}
