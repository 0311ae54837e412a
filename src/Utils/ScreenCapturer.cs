/*
 * Grabs the screen pixels of a window, a control, the foreground window or the whole desktop into
 * a Bitmap, and paints the mouse cursor onto it. It also records where the cursor lies relative to
 * the captured area. Every capture funnels into Capture(IntPtr), which measures the window with
 * GetWindowRect, copies that screen region and draws the cursor icon; the other overloads only
 * pick the handle. The save helpers hand the result to ImageSave. Resize, ReduceBitmap and
 * ImageToByte turn a capture into smaller images or JPEG bytes, and GetWidth/GetHeight report the
 * desktop size.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Solrofen.Utils
{
    public static class ScreenCapturer
    {
        /// <summary>
        /// CURSOR_SHOWING is the bit GetCursorInfo sets in CURSORINFO.flags while the cursor is
        /// visible; DI_NORMAL makes DrawIconEx draw the icon with its mask.
        /// </summary>
        private const Int32 CURSOR_SHOWING = 0x00000001;
        private const Int32 DI_NORMAL = 0x0003;

        [DllImport("user32.dll")]
        private static extern Boolean GetCursorInfo(out CURSORINFO pci);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern Boolean DrawIconEx(IntPtr hdc, Int32 xLeft, Int32 yTop, IntPtr hIcon, Int32 cxWidth, Int32 cyHeight, Int32 istepIfAniCur, IntPtr hbrFlickerFreeDraw, Int32 diFlags);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowRect(IntPtr hWnd, ref Rect rect);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        /// <summary>
        /// Cursor position of last capture
        /// </summary>
        public static Point CursorPosition = new Point();

        /// <summary> 
        /// Captures the current window or screen and saves it to a file 
        /// The format is the ImageFormat value (png, jpg, gif...) 
        /// </summary> 
        /// <param name="filename"></param> 
        public static void CaptureAndSave(string filename, CaptureMode mode = CaptureMode.Window, ImageFormat format = null)
        {
            // When null is passed, ImageSave falls back to PNG.
            ImageSave(filename, format, Capture(mode));
        }


        /// <summary> 
        /// Captures a window by handle 
        /// </summary> 
        /// <param name="handle"></param> 
        /// <param name="filename"></param> 
        public static void CaputreAndSave(string filename, IntPtr handle, ImageFormat format = null)
        {
            ImageSave(filename, format, Capture(handle));
        }

        /// <summary> 
        /// Capture a control on a form 
        /// </summary> 
        /// <param name="c"></param> 
        /// <param name="filename"></param> 
        public static void CaptureAndSave(string filename, Control c, ImageFormat format = null)
        {
            ImageSave(filename, format, Capture(c));
        }

        /// <summary>
        /// Window mode targets whichever window has focus at the moment of the call; any other mode
        /// targets the desktop window, so the capture covers the desktop's bounds.
        /// </summary>
        public static Bitmap Capture(CaptureMode mode = CaptureMode.Window)
        {
            return Capture(mode == CaptureMode.Window ? GetForegroundWindow() : GetDesktopWindow());
        }

        /// <summary> 
        /// Captures a control 
        /// </summary> 
        /// <param name="c"></param> 
        /// <returns></returns> 
        public static Bitmap Capture(Control c)
        {
            // Reading Handle creates the control's window if it does not exist yet.
            return Capture(c.Handle);
        }

        /// <summary>
        /// Stretches bmp to exactly width×height and ignores aspect ratio, so 1920×1080 into
        /// 640×640 distorts the image. The source is untouched, and the caller owns and must
        /// dispose the new bitmap.
        /// </summary>
        public static Bitmap Resize(Bitmap bmp, int width, int height)
        {
            Bitmap newImage = new Bitmap(width, height);
            Graphics gr = Graphics.FromImage(newImage);
            gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            gr.DrawImage(bmp, 0, 0, width, height);
            gr.Dispose();
            return newImage;
        }

        /// <summary>
        /// Gives the same result as Resize, but names the full source rectangle explicitly and
        /// disposes the Graphics through using.
        /// </summary>
        public static Bitmap ReduceBitmap(Bitmap original, int reducedWidth, int reducedHeight)
        {
            var reducedImage = new Bitmap(reducedWidth, reducedHeight);
            using (var graphicsHandle = Graphics.FromImage(reducedImage))
            {
                graphicsHandle.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphicsHandle.DrawImage(original, new Rectangle(0, 0, reducedWidth, reducedHeight), new Rectangle(0, 0, original.Width, original.Height), GraphicsUnit.Pixel);
            }
            return reducedImage;
        }

        public static Bitmap Capture(IntPtr handle)
        {
            Rectangle bounds;
            Rect r = new Rect();
            // The bounds are the window rectangle in screen coordinates; for example Left 100, Top
            // 50, Right 900, Bottom 650 gives an 800×600 area at (100,50).
            GetWindowRect(handle, ref r);
            bounds = new Rectangle(r.Left, r.Top, r.Right - r.Left, r.Bottom - r.Top);

            // The position is stored relative to the captured area: a cursor at screen (130,70)
            // over that window is recorded as (30,20). Every capture overwrites it.
            CursorPosition = new Point(
                Cursor.Position.X - r.Left,
                Cursor.Position.Y - r.Top);

            var result = new Bitmap(bounds.Width, bounds.Height);

            CURSORINFO pci = new CURSORINFO();
            using (var g = Graphics.FromImage(result))
            {
                // Copies the on-screen pixels of the region, so anything overlapping the window is
                // captured too.
                g.CopyFromScreen(new Point(bounds.Left, bounds.Top), Point.Empty, bounds.Size);
                // cbSize must hold the struct size before GetCursorInfo is called, as the Win32
                // call requires.
                pci.cbSize = Marshal.SizeOf(typeof(CURSORINFO));
                if (GetCursorInfo(out pci))
                {
                    // This is an exact comparison, so the cursor is drawn only when flags equals
                    // CURSOR_SHOWING; a hidden cursor leaves the image without one.
                    if (pci.flags == CURSOR_SHOWING)
                    {
                        // The screen position is shifted into bitmap coordinates, as with
                        // CursorPosition, and zero width and height draw the icon at its own size.
                        // GetHdc locks the Graphics until ReleaseHdc, which must run before the
                        // using block disposes g.
                        DrawIconEx(g.GetHdc(), pci.ptScreenPos.x - bounds.X, pci.ptScreenPos.y - bounds.Y, pci.hCursor, 0, 0, 0, IntPtr.Zero, DI_NORMAL);
                        g.ReleaseHdc();
                    }
                }
            }
            return result;
        }


        private static void ImageSave(string filename, System.Drawing.Imaging.ImageFormat format, System.Drawing.Image image)
        {
            // A null format means PNG. A name without a dot gets the lowercased format name as its
            // extension, so "shot" becomes "shot.png", and a name without a folder goes in
            // Config.Local.
            format = format ?? System.Drawing.Imaging.ImageFormat.Png;
            if (!filename.Contains("."))
            {
                filename = filename.Trim() + "." + format.ToString().ToLower();
            }
            if (!filename.Contains("\\"))
            {
                filename = Path.Combine(Config.Local, filename);
            }
            image.Save(filename, format);
        }

        /// <summary>
        /// Encodes as JPEG whatever the bitmap's source format was.
        /// </summary>
        public static byte[] ImageToByte(Bitmap bp)
        {
            using (var stream = new MemoryStream())
            {
                bp.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// size
        /// </summary>
        /// <returns>width</returns>
        public static int GetWidth()
        {
            // Measures the desktop window on each call, so a resolution change is picked up;
            // GetHeight repeats the same steps for the height.
            Rectangle bounds;
            Rect r = new Rect();
            GetWindowRect(GetDesktopWindow(), ref r);
            bounds = new Rectangle(r.Left, r.Top, r.Right - r.Left, r.Bottom - r.Top);
            return bounds.Width;
        }
        public static int GetHeight()
        {
            Rectangle bounds;
            Rect r = new Rect();
            GetWindowRect(GetDesktopWindow(), ref r);
            bounds = new Rectangle(r.Left, r.Top, r.Right - r.Left, r.Bottom - r.Top);
            return bounds.Height;
        }

        /// <summary>
        /// The field order and types mirror the Win32 CURSORINFO, POINT and RECT layouts, which C#
        /// structs keep in declaration order by default; reordering the fields would corrupt the
        /// marshalled data.
        /// </summary>
        private struct CURSORINFO
        {
            public Int32 cbSize;
            public Int32 flags;
            public IntPtr hCursor;
            public POINTAPI ptScreenPos;
        }

        private struct POINTAPI
        {
            public int x;
            public int y;
        }

        private struct Rect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}
