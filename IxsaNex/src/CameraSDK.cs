/*
 * Drives one uEye camera so that each captured frame is saved to a fixed image file and then drawn
 * into a display handle. Init_Camera toggles. The first call opens the camera in 8-bit mono with
 * four image buffers, a frame handler and a software trigger, and the next call detaches the
 * handler and closes it. GrabImage freezes a single frame, which fires onFrameEvent to save and
 * show the active buffer. Start and Stop run continuous capture, and LoadParameters applies an ini
 * file, then rebuilds the buffers at the current AOI size.
 */
using System;
using uEye;
using uEye.Types;
using uEye.Defines;

namespace IxsaNex
{
	/// <summary>
	/// Summary description for wrapper.
	/// </summary>
	class CameraSDK
	{
		/// <summary>
		/// The number of image buffers that are allocated and queued into the capture sequence.
		/// </summary>
		const int BUFFER=4;

		private bool m_bCameraOpen;
		private bool m_bTriggerActive;

		private int m_CamID;
		private string m_save_file_name="";
		private uEye.Camera m_Camera;

		private int m_s32DisplayID;		
		private uEye.Defines.DisplayRenderMode m_RenderMode;		
		
		private uEye.Defines.Status statusRet = uEye.Defines.Status.NO_SUCCESS;

		public CameraSDK(int display_handle, int camid, string save_file_name)
		{	


			m_bCameraOpen = false;
			m_bTriggerActive = false;
			m_CamID = camid;
			m_save_file_name = save_file_name;

			// Frames are drawn at half size in the display window.
			m_RenderMode=uEye.Defines.DisplayRenderMode.DownScale_1_2;

			m_s32DisplayID = display_handle;
			m_Camera = new uEye.Camera();
		}

		public void Init_Camera()
		{

			// An open camera is closed here. The frame handler is removed before Exit so that no
			// frame event reaches a closed camera.
			if(m_bCameraOpen == true) 
			{
				// Disable 'EventFrame'
				m_Camera.EventFrame					-= new System.EventHandler(onFrameEvent);				

				ExitCamera();
				m_bCameraOpen						= false;
				m_bTriggerActive					= false;
			}else {
							
				// ExitCamera drops the closed camera object, so a reopen starts from a new one.
				if(m_Camera == null) m_Camera = new uEye.Camera();

				// If Init fails, nothing is configured and both flags stay false, so GrabImage
				// then does nothing.
				if(m_Camera.Init(m_CamID, m_s32DisplayID) == uEye.Defines.Status.Success) 
				{


					// Configure display mode
					statusRet = m_Camera.Display.Mode.Set(uEye.Defines.DisplayMode.DiB);

					// Configure color mode

					statusRet = m_Camera.PixelFormat.Set(ColorMode.Mono8);

					// Setup image memory
					MemoryAllocate();

					// Enable 'EventFrame'

					m_Camera.EventFrame					+= new System.EventHandler(onFrameEvent);					   

					// Set trigger
					m_Camera.Trigger.Set(uEye.Defines.TriggerMode.Software);

					m_bCameraOpen						= true;
					m_bTriggerActive					= true;
				} else {
					System.Console.WriteLine("Init failed Could not open camera!");

				}
			}
		}

		private void onFrameEvent(System.Object sender, System.EventArgs e) 
		{
			
			// The sender is the camera that raised EventFrame.
			uEye.Camera Camera = sender as uEye.Camera;

			if( Camera.IsOpened ) 
			{
				int s32MemID;
				Camera.Memory.GetActive(out s32MemID);
				// The active buffer is locked while the file is written so capture cannot reuse it
				// mid-save. Every frame overwrites the same file.
				Camera.Memory.Lock(s32MemID);
			
				// Save Image
				statusRet=Camera.Image.Save(m_save_file_name);

				Camera.Memory.Unlock(s32MemID);
				
				
				// Display information
				Camera.Display.DisplayImage.Set(s32MemID, m_s32DisplayID, m_RenderMode);

				
			}

		}

		public void ReallocMemory()
		{
			int[] aMemID;
			// All existing buffers are freed before a fresh set is allocated, so the total stays
			// at BUFFER.
			statusRet = m_Camera.Memory.GetList(out aMemID);
			statusRet = m_Camera.Memory.Free(aMemID);
			MemoryAllocate();
			
		}

		/// <summary>
		/// Reads the current AOI and allocates BUFFER 8-bit buffers of that width and height,
		/// adding each to the capture sequence. Any exception returns false, possibly after some
		/// buffers were already added.
		/// </summary>
		private bool MemoryAllocate() 
		{
		
			try 
			{
				int[] aMemID = new int[BUFFER];

				int AOI_x,AOI_y,AOI_width,AOI_height;

				m_Camera.Size.AOI.Get(out AOI_x,out AOI_y,out AOI_width,out AOI_height);
				for (int i=0; i<BUFFER; i++)
				{
				
					m_Camera.Memory.Allocate(AOI_width,AOI_height,8, out aMemID[i]);

					m_Camera.Memory.Sequence.Add(aMemID[i]);
				}

			} 
			catch(Exception) 
			{
				return false;
			}
			return true;
		}

		public bool CameraOpen
		{
			get{ return m_bCameraOpen; }
		}
		/// <summary>
		/// Close the camera completely
		/// </summary>
		public void ExitCamera()
		{
			
			m_Camera.Exit();
			// With m_Camera null, Init_Camera opens the camera again with a new camera object.
			m_Camera = null;
			m_bCameraOpen = false;
			m_bTriggerActive = false;
		}

		/// <summary>
		/// Capture Image
		/// </summary>
		public void GrabImage()
		{
			
			// The flag is true only after a successful open. Freeze captures one frame, which
			// raises EventFrame and so saves the image.
			if (m_bTriggerActive==true)
			{

				try{

					statusRet=m_Camera.Acquisition.Freeze();

				}catch(Exception ex)
				{
					// Errors are logged with a timestamp and the camera ID rather than thrown.
					System.Console.WriteLine(System.DateTime.Now.ToString() + " CAMID-" + m_CamID + "\r\n" +  ex.Message);

				}


			}
		}

		/// <summary>
		/// This needs an open camera, because after ExitCamera m_Camera is null. Each captured
		/// frame runs onFrameEvent.
		/// </summary>
		public void Start()
		{
			
			m_Camera.Acquisition.Capture();


		}

		public void Stop()
		{
			m_Camera.Acquisition.Stop();


		}

		/// <summary>
		/// Load a parameter set
		/// </summary>	
		/// <param name="path">Path to ini file</param>
		public void LoadParameters(string path) 
		{

			statusRet = m_Camera.Parameter.Load(path);
			ReallocMemory();
		}

		public int getID()
		{
			return m_CamID;
		}

	}
}
