// Stand-in for the outside camera-capture library CameraLibrary, which NuGet does not serve. Its
// devices are simulated: a fixed set of cameras whose frames are computed when they are grabbed.
// The library's own work is done for real: BMP files, key=value settings files, an uncompressed
// AVI recording, a settings window and a live view.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CameraLibrary
{
    public class Camera
    {
        public enum OperationMode { CONTINUOUS_SHOT, SINGLE_SHOT }

        /// <summary>
        /// The simulated devices. An index outside this list is a device that is not connected.
        /// </summary>
        public static readonly string[] DeviceNames = { "Simulated camera 0", "Simulated camera 1", "Simulated camera 2" };

        public static int Cameras
        {
            get { return DeviceNames.Length; }
        }

        /// <summary>
        /// The settings that the settings files and the settings window hold.
        /// </summary>
        private class Settings
        {
            public OperationMode Mode { get; set; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        private readonly int m_Index;
        private readonly Settings m_Settings = new Settings { Mode = OperationMode.CONTINUOUS_SHOT, Width = 640, Height = 480 };
        private bool m_Open;
        private int m_FrameCount;
        private Control m_Parent;
        private Form m_LiveWindow;
        private readonly Timer m_LiveTimer = new Timer();
        private readonly object m_VideoLock = new object();
        private System.Threading.Timer m_VideoTimer;
        private AviWriter m_Video;

        public Camera(int index)
        {
            m_Index = index;
            m_Open = index >= 0 && index < Cameras;
            m_LiveTimer.Interval = 100;
            m_LiveTimer.Tick += delegate { ShowLiveFrame(); };
        }

        public bool CameraOpen
        {
            get { return m_Open; }
        }

        /// <summary>
        /// The control that shows the live view. Without one, the live view opens a window of its own.
        /// </summary>
        public Control ParentForm
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }

        public bool LIVE
        {
            get { return m_LiveTimer.Enabled; }
            set { m_LiveTimer.Enabled = value && m_Open; }
        }

        public OperationMode StartGrapMode
        {
            get { return m_Settings.Mode; }
        }

        public bool MakingVideo
        {
            get { return m_Video != null; }
        }

        private string SettingFile
        {
            get { return "CameraLibrary_" + m_Index + ".ini"; }
        }

        public void loadSetting()
        {
            LoadINI(SettingFile);
        }

        public void writeSetting()
        {
            writeINI(SettingFile);
        }

        /// <summary>
        /// Reads Mode, Width and Height from a key=value file. A missing file, an unknown key or a
        /// value that does not parse leaves the setting as it was.
        /// </summary>
        public void LoadINI(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq < 0)
                {
                    continue;
                }
                string key = line.Substring(0, eq).Trim();
                string value = line.Substring(eq + 1).Trim();
                int number;
                OperationMode mode;
                if (key == "Mode" && Enum.TryParse(value, out mode))
                {
                    m_Settings.Mode = mode;
                }
                else if (key == "Width" && int.TryParse(value, out number) && number > 0)
                {
                    m_Settings.Width = number;
                }
                else if (key == "Height" && int.TryParse(value, out number) && number > 0)
                {
                    m_Settings.Height = number;
                }
            }
        }

        public void writeINI(string path)
        {
            File.WriteAllLines(path, new string[] {
                "Mode=" + m_Settings.Mode,
                "Width=" + m_Settings.Width,
                "Height=" + m_Settings.Height });
        }

        /// <summary>
        /// Grabs a new frame and, when save is true, writes it as a BMP file at path, overwriting
        /// the file of the frame before.
        /// </summary>
        public void grabContinuous(string path, bool save)
        {
            if (!m_Open)
            {
                return;
            }
            using (Bitmap frame = GrabBitmap())
            {
                if (save)
                {
                    using (FileStream file = new FileStream(path, FileMode.Create))
                    {
                        frame.Save(file, ImageFormat.Bmp);
                    }
                }
            }
        }

        public void grabVideo(string path)
        {
            grabVideo(path, 25);
        }

        /// <summary>
        /// Records frames at framesPerSecond into an uncompressed AVI file at path until
        /// StopMakeVideo. A null or empty path records nothing.
        /// </summary>
        public void grabVideo(string path, int framesPerSecond)
        {
            if (!m_Open || string.IsNullOrEmpty(path) || MakingVideo)
            {
                return;
            }
            m_Video = new AviWriter(path, m_Settings.Width, m_Settings.Height, framesPerSecond);
            int period = 1000 / Math.Max(1, framesPerSecond);
            m_VideoTimer = new System.Threading.Timer(delegate
            {
                lock (m_VideoLock)
                {
                    if (m_Video != null)
                    {
                        m_Video.AddFrame(GrabFrame(m_Settings.Width, m_Settings.Height));
                    }
                }
            }, null, 0, period);
        }

        public void StopMakeVideo()
        {
            if (m_VideoTimer != null)
            {
                m_VideoTimer.Dispose();
                m_VideoTimer = null;
            }
            lock (m_VideoLock)
            {
                if (m_Video != null)
                {
                    m_Video.Close();
                    m_Video = null;
                }
            }
        }

        /// <summary>
        /// Opens a window in which the camera's settings can be read and changed.
        /// </summary>
        public void showWindowsSetting()
        {
            Form window = new Form();
            window.Text = DeviceNames[m_Index] + " settings";
            window.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = m_Settings });
            window.Show();
        }

        public void close()
        {
            LIVE = false;
            StopMakeVideo();
            if (m_LiveWindow != null)
            {
                m_LiveWindow.Dispose();
                m_LiveWindow = null;
            }
            m_Open = false;
        }

        private void ShowLiveFrame()
        {
            Control target = m_Parent;
            if (target == null)
            {
                if (m_LiveWindow == null)
                {
                    m_LiveWindow = new Form();
                    m_LiveWindow.Text = DeviceNames[m_Index];
                    m_LiveWindow.FormClosed += delegate { LIVE = false; m_LiveWindow = null; };
                    m_LiveWindow.Show();
                }
                target = m_LiveWindow;
            }
            Image old = target.BackgroundImage;
            target.BackgroundImageLayout = ImageLayout.Zoom;
            target.BackgroundImage = GrabBitmap();
            if (old != null)
            {
                old.Dispose();
            }
        }

        /// <summary>
        /// Computes the next frame: diagonal stripes that move with every frame, at 8 bits per pixel,
        /// row after row from the top.
        /// </summary>
        private byte[] GrabFrame(int width, int height)
        {
            int frame = System.Threading.Interlocked.Increment(ref m_FrameCount);
            byte[] pixels = new byte[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    pixels[y * width + x] = (byte)(x + y + 8 * frame + 64 * m_Index);
                }
            }
            return pixels;
        }

        private Bitmap GrabBitmap()
        {
            int width = m_Settings.Width;
            int height = m_Settings.Height;
            byte[] pixels = GrabFrame(width, height);
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            ColorPalette pal = bmp.Palette;
            for (int i = 0; i < 256; i++)
            {
                pal.Entries[i] = Color.FromArgb(i, i, i);
            }
            bmp.Palette = pal;
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bmp.PixelFormat);
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(pixels, y * width, data.Scan0 + y * data.Stride, width);
            }
            bmp.UnlockBits(data);
            return bmp;
        }
    }
}
