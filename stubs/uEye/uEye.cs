// Stand-in for the classic uEye camera API, the class uEye through which the camera maker's driver
// reaches its devices. No device is rebuilt: two simulated cameras compute an 8-bit frame on every
// capture into the image memory of the caller's sequence, and the frame message, the rendering,
// the BMP file and the parameter file are done for real.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public class uEye
{
    public const int IS_SUCCESS = 0;
    public const int IS_WAIT = 1;
    public const int IS_FRAME = 2;
    private const int IS_NO_SUCCESS = -1;
    private const int WM_UEYE = 1280;

    public struct UEYE_CAMERA_INFO
    {
        public int dwCameraID;
        public int dwDeviceID;
        public int dwInUse;
        public string SerNo;
        public string Model;
    }

    public struct UEYE_CAMERA_LIST
    {
        public int dwCount;
        public UEYE_CAMERA_INFO[] uci;
    }

    public struct SENSORINFO
    {
        public int nMaxWidth;
        public int nMaxHeight;
    }

    private class ImageMemory
    {
        public IntPtr Pointer;
        public int ID;
        public int Width;
        public int Height;
    }

    // The simulated cameras, by camera ID, and which of them are open.
    private static readonly int[] s_CameraIDs = { 1, 2 };
    private static readonly bool[] s_InUse = new bool[2];

    private int m_Device = -1;
    private int m_Width = 640;
    private int m_Height = 480;
    private int m_Gain = 100;
    private int m_FrameCount;
    private int m_FrameWindow;
    private int m_NextID;
    private readonly List<ImageMemory> m_Memory = new List<ImageMemory>();
    private readonly List<ImageMemory> m_Sequence = new List<ImageMemory>();
    private readonly List<IntPtr> m_Locked = new List<IntPtr>();
    private int m_Last = -1;
    private readonly Timer m_Live = new Timer();

    public uEye()
    {
        m_Live.Interval = 100;
        m_Live.Tick += delegate { FreezeVideo(IS_WAIT); };
    }

    public static int GetNumberOfCameras(ref int count)
    {
        count = s_CameraIDs.Length;
        return IS_SUCCESS;
    }

    /// <summary>
    /// Fills list.uci, which the caller sized to list.dwCount. Model and SerNo are NUL-padded,
    /// as the driver's fixed-size fields are.
    /// </summary>
    public int GetCameraList(ref UEYE_CAMERA_LIST list)
    {
        for (int i = 0; i < list.dwCount && i < s_CameraIDs.Length; i++)
        {
            list.uci[i].dwCameraID = s_CameraIDs[i];
            list.uci[i].dwDeviceID = 11 + i;
            list.uci[i].dwInUse = s_InUse[i] ? 1 : 0;
            list.uci[i].Model = "SIM-MONO-640".PadRight(16, '\0');
            list.uci[i].SerNo = ("400000000" + (i + 1)).PadRight(12, '\0');
        }
        return IS_SUCCESS;
    }

    public int GetSensorInfo(ref SENSORINFO info)
    {
        info.nMaxWidth = 640;
        info.nMaxHeight = 480;
        return IS_SUCCESS;
    }

    public bool IsOpen()
    {
        return m_Device >= 0;
    }

    /// <summary>
    /// Opens the camera with the given camera ID. An ID that no camera has, or a camera that is
    /// already open, gives an error code.
    /// </summary>
    public int InitCamera(int cameraID, int windowHandle)
    {
        int device = Array.IndexOf(s_CameraIDs, cameraID);
        if (IsOpen() || device < 0 || s_InUse[device])
        {
            return IS_NO_SUCCESS;
        }
        m_Device = device;
        s_InUse[device] = true;
        return IS_SUCCESS;
    }

    /// <summary>
    /// Closes the camera and frees the image memory that FreeImageMem has not freed.
    /// </summary>
    public int ExitCamera()
    {
        m_Live.Stop();
        if (IsOpen())
        {
            s_InUse[m_Device] = false;
            m_Device = -1;
        }
        foreach (ImageMemory image in m_Memory)
        {
            Marshal.FreeHGlobal(image.Pointer);
        }
        m_Memory.Clear();
        m_Sequence.Clear();
        m_Last = -1;
        return IS_SUCCESS;
    }

    public int SetImageSize(int width, int height)
    {
        m_Width = width;
        m_Height = height;
        return IS_SUCCESS;
    }

    /// <summary>
    /// The simulated cameras have one colour mode, 8-bit grey.
    /// </summary>
    public int SetColorMode(int mode)
    {
        return IS_SUCCESS;
    }

    public int ClearSequence()
    {
        m_Sequence.Clear();
        m_Last = -1;
        return IS_SUCCESS;
    }

    /// <summary>
    /// The memory is the driver's: FreeImageMem or ExitCamera frees it.
    /// </summary>
    public int AllocImageMem(int width, int height, int bitsPerPixel, ref IntPtr memory, ref int id)
    {
        memory = Marshal.AllocHGlobal(width * height * ((bitsPerPixel + 7) / 8));
        id = ++m_NextID;
        m_Memory.Add(new ImageMemory { Pointer = memory, ID = id, Width = width, Height = height });
        return IS_SUCCESS;
    }

    /// <summary>
    /// Frees image memory that AllocImageMem gave; any other pointer and ID give an error code.
    /// </summary>
    public int FreeImageMem(IntPtr memory, int id)
    {
        ImageMemory image = m_Memory.Find(m => m.Pointer == memory && m.ID == id);
        if (image == null)
        {
            return IS_NO_SUCCESS;
        }
        m_Memory.Remove(image);
        if (m_Sequence.Remove(image))
        {
            m_Last = -1;
        }
        Marshal.FreeHGlobal(memory);
        return IS_SUCCESS;
    }

    public int AddToSequence(IntPtr memory, int id)
    {
        ImageMemory image = m_Memory.Find(m => m.Pointer == memory && m.ID == id);
        if (image == null)
        {
            return IS_NO_SUCCESS;
        }
        m_Sequence.Add(image);
        return IS_SUCCESS;
    }

    /// <summary>
    /// With IS_FRAME, every new frame posts message 1280 to the window, or to none for handle 0.
    /// </summary>
    public int EnableMessage(int which, int windowHandle)
    {
        if (which == IS_FRAME)
        {
            m_FrameWindow = windowHandle;
        }
        return IS_SUCCESS;
    }

    /// <summary>
    /// The simulated cameras capture on every call; the trigger mode changes nothing.
    /// </summary>
    public int SetExternalTrigger(int mode)
    {
        return IS_SUCCESS;
    }

    /// <summary>
    /// Captures one frame into the next unlocked buffer of the sequence, makes it the active one,
    /// and posts the frame message to the window that EnableMessage registered.
    /// </summary>
    public int FreezeVideo(int wait)
    {
        if (!IsOpen() || m_Sequence.Count == 0)
        {
            return IS_NO_SUCCESS;
        }
        int next = (m_Last + 1) % m_Sequence.Count;
        if (m_Locked.Contains(m_Sequence[next].Pointer))
        {
            next = (next + 1) % m_Sequence.Count;
        }
        ImageMemory image = m_Sequence[next];
        int width = Math.Min(m_Width, image.Width);
        int height = Math.Min(m_Height, image.Height);
        m_FrameCount++;
        byte[] row = new byte[image.Width];
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                row[x] = (byte)(((x + y + 8 * m_FrameCount + 64 * m_Device) & 255) * m_Gain / 100);
            }
            Marshal.Copy(row, 0, image.Pointer + y * image.Width, image.Width);
        }
        m_Last = next;

        Control window = m_FrameWindow == 0 ? null : Control.FromHandle(new IntPtr(m_FrameWindow));
        if (window != null && window.IsHandleCreated)
        {
            window.BeginInvoke(new MethodInvoker(delegate
            {
                Message message = Message.Create(window.Handle, WM_UEYE, new IntPtr(IS_FRAME), IntPtr.Zero);
                window.WindowTarget.OnMessage(ref message);
            }));
        }
        return IS_SUCCESS;
    }

    /// <summary>
    /// Live capture: a frame every 100 ms until StopLiveVideo.
    /// </summary>
    public int CaptureVideo(int wait)
    {
        if (!IsOpen())
        {
            return IS_NO_SUCCESS;
        }
        m_Live.Start();
        return IS_SUCCESS;
    }

    public int StopLiveVideo(int wait)
    {
        m_Live.Stop();
        return IS_SUCCESS;
    }

    /// <summary>
    /// Gives the sequence number of the last filled buffer, the buffer that the next frame goes
    /// to, and the last filled buffer; zero pointers before the first frame.
    /// </summary>
    public int GetActSeqBuf(ref int number, ref IntPtr memory, ref IntPtr lastMemory)
    {
        if (m_Last < 0)
        {
            number = 0;
            memory = IntPtr.Zero;
            lastMemory = IntPtr.Zero;
            return IS_NO_SUCCESS;
        }
        number = m_Last + 1;
        memory = m_Sequence[(m_Last + 1) % m_Sequence.Count].Pointer;
        lastMemory = m_Sequence[m_Last].Pointer;
        return IS_SUCCESS;
    }

    public int LockSeqBuf(int number, IntPtr memory)
    {
        m_Locked.Add(memory);
        return IS_SUCCESS;
    }

    public int UnlockSeqBuf(int number, IntPtr memory)
    {
        m_Locked.Remove(memory);
        return IS_SUCCESS;
    }

    /// <summary>
    /// Draws the image memory into the window: mode 2 fits it to the window, any other mode shows
    /// it at its own size.
    /// </summary>
    public int RenderBitmap(int id, int windowHandle, int mode)
    {
        ImageMemory image = m_Memory.Find(m => m.ID == id);
        Control window = Control.FromHandle(new IntPtr(windowHandle));
        if (image == null || window == null)
        {
            return IS_NO_SUCCESS;
        }
        Image old = window.BackgroundImage;
        window.BackgroundImageLayout = mode == 2 ? ImageLayout.Stretch : ImageLayout.None;
        window.BackgroundImage = ToBitmap(image);
        if (old != null)
        {
            old.Dispose();
        }
        return IS_SUCCESS;
    }

    /// <summary>
    /// Writes the last captured frame as an 8-bit grey BMP file.
    /// </summary>
    public int SaveImage(string path)
    {
        if (m_Last < 0)
        {
            return IS_NO_SUCCESS;
        }
        using (Bitmap bmp = ToBitmap(m_Sequence[m_Last]))
        using (FileStream file = new FileStream(path, FileMode.Create))
        {
            bmp.Save(file, ImageFormat.Bmp);
        }
        return IS_SUCCESS;
    }

    /// <summary>
    /// Reads a key=value parameter file. Gain, in percent of full brightness, shows in the frames
    /// that follow; the image size stays that of the allocated memory.
    /// </summary>
    public int LoadParameters(string path)
    {
        if (!IsOpen() || !File.Exists(path))
        {
            return IS_NO_SUCCESS;
        }
        foreach (string line in File.ReadAllLines(path))
        {
            string[] pair = line.Split(new char[] { '=' }, 2);
            int value;
            if (pair.Length == 2 && pair[0].Trim() == "Gain" && int.TryParse(pair[1].Trim(), out value) && value >= 0 && value <= 100)
            {
                m_Gain = value;
            }
        }
        return IS_SUCCESS;
    }

    private static Bitmap ToBitmap(ImageMemory image)
    {
        Bitmap bmp = new Bitmap(image.Width, image.Height, PixelFormat.Format8bppIndexed);
        ColorPalette palette = bmp.Palette;
        for (int i = 0; i < 256; i++)
        {
            palette.Entries[i] = Color.FromArgb(i, i, i);
        }
        bmp.Palette = palette;
        BitmapData data = bmp.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.WriteOnly, bmp.PixelFormat);
        byte[] row = new byte[image.Width];
        for (int y = 0; y < image.Height; y++)
        {
            Marshal.Copy(image.Pointer + y * image.Width, row, 0, image.Width);
            Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, image.Width);
        }
        bmp.UnlockBits(data);
        return bmp;
    }
}
