// Stand-in for the uEye .NET camera API, through which the camera maker's driver reaches its
// devices. No device is rebuilt: two simulated cameras, with the IDs 1 and 2, compute a Mono8 frame
// of the AOI's size on every Freeze. The image memory, the frame event, the BMP file, the display
// in a window and the parameter file are done for real.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using uEye.Defines;
using uEye.Types;

namespace uEye
{
    public class Camera
    {
        /// <summary>
        /// A value that Set stores, for the display mode, the pixel format and the trigger.
        /// </summary>
        public class Setting<T>
        {
            public T Value;

            /// <summary>
            /// Only stores the value, and nothing in this stub reads it back, so the display mode,
            /// pixel format and trigger have no effect on the frames. On a real camera these calls
            /// change the camera's own settings.
            /// </summary>
            public Status Set(T value)
            {
                Value = value;
                return Status.Success;
            }
        }

        /// <summary>
        /// A part of the camera's API, working on the camera that it belongs to.
        /// </summary>
        public abstract class Feature
        {
            protected readonly Camera m_Camera;

            internal Feature(Camera camera)
            {
                m_Camera = camera;
            }
        }

        public class DisplayFeature
        {
            public readonly Setting<DisplayMode> Mode = new Setting<DisplayMode>();
            public readonly DisplayImageFeature DisplayImage;

            internal DisplayFeature(Camera camera)
            {
                DisplayImage = new DisplayImageFeature(camera);
            }
        }

        public class DisplayImageFeature : Feature
        {

            internal DisplayImageFeature(Camera camera) : base(camera) { }

            /// <summary>
            /// Shows the image memory in the window with the given handle. It may be called from
            /// any thread: the frame is copied here and shown on the window's own thread.
            /// </summary>
            public Status Set(int memoryID, int windowHandle, DisplayRenderMode mode)
            {
                Control window = Control.FromHandle(new IntPtr(windowHandle));
                Bitmap frame = m_Camera.ToBitmap(memoryID);
                if (window == null || frame == null)
                {
                    return Status.NO_SUCCESS;
                }
                if (mode == DisplayRenderMode.DownScale_1_2)
                {
                    Bitmap half = new Bitmap(frame, frame.Width / 2, frame.Height / 2);
                    frame.Dispose();
                    frame = half;
                }
                window.BeginInvoke(new MethodInvoker(delegate
                {
                    System.Drawing.Image old = window.BackgroundImage;
                    window.BackgroundImageLayout = ImageLayout.None;
                    window.BackgroundImage = frame;
                    if (old != null)
                    {
                        old.Dispose();
                    }
                }));
                return Status.Success;
            }
        }

        public class MemoryFeature : Feature
        {
            public readonly SequenceFeature Sequence;

            internal MemoryFeature(Camera camera) : base(camera)
            {
                Sequence = new SequenceFeature(camera);
            }

            public Status Allocate(int width, int height, int bitsPerPixel, out int memoryID)
            {
                lock (m_Camera.m_Lock)
                {
                    memoryID = ++m_Camera.m_NextID;
                    m_Camera.m_Memory.Add(memoryID, new Buffer { Width = width, Height = height, Pixels = new byte[width * height * ((bitsPerPixel + 7) / 8)] });
                }
                return Status.Success;
            }

            /// <summary>
            /// Gives the memory of the last frame, or 0 before the first one.
            /// </summary>
            public Status GetActive(out int memoryID)
            {
                memoryID = m_Camera.m_Active;
                return memoryID == 0 ? Status.NO_SUCCESS : Status.Success;
            }

            public Status GetList(out int[] memoryIDs)
            {
                lock (m_Camera.m_Lock)
                {
                    memoryIDs = new List<int>(m_Camera.m_Memory.Keys).ToArray();
                }
                return Status.Success;
            }

            public Status Free(int[] memoryIDs)
            {
                lock (m_Camera.m_Lock)
                {
                    foreach (int id in memoryIDs)
                    {
                        m_Camera.m_Memory.Remove(id);
                        m_Camera.m_Sequence.Remove(id);
                        if (m_Camera.m_Active == id)
                        {
                            m_Camera.m_Active = 0;
                        }
                    }
                }
                return Status.Success;
            }

            /// <summary>
            /// A locked memory gets no new frame until it is unlocked.
            /// </summary>
            public Status Lock(int memoryID)
            {
                lock (m_Camera.m_Lock)
                {
                    m_Camera.m_Locked.Add(memoryID);
                }
                return Status.Success;
            }

            public Status Unlock(int memoryID)
            {
                lock (m_Camera.m_Lock)
                {
                    m_Camera.m_Locked.Remove(memoryID);
                }
                return Status.Success;
            }
        }

        public class SequenceFeature : Feature
        {

            internal SequenceFeature(Camera camera) : base(camera) { }

            public Status Add(int memoryID)
            {
                lock (m_Camera.m_Lock)
                {
                    if (!m_Camera.m_Memory.ContainsKey(memoryID))
                    {
                        return Status.NO_SUCCESS;
                    }
                    m_Camera.m_Sequence.Add(memoryID);
                }
                return Status.Success;
            }
        }

        public class SizeFeature
        {
            public readonly AoiFeature AOI;

            internal SizeFeature(Camera camera)
            {
                AOI = new AoiFeature(camera);
            }
        }

        public class AoiFeature : Feature
        {

            internal AoiFeature(Camera camera) : base(camera) { }

            /// <summary>
            /// The offset is always 0 here, and the size is the one that Parameter.Load last set. A
            /// real camera reports its AOI's actual position, which need not be at the origin.
            /// </summary>
            public Status Get(out int x, out int y, out int width, out int height)
            {
                x = 0;
                y = 0;
                width = m_Camera.m_Width;
                height = m_Camera.m_Height;
                return Status.Success;
            }
        }

        public class AcquisitionFeature : Feature
        {
            private System.Threading.Timer m_Capture;

            internal AcquisitionFeature(Camera camera) : base(camera) { }

            /// <summary>
            /// Captures one frame and raises EventFrame on the calling thread.
            /// </summary>
            public Status Freeze()
            {
                return m_Camera.Capture();
            }

            /// <summary>
            /// Captures a frame every 100 ms, on a thread of the API's own, until Stop.
            /// </summary>
            public Status Capture()
            {
                Stop();
                // The period is fixed at 100 ms, whatever the camera's settings. With real
                // hardware, frames arrive at the rate the camera delivers them.
                m_Capture = new System.Threading.Timer(delegate { m_Camera.Capture(); }, null, 0, 100);
                return Status.Success;
            }

            public Status Stop()
            {
                if (m_Capture != null)
                {
                    m_Capture.Dispose();
                    m_Capture = null;
                }
                return Status.Success;
            }
        }

        public class ParameterFeature : Feature
        {

            internal ParameterFeature(Camera camera) : base(camera) { }

            /// <summary>
            /// Reads a key=value parameter file whose Width and Height set the AOI. The image
            /// memory keeps its size until it is allocated again.
            /// </summary>
            public Status Load(string path)
            {
                if (!File.Exists(path))
                {
                    return Status.NO_SUCCESS;
                }
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] pair = line.Split(new char[] { '=' }, 2);
                    int value;
                    if (pair.Length == 2 && int.TryParse(pair[1].Trim(), out value) && value > 0)
                    {
                        if (pair[0].Trim() == "Width")
                        {
                            m_Camera.m_Width = value;
                        }
                        else if (pair[0].Trim() == "Height")
                        {
                            m_Camera.m_Height = value;
                        }
                    }
                }
                return Status.Success;
            }
        }

        public class ImageFeature : Feature
        {

            internal ImageFeature(Camera camera) : base(camera) { }

            /// <summary>
            /// Writes the memory of the last frame as an 8-bit grey BMP file.
            /// </summary>
            public Status Save(string path)
            {
                using (Bitmap frame = m_Camera.ToBitmap(m_Camera.m_Active))
                {
                    if (frame == null)
                    {
                        return Status.NO_SUCCESS;
                    }
                    using (FileStream file = new FileStream(path, FileMode.Create))
                    {
                        frame.Save(file, ImageFormat.Bmp);
                    }
                }
                return Status.Success;
            }
        }

        private class Buffer
        {
            public int Width;
            public int Height;
            public byte[] Pixels;
        }

        // The simulated cameras, by camera ID, and which of them are open.
        private static readonly int[] s_CameraIDs = { 1, 2 };
        private static readonly bool[] s_InUse = new bool[2];

        private readonly object m_Lock = new object();
        private int m_Device = -1;
        private int m_Width = 640;
        private int m_Height = 480;
        private int m_NextID;
        private int m_Active;
        private int m_FrameCount;
        private readonly Dictionary<int, Buffer> m_Memory = new Dictionary<int, Buffer>();
        private readonly List<int> m_Sequence = new List<int>();
        private readonly List<int> m_Locked = new List<int>();

        public readonly DisplayFeature Display;
        public readonly Setting<Defines.ColorMode> PixelFormat = new Setting<Defines.ColorMode>();
        public readonly MemoryFeature Memory;
        public readonly SizeFeature Size;
        public readonly Setting<TriggerMode> Trigger = new Setting<TriggerMode>();
        public readonly AcquisitionFeature Acquisition;
        public readonly ParameterFeature Parameter;
        public readonly ImageFeature Image;

        public event EventHandler EventFrame;

        public Camera()
        {
            Display = new DisplayFeature(this);
            Memory = new MemoryFeature(this);
            Size = new SizeFeature(this);
            Acquisition = new AcquisitionFeature(this);
            Parameter = new ParameterFeature(this);
            Image = new ImageFeature(this);
        }

        /// <summary>
        /// The list is fixed: the device IDs, model and serial numbers are made up here. Only InUse
        /// follows the cameras that Init opened. The real call lists the cameras that are actually
        /// connected.
        /// </summary>
        public static Status GetCameraList(out CameraInformation[] cameras)
        {
            cameras = new CameraInformation[s_CameraIDs.Length];
            for (int i = 0; i < cameras.Length; i++)
            {
                cameras[i].CameraID = s_CameraIDs[i];
                cameras[i].DeviceID = 11 + i;
                cameras[i].Model = "SIM-MONO-640";
                cameras[i].SerialNumber = "400000000" + (i + 1);
                cameras[i].InUse = s_InUse[i];
            }
            return Status.Success;
        }

        public bool IsOpened
        {
            get { return m_Device >= 0; }
        }

        /// <summary>
        /// Opens the camera with the given ID. An ID that no camera has, or a camera that is
        /// already open, fails.
        /// </summary>
        public Status Init(int cameraID, int windowHandle)
        {
            int device = Array.IndexOf(s_CameraIDs, cameraID);
            lock (s_InUse)
            {
                if (IsOpened || device < 0 || s_InUse[device])
                {
                    return Status.NO_SUCCESS;
                }
                s_InUse[device] = true;
            }
            m_Device = device;
            return Status.Success;
        }

        /// <summary>
        /// Stops capturing, frees the image memory and closes the camera.
        /// </summary>
        public Status Exit()
        {
            Acquisition.Stop();
            lock (m_Lock)
            {
                m_Memory.Clear();
                m_Sequence.Clear();
                m_Active = 0;
            }
            if (IsOpened)
            {
                s_InUse[m_Device] = false;
                m_Device = -1;
            }
            return Status.Success;
        }

        /// <summary>
        /// Computes a frame into the next unlocked memory of the sequence, makes it the active one
        /// and raises EventFrame.
        /// </summary>
        private Status Capture()
        {
            lock (m_Lock)
            {
                int next = m_Sequence.IndexOf(m_Active) + 1;
                int id = 0;
                for (int i = 0; i < m_Sequence.Count && id == 0; i++)
                {
                    int candidate = m_Sequence[(next + i) % m_Sequence.Count];
                    if (!m_Locked.Contains(candidate))
                    {
                        id = candidate;
                    }
                }
                if (!IsOpened || id == 0)
                {
                    return Status.NO_SUCCESS;
                }
                Buffer buffer = m_Memory[id];
                int width = Math.Min(m_Width, buffer.Width);
                int height = Math.Min(m_Height, buffer.Height);
                m_FrameCount++;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        buffer.Pixels[y * buffer.Width + x] = (byte)(x + y + 8 * m_FrameCount + 64 * m_Device);
                    }
                }
                m_Active = id;
            }
            EventHandler frame = EventFrame;
            if (frame != null)
            {
                frame(this, EventArgs.Empty);
            }
            return Status.Success;
        }

        private Bitmap ToBitmap(int memoryID)
        {
            Buffer buffer;
            lock (m_Lock)
            {
                if (!m_Memory.TryGetValue(memoryID, out buffer))
                {
                    return null;
                }
                Bitmap bmp = new Bitmap(buffer.Width, buffer.Height, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
                ColorPalette palette = bmp.Palette;
                for (int i = 0; i < 256; i++)
                {
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                bmp.Palette = palette;
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, buffer.Width, buffer.Height), ImageLockMode.WriteOnly, bmp.PixelFormat);
                for (int y = 0; y < buffer.Height; y++)
                {
                    Marshal.Copy(buffer.Pixels, y * buffer.Width, data.Scan0 + y * data.Stride, buffer.Width);
                }
                bmp.UnlockBits(data);
                return bmp;
            }
        }
    }
}
