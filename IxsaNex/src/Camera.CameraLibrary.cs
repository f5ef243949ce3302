/*
 * A fixed-dialog toolbar form that drives one CameraLibrary.Camera held in c_CamLibrary. Its
 * buttons switch the LIVE flag, grab a video, open the library's settings window, and load or save
 * INI files. The first constructor opens a camera by index, loads its stored settings and attaches
 * to forms given as window handles. The second only lists the connected devices in the Select
 * camera menu, so picking one writes its index into a caller's text box. Recording is stopped
 * before the form hides or closes the camera; pathVideo is set only from the video path menu and
 * pathImage only through PATH_IMAGE.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxsaNex 
{
	/// <summary>
	/// Summary description for Camera.
	/// </summary>
	public class Camera : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button   Button_Start;
		private System.Windows.Forms.Button   Button_Ok;
        private System.Windows.Forms.Button   Button_Cancel;
        private System.Windows.Forms.Button   Button_Save;
        private Button Button_LiveImage;
        private Button Button_Setting;
        private Button Button_LoadINI;
        private Button Button_SaveINI;
		private MenuStrip MenuStrip_Camera;
        private ToolStripMenuItem MenuItem_SelectCamera;
        private ToolStripMenuItem MenuMakeVideo_Option;
        private ToolStripMenuItem selectVideoPathToolStripMenuItem;

        private CameraLibrary.Camera c_CamLibrary;
        private string pathVideo;
        private string pathImage;

		/// <summary>
		/// Both handles are resolved with Control.FromHandle, which yields null for a handle that
		/// is not a control of this process. handle becomes the Owner, which keeps this toolbar
		/// above that form; picturebox is handed to the library as its ParentForm.
		/// </summary>
		public Camera(int cam, int picturebox, int handle)
		{
            this.ShowInTaskbar = false;
			InitializeComponent();
			
			c_CamLibrary = new CameraLibrary.Camera(cam);
			c_CamLibrary.loadSetting();
            this.Owner      = (Form)Control.FromHandle((System.IntPtr)(handle));
            c_CamLibrary.ParentForm= Control.FromHandle((System.IntPtr)(picturebox));
            
        }


        public Camera(ref System.Windows.Forms.TextBox tb_camera)
        {
            // Anonymous methods cannot capture a ref parameter, so the text box is copied to a
            // local that the click handlers can use.
            System.Windows.Forms.TextBox textBoxCamera = tb_camera;
            // Built first, so that the form is whole also when no camera is connected.
            InitializeComponent();
            try
            {
                //Enumerate Cameras
                c_CamLibrary = new CameraLibrary.Camera(0);
                // The static device count bounds the loop, and DeviceNames is read with the same
                // indices.
                int num = CameraLibrary.Camera.Cameras;

                for (int i = 0; i < num; i++)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    item.Text = CameraLibrary.Camera.DeviceNames[i];
                    // A for loop shares one variable across iterations, so each handler needs its
                    // own copy. Without it every item would write num; with three cameras,
                    // clicking the second item writes "1".
                    int n = i;
                    item.Click += delegate(object sender, EventArgs e)
                    {
                        textBoxCamera.Text = "" + n;
                        // Only the clicked item is checked; items checked earlier keep their check
                        // mark.
                        item.Checked = true;
                    };

                    this.MenuItem_SelectCamera.DropDownItems.Add(item);
                }
                // The selection form spans the primary screen's full width and is 50 pixels high.
                this.ClientSize = new Size(Screen.PrimaryScreen.Bounds.Size.Width, 50);
                this.StartPosition = FormStartPosition.CenterScreen;
                this.Text = "Select camera";
            }
            catch (Exception)
            {
               // If constructing camera 0 throws, c_CamLibrary stays null, which is why Dispose
               // and ExitCamera test for null.
               MessageBox.Show("No camera connected"); 
            }

        }

        /// <summary>
        /// Reports the library camera's open state.
        /// </summary>
        public bool CameraOpen
        {
            get
            {
                return c_CamLibrary.CameraOpen;
            }
        }

        /// <summary>
        /// Path images in format ExifPngBmp
        /// </summary>
        public string PATH_IMAGE
        {
            // GrabImage passes this path to grabContinuous.
            set
            {
                pathImage = value;
            }
        }

        /// <summary>
        /// Same as the Load button, but takes the INI path from the caller.
        /// </summary>
        public void LoadParameters(string path)
        {
            c_CamLibrary.LoadINI(path);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The library camera is null when the selection constructor found no camera.
			if( disposing && c_CamLibrary != null )
			{
                // Recording is stopped before the camera is closed.
                if (c_CamLibrary.MakingVideo)
				{
					c_CamLibrary.StopMakeVideo();
				}
			    c_CamLibrary.close();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.Button_Start = new System.Windows.Forms.Button();
            this.Button_Ok = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.Button_Save = new System.Windows.Forms.Button();
            this.Button_LiveImage = new System.Windows.Forms.Button();
            this.Button_Setting = new System.Windows.Forms.Button();
            this.Button_LoadINI = new System.Windows.Forms.Button();
            this.Button_SaveINI = new System.Windows.Forms.Button();
            this.MenuStrip_Camera = new System.Windows.Forms.MenuStrip();
            this.MenuItem_SelectCamera = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMakeVideo_Option = new System.Windows.Forms.ToolStripMenuItem();
            this.selectVideoPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // Button_Start
            // 
            this.Button_Start.Location = new System.Drawing.Point(16, 24);
            this.Button_Start.Name = "Button_Start";
            this.Button_Start.Size = new System.Drawing.Size(56, 24);
            this.Button_Start.TabIndex = 2;
            this.Button_Start.Text = "Start";
            this.Button_Start.Click += new System.EventHandler(this.Button_Start_Click);
            // 
            // Button_Ok
            // 
            this.Button_Ok.Location = new System.Drawing.Point(8, 48);
            this.Button_Ok.Name = "Button_Ok";
            this.Button_Ok.Size = new System.Drawing.Size(64, 24);
            this.Button_Ok.TabIndex = 3;
            this.Button_Ok.Text = "Ok";
            this.Button_Ok.Click += new System.EventHandler(this.Button_Ok_Click);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Location = new System.Drawing.Point(88, 48);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(64, 24);
            this.Button_Cancel.TabIndex = 4;
            this.Button_Cancel.Text = "Cancel";
            this.Button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // Button_Save
            // 
            this.Button_Save.Location = new System.Drawing.Point(80, 24);
            this.Button_Save.Name = "Button_Save";
            this.Button_Save.Size = new System.Drawing.Size(64, 24);
            this.Button_Save.TabIndex = 6;
            this.Button_Save.Text = "Freeze";
            this.Button_Save.Click += new System.EventHandler(this.Button_Save_Click);
            // 
            // Button_LiveImage
            // 
            this.Button_LiveImage.Location = new System.Drawing.Point(160, 24);
            this.Button_LiveImage.Name = "Button_LiveImage";
            this.Button_LiveImage.Size = new System.Drawing.Size(80, 24);
            this.Button_LiveImage.TabIndex = 7;
            this.Button_LiveImage.Text = "Live Image";
            this.Button_LiveImage.Click += new System.EventHandler(this.Button_LiveImage_Click);
            // 
            // Button_Setting
            // 
            this.Button_Setting.Location = new System.Drawing.Point(684, 24);
            this.Button_Setting.Name = "Button_Setting";
            this.Button_Setting.Size = new System.Drawing.Size(64, 48);
            this.Button_Setting.TabIndex = 9;
            this.Button_Setting.Text = "Settings";
            this.Button_Setting.Click += new System.EventHandler(this.Button_Setting_Click);
            // 
            // Button_LoadINI
            // 
            this.Button_LoadINI.Location = new System.Drawing.Point(244, 24);
            this.Button_LoadINI.Name = "Button_LoadINI";
            this.Button_LoadINI.Size = new System.Drawing.Size(50, 24);
            this.Button_LoadINI.TabIndex = 10;
            this.Button_LoadINI.Text = "Load";
            this.Button_LoadINI.Click += new System.EventHandler(this.Button_LoadINI_Click);
            // 
            // Button_SaveINI
            // 
            this.Button_SaveINI.Location = new System.Drawing.Point(300, 24);
            this.Button_SaveINI.Name = "Button_SaveINI";
            this.Button_SaveINI.Size = new System.Drawing.Size(50, 24);
            this.Button_SaveINI.TabIndex = 11;
            this.Button_SaveINI.Text = "Save";
            this.Button_SaveINI.Click += new System.EventHandler(this.Button_SaveINI_Click);
            // 
            // MenuStrip_Camera
            // 
            this.MenuStrip_Camera.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_SelectCamera,
            this.MenuMakeVideo_Option});
            this.MenuStrip_Camera.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip_Camera.Name = "MenuStrip_Camera";
            this.MenuStrip_Camera.Size = new System.Drawing.Size(834, 24);
            this.MenuStrip_Camera.TabIndex = 12;
            this.MenuStrip_Camera.Text = "CameraMenu";
            // 
            // MenuItem_SelectCamera
            // 
            this.MenuItem_SelectCamera.Name = "MenuItem_SelectCamera";
            this.MenuItem_SelectCamera.Size = new System.Drawing.Size(104, 20);
            this.MenuItem_SelectCamera.Text = "Select camera...";
            // 
            // MenuMakeVideo_Option
            // 
            this.MenuMakeVideo_Option.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectVideoPathToolStripMenuItem});
            this.MenuMakeVideo_Option.Name = "MenuMakeVideo_Option";
            this.MenuMakeVideo_Option.Size = new System.Drawing.Size(102, 20);
            this.MenuMakeVideo_Option.Text = "Video  Options";
            // 
            // selectVideoPathToolStripMenuItem
            // 
            this.selectVideoPathToolStripMenuItem.Name = "selectVideoPathToolStripMenuItem";
            this.selectVideoPathToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.selectVideoPathToolStripMenuItem.Text = "Select video path";
            this.selectVideoPathToolStripMenuItem.Click += new System.EventHandler(this.selectVideoPathToolStripMenuItem_Click);
            // 
            // Camera
            // 
            this.ClientSize = new System.Drawing.Size(834, 89);
            this.Controls.Add(this.Button_SaveINI);
            this.Controls.Add(this.Button_LoadINI);
            this.Controls.Add(this.Button_Setting);
            this.Controls.Add(this.Button_LiveImage);
            this.Controls.Add(this.Button_Save);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_Ok);
            this.Controls.Add(this.Button_Start);
            this.Controls.Add(this.MenuStrip_Camera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.MenuStrip_Camera;
            this.Name = "Camera";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        /// <summary>
        /// Stops any recording, closes the camera, then disposes the form.
        /// </summary>
        public void ExitCamera()
        {
            // The library camera is null when the selection constructor found no camera.
            if (c_CamLibrary != null)
            {
                if (c_CamLibrary.MakingVideo)
                {
                    c_CamLibrary.StopMakeVideo();
                }
                c_CamLibrary.close();
            }
            this.Dispose();
        }
        /// <summary>
        /// grabs an image from the camera acording to the grabbing mode
        /// </summary>
		public void GrabImage()
        {         
            // Live display is switched off before every grab.
            if (c_CamLibrary.LIVE)
            {
                c_CamLibrary.LIVE = false;
            }
 
            // Only continuous-shot mode grabs anything; in other modes the call just ends live
            // display.
            if (c_CamLibrary.StartGrapMode == CameraLibrary.Camera.OperationMode.CONTINUOUS_SHOT)
            {
                c_CamLibrary.grabContinuous(pathImage,true);
                return;
            }
        }


        /// <summary>
        /// Same effect as the Live Image button.
        /// </summary>
        private void Button_Start_Click(object sender, System.EventArgs e)
        {
            c_CamLibrary.LIVE = true;
        }


        /// <summary>
        /// Ok stores the current settings, then behaves like Cancel. The form is only hidden, so it
        /// can be shown again with the same open camera.
        /// </summary>
        private void Button_Ok_Click(object sender, System.EventArgs e)
        {
            c_CamLibrary.writeSetting();
            if (c_CamLibrary.MakingVideo == true)
            {
                c_CamLibrary.StopMakeVideo();
            }
            this.Hide();
        }

        private void Button_Cancel_Click(object sender, System.EventArgs e)
        {
            if (c_CamLibrary.MakingVideo == true)
            {
                c_CamLibrary.StopMakeVideo();
            }
            this.Hide();
        }

		/// <summary>
		/// The Freeze button records to pathVideo, which stays null until a folder has been chosen
		/// under Video Options.
		/// </summary>
		private void Button_Save_Click(object sender, System.EventArgs e)
		{
			c_CamLibrary.LIVE = false;
            c_CamLibrary.grabVideo(pathVideo);
            this.Hide();
		}


        private void Button_LiveImage_Click(object sender, EventArgs e)
        {
            c_CamLibrary.LIVE = true;

        }

        /// <summary>
        /// The settings window is not opened while a video is being recorded.
        /// </summary>
        private void Button_Setting_Click(object sender, EventArgs e)
        {
            if (c_CamLibrary.MakingVideo == false)
            {                
                c_CamLibrary.showWindowsSetting();
            }
        }

        /// <summary>
        /// Only .ini files are listed; cancelling the dialog leaves the settings unchanged.
        /// </summary>
        private void Button_LoadINI_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title            = "Open CameraBottom File Dialog";
            openFileDialog.InitialDirectory = @"c:\";
            openFileDialog.Filter           = "All files (*.ini)|*.ini";

            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                c_CamLibrary.LoadINI(openFileDialog.FileName);
            }
        }

        private void Button_SaveINI_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter           = "All files (*.ini)|*.ini";
            DialogResult result = saveFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Writes the current camera settings to the chosen file; cancelling writes
                // nothing.
                c_CamLibrary.writeINI(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// selects the video output path
        /// </summary>
        private void selectVideoPathToolStripMenuItem_Click(object sender, EventArgs e)
        {

            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.SelectedPath = @"c:\";

            DialogResult result = folderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Choosing C:\Data gives C:\Data\Video.avi; the same name is reused, so each
                // recording in a folder targets one file.
                pathVideo = folderBrowserDialog.SelectedPath + "\\Video.avi";
                // Live display is paused while grabVideo runs and turned back on afterward, then
                // the form hides.
                c_CamLibrary.LIVE = false;
                c_CamLibrary.grabVideo(pathVideo,7);
                c_CamLibrary.LIVE = true;
                this.Hide();
            }
        }
    }
}
