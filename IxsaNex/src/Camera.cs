using System;
using System.Drawing;
using System.Windows.Forms;

using System.Security.Permissions;

using System.Drawing.Imaging;

using System.Runtime.InteropServices;

using System.IO;

namespace IxsaNex
{
    public partial class Camera : Form
    {
        //*
        // *  Variables
        // */
        private bool m_isFirst = true;
        //*
	    // *  Variables
	    // */
	    Bitmap bmp;
	    private int x;
	    private int y;
	    private BitmapData bmpData;
	    private ColorPalette pal;
	    private int IMAGE_COUNT;

	    private struct UEYEIMAGE
	    {
		    public IntPtr	pMemory;
		    public int		MemID;
		    public int		nSeqNum;
	    }
	    UEYEIMAGE[] m_UeyeImages;

	    IntPtr m_pCurMem;

        string m_pathimage = "./";
        public string PATH_IMAGE
        {
            get { return m_pathimage; }
            set { m_pathimage = value; }
        }

        // declaration part
        uEye.UEYE_CAMERA_LIST cameraList;
        string InUse;

        TextBox m_camera_ID;
        // declaration part end

        /// <summary>   
        /// Available cameras list Dialog constructor
        /// </summary>
        /// <param name="camera_ID">text box that receives the selected camera ID</param>
        public Camera(ref TextBox camera_ID)
        {
            InitializeComponent();

            m_camera_ID = camera_ID;

            // get number of cameras
            int num = 0;
            uEye.GetNumberOfCameras(ref num);

            // With no cameras the list stays empty and m_uEye is never created here.
            if (num > 0)
            {
                // initialize uEye class
                m_uEye = new uEye();

                cameraList = new uEye.UEYE_CAMERA_LIST();
                cameraList.dwCount = num;
                // The array is sized to the counted cameras before GetCameraList fills it.
                cameraList.uci = new uEye.UEYE_CAMERA_INFO[num];
                // get camera list
                m_uEye.GetCameraList(ref cameraList);
                // Rows are added in the same order as cameraList.uci, so the list box
                // SelectedIndex indexes uci directly in the click handlers.
                for (int i = 0; i < num; i++)
                {
                    uEye.UEYE_CAMERA_INFO uci = cameraList.uci[i];
                    if (uci.dwInUse == 0)
                    {
                        InUse = "NO";
                    }
                    else
                    {
                        InUse = "YES";
                    }

                    // Model and SerNo are NUL-padded, so each is cut at its first NUL character.
                    string cameraString = "  " + InUse + "                   "
                        + uci.dwCameraID.ToString() + "                     "
                        + uci.dwDeviceID.ToString() + "            "
                        + uci.Model.Substring(0 , uci.Model.IndexOf('\0')) + "          "
                        + uci.SerNo.Substring(0, uci.SerNo.IndexOf('\0'));

                    m_listBox_camera.Items.Add(cameraString);
                }
            }
        }

        /// <summary>
        /// Init Camera
        /// </summary>
        /// <param name="camid">id camera</param>
        /// <param name="wHandle">window handle</param>
        public Camera(int camid, int wHandle, int formHandle)
        {
            m_bLive = false;
            m_bDrawing = false;
            m_RenderMode = 2; // Fit Render image on the output window
            m_wHandle = wHandle;
            m_CamID = camid;
            m_formHandle = formHandle;

            m_uEye = new uEye();

            //Slots for the uEye image memory, which the driver allocates in Init_Camera

            IMAGE_COUNT = 4;
            m_UeyeImages = new UEYEIMAGE[IMAGE_COUNT];
            for (int i = 0; i < IMAGE_COUNT; i++)
            {
                m_UeyeImages[i].pMemory = IntPtr.Zero;
                m_UeyeImages[i].MemID = 0;
                m_UeyeImages[i].nSeqNum = 0;
            }

            Init_Camera();
        }

        // Define if show devices:IN-Use, CAM ID, DEVICE ID, MODEL, SN.
		public void CameraList(ref TextBox camera_ID)
		{
			InitializeComponent();

			m_camera_ID = camera_ID;

			// get number of cameras
			int num = 0;
			uEye.GetNumberOfCameras(ref num);

			if (num > 0)
			{
				// initialize uEye class
				if (m_uEye == null)
				{
					m_uEye = new uEye();
				}

				cameraList = new uEye.UEYE_CAMERA_LIST();
				cameraList.dwCount = num;
				cameraList.uci = new uEye.UEYE_CAMERA_INFO[num];
				// get camera list
				m_uEye.GetCameraList(ref cameraList);
				for (int i = 0; i < num; i++)
				{
					uEye.UEYE_CAMERA_INFO uci = cameraList.uci[i];
					if (uci.dwInUse == 0)
					{
						InUse = "NO";
					}
					else
					{
						InUse = "YES";
					}

					string cameraString = "  " + InUse + "                   "
						+ uci.dwCameraID.ToString() + "                     "
						+ uci.dwDeviceID.ToString() + "            "
						+ uci.Model.Substring(0, uci.Model.IndexOf('\0')) + "          "
						+ uci.SerNo.Substring(0, uci.SerNo.IndexOf('\0'));

					m_listBox_camera.Items.Add(cameraString);
				}
			}
		}

        /// <summary>
        /// Initialize Camera
        /// </summary>
        public void Init_Camera()
        {
            // Reinitializing closes an already open camera first.
            if (m_uEye.IsOpen())
            {
                m_uEye.ExitCamera();
            }

            int nRet = m_uEye.InitCamera(m_CamID, m_wHandle);
            // On failure m_bTriggerActive stays false, so GrabImage does nothing.
            if (nRet != uEye.IS_SUCCESS)
            {
                m_bTriggerActive = false;
                Console.WriteLine("Init failed Could not open camera!");
                return;
            }
            else
            {
                //Get sensor info
                uEye.SENSORINFO sInfo = new uEye.SENSORINFO();
                m_uEye.GetSensorInfo(ref sInfo);


                
                x = sInfo.nMaxWidth;
                y = sInfo.nMaxHeight;

                m_uEye.SetImageSize(x, y);

                m_uEye.SetColorMode(6);


                int bitsPerPixel = 8;

                // Clear Sequence buffer
                m_uEye.ClearSequence();
                for (int i = 0; i < IMAGE_COUNT; i++)
                {
                    // Every buffer is sensor-sized at 8 bits per pixel. DrawImage wraps it as an x
                    // by y Format8bppIndexed bitmap with stride x, so both must change together.
                    // For example, a 1280x1024 sensor gives a stride of 1280 and 1,310,720 bytes.
                    m_uEye.AllocImageMem(x, y, bitsPerPixel, ref m_UeyeImages[i].pMemory, ref m_UeyeImages[i].MemID);
                    m_uEye.AddToSequence(m_UeyeImages[i].pMemory, m_UeyeImages[i].MemID);
                    // Sequence numbers start at 1 because GetImageNum returns 0 for a buffer it
                    // does not know.
                    m_UeyeImages[i].nSeqNum = i + 1;
                }

                // Frame messages go to this form's window, so they arrive through WndProc. They
                // are enabled before the first capture.
                m_uEye.EnableMessage(uEye.IS_FRAME, this.Handle.ToInt32());

                m_uEye.SetExternalTrigger(8);

                m_bTriggerActive = true;
                m_uEye.FreezeVideo(uEye.IS_WAIT);
            }
        }

        public bool CameraOpen
        {
            get
            {
                return m_uEye.IsOpen();
            }
        }
        /// <summary>
        /// Close the camera
        /// </summary>
        public void ExitCamera()
        {
            // Frame messages are turned off first, so none reaches DrawImage while the camera is
            // being closed.
            m_uEye.EnableMessage(uEye.IS_FRAME, 0);
            m_bLive = false;
            for (int i = 0; i < IMAGE_COUNT; i++)
            {
                m_uEye.FreeImageMem(m_UeyeImages[i].pMemory, m_UeyeImages[i].MemID);
            }
            m_uEye.ExitCamera();
        }

        /// <summary>
        /// Grab picture
        /// </summary>
        public void GrabImage()
        {
            // Frames are grabbed only after Init_Camera has opened the camera.
            if (m_bTriggerActive)
            {
                if (m_uEye.FreezeVideo(uEye.IS_WAIT) != uEye.IS_SUCCESS)
                {
                    Console.WriteLine("Error freeze image");
                }
            }
        }

        /// <summary>
        /// Start Live Video or Stop it.
        /// </summary>
        /// <param name="isStart"></param>
        public void StartLive(bool isStart)
        {
            if (isStart)
            {
                m_uEye.CaptureVideo(uEye.IS_WAIT);
            }
            else
            {
                m_uEye.StopLiveVideo(uEye.IS_WAIT);
            }
        }

        public void SaveImage(string path)
        {
            m_uEye.SaveImage(path);
        }

        public void LoadParameters(string path)
        {
            m_uEye.LoadParameters(path);
        }

        public int getID()
        {
            return m_CamID;
        }

        public void DrawImage()
        {
            try
            {
                // Skips the first frame message. Init_Camera enables frame messages and then
                // captures once, so that first frame is neither drawn nor saved.
                if (m_isFirst)
                {
                    // because interupt is not trustfull
                    m_isFirst = false;
                    return;
                }
                else
                {

                    m_bDrawing = true;

                    if (m_uEye.IsOpen())
                    {
                        int s32Mem = 0;
                        IntPtr pMem1 = new IntPtr();
                        IntPtr pMem2 = new IntPtr();

                        m_uEye.GetActSeqBuf(ref s32Mem, ref pMem1, ref pMem2);
                        // A zero pointer means no buffer is active yet. m_bDrawing is cleared
                        // because this returns early.
                        if (pMem2 == IntPtr.Zero)
                        {
                            m_bDrawing = false;
                            return;
                        }

                        // This maps the buffer address back to the MemID and sequence number
                        // stored in Init_Camera. Each lookup gives 0 if the address is not one of
                        // this class's buffers.
                        int MemId = GetImageID(pMem2);
                        int ImgNum = GetImageNum(pMem2);


                        // This keeps the driver from writing into this buffer until UnlockSeqBuf
                        // below.
                        m_uEye.LockSeqBuf(ImgNum, pMem2);
                        m_pCurMem = pMem2;

                        // Convert to bitmap
                        bmp = new Bitmap(x, y, x, PixelFormat.Format8bppIndexed, m_pCurMem);
                        Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
                        bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
                        pal = bmp.Palette;

                        // The index-to-gray ramp shows each 8-bit pixel value as the gray of the
                        // same level, from 0 black to 255 white.
                        for (int i = 0; i < 256; i++)
                            pal.Entries[i] = Color.FromArgb(255, i, i, i);

                        // The Palette getter returns a copy, so the edited entries take effect
                        // only once they are assigned back.
                        bmp.Palette = pal;
                        bmp.UnlockBits(bmpData);

                        //Render Image

                        m_uEye.RenderBitmap(MemId, m_wHandle, m_RenderMode);

                        try
                        {
                            lock (bmp)
                            {
                                // PATH_IMAGE must name a file. Every frame overwrites that same
                                // file. The file is opened through a FileStream, as the program's
                                // other files are: under Mono, Bitmap.Save with a path bypasses
                                // the mapping of the Windows paths that the output folders are
                                // given in.
                                using (FileStream file = new FileStream(PATH_IMAGE, FileMode.Create))
                                {
                                    bmp.Save(file, ImageFormat.Bmp);
                                }
                            }
                        }
                        finally
                        {
                            // bmp shows the buffer itself, so the buffer stays locked until the
                            // frame is saved, and is unlocked also when saving fails.
                            m_uEye.UnlockSeqBuf(ImgNum, pMem2);
                        }

                        bmp.Dispose();
                        bmp = null;
                    }

                    m_bDrawing = false;
                }
            }
            catch (Exception ec)
            {
                m_bDrawing = false;
                Console.WriteLine(ec.Message);
                Console.WriteLine(ec.StackTrace);
                Console.WriteLine(ec.Source);
                Console.WriteLine("Draw Image");
            }
        }

        private int File_rename(String FilepathOld, String FilepathNew)
        {
            FileInfo fi = new FileInfo(FilepathOld);

            if (fi.Exists)
            {
                File_Delete(FilepathNew);

                // Move the file/directory to NewLocation.
                fi.MoveTo(FilepathNew);
            }

            return 1;
        } // File_rename

        /// <summary>
        /// Delete file in the storage device
        /// </summary>
        /// <param name="Filepath"></param>
        /// <returns></returns>
        private int File_Delete(String Filepath)
        {
            FileInfo fi = new FileInfo(Filepath);

            if (fi.Exists)
            {
                fi.Delete();
            }

            return 1;
        } // File_Delete

        /// <summary>
        /// Gets the ID from the sequence buffer memory address
        /// via the image memory list pImgMemmory.
        /// </summary>
        /// <param name="pBuffer"></param>
        /// <returns></returns>
        int GetImageID(IntPtr pBuffer)
        {
            // Returns 0 when the camera is closed or the address matches no buffer.
            if (!m_uEye.IsOpen())
                return 0;

            for (int i = 0; i < IMAGE_COUNT; i++)
            {
                if (m_UeyeImages[i].pMemory == pBuffer)
                    return m_UeyeImages[i].MemID;
            }

            return 0;
        }


        /// <summary>
        /// Gets the sequence buffer number from the memory
        /// </summary>
        /// <param name="pBuffer"></param>
        /// <returns></returns>
        int GetImageNum(IntPtr pBuffer)
        {
            if (!m_uEye.IsOpen())
                return 0;

            for (int i = 0; i < IMAGE_COUNT; i++)
            {
                if (m_UeyeImages[i].pMemory == pBuffer)
                    return m_UeyeImages[i].nSeqNum;
            }

            return 0;
        }


        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            int message = m.Msg;
            // Only this message ID is passed to HandleUeyeMessage.
            if (message == 1280)
            {
                HandleUeyeMessage(m.WParam.ToInt32(), m.LParam.ToInt32());
            }

            // Every message, camera messages included, still goes to the base handler so normal
            // form behaviour continues.
            base.WndProc(ref m);
        } // WndProc

        /// <summary>
        /// React on messages from the camera like
        /// frame event
        /// </summary>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        private void HandleUeyeMessage(int wParam, int lParam)
        {
            switch (wParam)
            {
                case uEye.IS_FRAME: // A new frame has been captured
                    DrawImage();
                    break;

                case 4097:
                    break;

                case 4098:
                    break;
            }
        } // HandleUeyeMessage

        public void InitDisposed()
        {
            InitializeComponent();
        }
    }
}
