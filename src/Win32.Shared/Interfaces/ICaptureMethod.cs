using System;
using System.Drawing;

namespace Win32.Shared.Interfaces
{
    /// <summary>
    /// A source of frames for DxWindow: started once, then asked for one frame at a time.
    /// </summary>
    public interface ICaptureMethod : IDisposable
    {
        bool IsCapturing { get; }

        void StartCapture(IntPtr hWnd);

        /// <summary>
        /// Takes the next frame. The caller owns the bitmap.
        /// </summary>
        Bitmap Capture();

        void StopCapture();
    }
}
