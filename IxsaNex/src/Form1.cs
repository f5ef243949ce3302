/*
 * Lets the user pick a top and a bottom camera, a parameter file and an output folder for each,
 * and a grab interval, then grabs images from both cameras on a Windows Forms timer. At
 * construction the saved values are read from IxsaNex.ini into the controls through Setting, the
 * control texts come from DB, and autostart may run. start() builds a Camera for each selected
 * index, sets its image path, loads its parameter file, and starts the timer only when both are
 * open. timer_Tick calls GrabImage on each open camera, stop() halts the timer, and closing
 * releases both cameras. The camera objects and the isCamTop and isCamBottom flags are shared by
 * start, the tick, the Select buttons and closing; every status line goes through messagefield,
 * and the tray menu mirrors the Start, Stop and Quit buttons.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace IxsaNex
{
	/// <summary>
	/// Main form: settings and control of the top and bottom inspection cameras.
	/// </summary>
	public class Form1 : Form
	{
        #region Variable declaration
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label    m_labelCamTop;
        private TextBox  m_textBoxSelectCamTop;
        private Button   m_buttonSelectCamTop;
        private Label    m_labelSelectCamTop;
        private Label    m_labelCameraParameterTop;
        private Button   m_buttonCameraParameterTop;
        private TextBox  m_textBoxCameraParameterTop;
        /// <summary>
        /// Tray icon whose menu offers Start, Stop, Settings and Quit, so the program can run with
        /// the form hidden.
        /// </summary>
        private NotifyIcon notifyIcon;
        private ContextMenu contextMenu;
        /// <summary>
        /// Drives the grabbing. Its Interval is set from m_textBoxTimer in m_buttonStart_Click, or
        /// set to 100 ms after a bad value.
        /// </summary>
        private Timer    timer;
        private Label    m_labelOutputpathTop;
        private Button   m_buttonOutputpathTop;
        private TextBox  m_textBoxOutputpathTop;
        private Label    m_labelOutputpathBottom;
        private Button   m_buttonOutputpathBottom;
        private TextBox  m_textBoxOutputpathBottom;
        private Label    m_labelCameraParameterBottom;
        private Button   m_buttonCameraParameterBottom;
        private TextBox  m_textBoxCameraParameterBottom;
        private Label    m_labelSelectCamBottom;
        private Button   m_buttonSelectCamBottom;
        private TextBox  m_textBoxSelectCamBottom;
        private Label    m_labelCameraBottom;
        private Label    m_labelSettings;
        private Label    m_labelTimer;
        private TextBox  m_textBoxTimer;
        private CheckBox m_checkBoxAutoStart;
        private CheckBox m_checkBoxStartMinimized;
        private Label    m_labelStatus;
        private ListBox  m_listBoxStatus;
        private Button   m_buttonAbout;
        private Button   m_buttonSaveSettings;
        private Button   m_buttonMinimize;
        private Button   m_buttonStop;
        private Button   m_buttonStart;

        /// <summary>
        /// Holds either a capture camera built by start() or a selection window built by the Select
        /// button. Both come from the same Camera type through different constructors.
        /// </summary>
        Camera camTop;
        Camera camBottom;
        /// <summary>
        /// True only after start() built the top camera and its CameraOpen was true. The Select
        /// button sets it back to false.
        /// </summary>
        bool isCamTop;
        bool isCamBottom;
        bool isFirst = true;
        /// <summary>
        /// Holds the last parameter file chosen in the dialog. The settings file stores the text
        /// box, not this field.
        /// </summary>
        string folderCamTop      = "./";
        string folderCamBottom   = "./";
        /// <summary>
        /// Set by the folder dialog and by updateComponent. start() reads the text box instead, so
        /// a typed path takes effect without changing this field.
        /// </summary>
        string folderCamTopOutput= "./";
        string folderCamBottomOutput = "./";
        FolderBrowserDialog m_folderBrowserDialog;
        OpenFileDialog      m_openFileDialog;

        /// <summary>
        /// Key names in the settings file. saveComponent writes and updateComponent reads the same
        /// keys, so renaming one here loses values saved under the old name.
        /// </summary>
        string m_CamNumTop             = "CameraNumberTop";
        string m_ParamCamTop           = "ParameterCameraTOP";
        string m_ImagePathCamTop       = "ImagePathCameraTOP";

        string m_CamNumBottom          = "CameraNumberBOTTOM";
        string m_ParamCamBottom        = "ParameterCameraBOTTOM";
        string m_ImagePathCamBottom    = "ImagePathCameraBOTTOM";

        string m_TimeOut           = "TimeOut";
        string m_Autostart            = "Autostart";
        string m_StartMinimized       = "StartMinimized";

        /// <summary>
        /// Filled in the constructor with the working directory and used to build the Setting path.
        /// </summary>
        string m_Appl_Directory       = "";

        private MenuItem mIStart;
        private MenuItem mIStop;
        private MenuItem mISettings;
        private MenuItem mIQuit;
        private MenuItem mIline1;
        private MenuItem mIline2;
        /// <summary>
        /// Reads and writes the key/value settings.
        /// </summary>
        private Setting  m_setting;
        /// <summary>
        /// Gives every localized text and status message. It is null until updateGUI runs, so any
        /// code that runs earlier must not use it.
        /// </summary>
        DB               m_DB;
        private Button   m_buttonExit;
        #endregion


		/// <summary>
		/// Order matters: updateComponent fills the controls from the ini before updateGUI creates
		/// m_DB, and autostart runs last because start() reports through m_DB.
		/// </summary>
		public Form1()
		{
			// Must run first, because every later step reads or writes controls that it creates.
			InitializeComponent();
            notifyIcon.ContextMenu = contextMenu;

            // The settings folder is the working directory at launch, which is not necessarily the
            // folder of the executable.
            m_Appl_Directory = Directory.GetCurrentDirectory();
            // The trailing backslash is added so that Setting gets a folder path ending in a
            // separator. In the constructor this is also the folder that updateComponent's
            // relative File.Exists check resolves against.
            m_setting = new Setting(m_Appl_Directory + "\\");

            // m_DB is still null here, so a read failure resets the timer text without writing a
            // status line.
            updateComponent();
            // Creates m_DB. Every later call to messagefield with m_DB texts depends on this
            // having run.
            updateGUI();
            // Autostart goes through m_buttonStart_Click, so the saved timer text sets
            // timer.Interval as it does on the Start button.
            if(m_checkBoxAutoStart.Checked)
            {
                // The Start handler is called directly, so a failed open at launch leaves only
                // status lines and the form stays idle.
                m_buttonStart_Click(this, EventArgs.Empty);
            }
		}
        /// <summary>
        /// Preview areas. The handle of each panel is given to the matching camera in start().
        /// </summary>
        private Panel m_panel_CamBottom;
        private Panel m_panel_CamTop;
        /// <summary>
        /// True while the timer runs. buttonEnable uses it to lock or unlock the controls.
        /// </summary>
        private bool isStart;


        /// <summary>
        /// write the input parameters to the datafile
        /// </summary>
        private void saveComponent()
        {
            // All keys are written in one OpenWriter/CloseWriter pass. An exception propagates to
            // m_buttonSaveSettings_Click, which reports it.
            m_setting.OpenWriter();
            // Each value is the current text of its control, so a path typed by hand is saved as
            // it stands.
            m_setting.WriteValue(m_ParamCamBottom        ,m_textBoxCameraParameterBottom.Text);
            m_setting.WriteValue(m_ParamCamTop           ,m_textBoxCameraParameterTop.Text);
            m_setting.WriteValue(m_ImagePathCamBottom    ,m_textBoxOutputpathBottom.Text);
            m_setting.WriteValue(m_ImagePathCamTop       ,m_textBoxOutputpathTop.Text);
            m_setting.WriteValue(m_CamNumBottom          ,m_textBoxSelectCamBottom.Text);
            m_setting.WriteValue(m_CamNumTop             ,m_textBoxSelectCamTop.Text);
            m_setting.WriteValue(m_TimeOut           ,m_textBoxTimer.Text);
            // Convert.ToString gives "True" or "False", the form that Convert.ToBoolean reads back
            // in updateComponent.
            m_setting.WriteValue(m_Autostart            ,Convert.ToString(m_checkBoxAutoStart.Checked));
            m_setting.WriteValue(m_StartMinimized       ,Convert.ToString(m_checkBoxStartMinimized.Checked));
            // Values written before a failure may be lost if CloseWriter is not reached, because
            // the exception skips this call.
            m_setting.CloseWriter();


        }
        /// <summary>
        /// show all the componnets with the last written parameters
        /// </summary>
        private void updateComponent(){
            // Without IxsaNex.ini in the working directory, the designer defaults stay: camera 1
            // on top, camera 2 at the bottom, timer 100 ms, output folders "./".
            try
            {
                // The file is looked up by a relative name, so a different working directory shows
                // the designer defaults.
                if (File.Exists("IxsaNex.ini"))
                {
                    // Fields are read in the order written here. An exception on one field leaves
                    // the ones above it loaded and the ones below at their defaults.
                    m_textBoxCameraParameterBottom.Text = m_setting.ReadValue(m_ParamCamBottom);
                    m_textBoxCameraParameterTop.Text    = m_setting.ReadValue(m_ParamCamTop);
                    // The chained assignment keeps the field and the text box in step. start()
                    // builds the image paths from the text box, which can also be typed in.
                    folderCamBottomOutput = m_textBoxOutputpathBottom.Text = m_setting.ReadValue(m_ImagePathCamBottom);
                    folderCamTopOutput = m_textBoxOutputpathTop.Text = m_setting.ReadValue(m_ImagePathCamTop);
                    // Camera indices are read as text. start() converts them, so a bad saved value
                    // fails only when a camera is opened.
                    m_textBoxSelectCamBottom.Text = m_setting.ReadValue(m_CamNumBottom);
                    m_textBoxSelectCamTop.Text = m_setting.ReadValue(m_CamNumTop);
                    // The text is not checked here. m_buttonStart_Click parses it when Start is
                    // pressed.
                    m_textBoxTimer.Text   = m_setting.ReadValue(m_TimeOut);
                    // Convert.ToBoolean throws on anything but "True"/"False" (any case), which
                    // skips the rest of the read and lands in the catch. A null value gives false.
                    m_checkBoxAutoStart.Checked = Convert.ToBoolean(m_setting.ReadValue(m_Autostart));
                    m_checkBoxStartMinimized.Checked = Convert.ToBoolean(m_setting.ReadValue(m_StartMinimized));
                }
            }
            catch (Exception)
            {
                // Null while the constructor runs, because updateGUI creates m_DB afterwards.
                if (m_DB != null)
                {
                    // Reports the read failure in the status list once the form has its language
                    // texts.
                    messagefield(m_DB.DI_MSG16);
                }
                // Fallback interval of 100 ms, the same as the designer default.
                m_textBoxTimer.Text = "100";
                // Set directly because a tray start uses timer.Interval without parsing the text
                // box.
                timer.Interval = 100; 
            }
        }
        /// <summary>
        /// update the language settings
        /// </summary>
        private void updateGUI()
        {
            // Any exception from DB or from a missing text lands in the catch below. Controls set
            // before the failure keep their new text and the rest keep their designer text.
            try
            {
                // A new DB is created on every call, and all control texts below come from it.
                m_DB = new DB();
                // A true result is reported as a corrupt XML file. The texts below are still taken
                // from m_DB.
                if (m_DB.CheckDB())
                {
                    // Written in English because the language texts may be the ones that failed.
                    messagefield("Error: XML File is corrupted");
                    messagefield("         GUI with Default values");
                }

                // Tray menu items share their texts with the matching buttons: Start, Stop and
                // Quit.
                mIStart.Text              = m_DB.DI_buttonStart;
                mIStop.Text               = m_DB.DI_buttonStop;
                mISettings.Text           = m_DB.DI_labelSettings;
                mIQuit.Text               = m_DB.DI_Quit;
                m_labelCamTop.Text        = m_DB.DI_labelCamTop;
                m_buttonSelectCamTop.Text = m_DB.DI_buttonSelect;
                m_labelSelectCamTop.Text  = m_DB.DI_labelSelectCam;
                m_labelCameraParameterTop.Text = m_DB.DI_labelCameraParameter;
                m_labelOutputpathTop.Text = m_DB.DI_labelOutputpath;
                m_labelCameraBottom.Text  = m_DB.DI_labelCamBottom;
                // The Quit button and the tray Quit item show the same text.
                m_buttonExit.Text = m_DB.DI_Quit;

                // m_labelSettings is not set here and keeps its designer text.
                m_labelTimer.Text         = m_DB.DI_labelTimer;
                m_checkBoxAutoStart.Text  = m_DB.DI_checkBoxAutoStart;
                m_checkBoxStartMinimized.Text = m_DB.DI_checkBoxStartMinimized;
                m_labelStatus.Text        = m_DB.DI_labelStatus;

                m_buttonAbout.Text        = m_DB.DI_buttonAbout;
                m_buttonSaveSettings.Text = m_DB.DI_buttonSaveSettings;
                m_buttonMinimize.Text     = m_DB.DI_buttonMinimize;
                m_buttonStop.Text         = m_DB.DI_buttonStop; 
                m_buttonStart.Text        = m_DB.DI_buttonStart; 
            }
            catch
            {
                // Null when the DB constructor itself failed.
                if (m_DB != null)
                {
                    // Uses a text from the same DB object that failed, so this message depends on
                    // that text being available.
                    messagefield(m_DB.DI_MSG18);
                }
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the tray icon and the timer, both created with it, so they are
			// disposed here.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Lets the Form base release its own window and controls.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.mIStart = new System.Windows.Forms.MenuItem();
            this.mIStop = new System.Windows.Forms.MenuItem();
            this.mIline1 = new System.Windows.Forms.MenuItem();
            this.mISettings = new System.Windows.Forms.MenuItem();
            this.mIline2 = new System.Windows.Forms.MenuItem();
            this.mIQuit = new System.Windows.Forms.MenuItem();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.m_labelCamTop = new System.Windows.Forms.Label();
            this.m_textBoxSelectCamTop = new System.Windows.Forms.TextBox();
            this.m_buttonSelectCamTop = new System.Windows.Forms.Button();
            this.m_labelSelectCamTop = new System.Windows.Forms.Label();
            this.m_labelCameraParameterTop = new System.Windows.Forms.Label();
            this.m_buttonCameraParameterTop = new System.Windows.Forms.Button();
            this.m_textBoxCameraParameterTop = new System.Windows.Forms.TextBox();
            this.m_labelOutputpathTop = new System.Windows.Forms.Label();
            this.m_buttonOutputpathTop = new System.Windows.Forms.Button();
            this.m_textBoxOutputpathTop = new System.Windows.Forms.TextBox();
            this.m_labelOutputpathBottom = new System.Windows.Forms.Label();
            this.m_buttonOutputpathBottom = new System.Windows.Forms.Button();
            this.m_textBoxOutputpathBottom = new System.Windows.Forms.TextBox();
            this.m_labelCameraParameterBottom = new System.Windows.Forms.Label();
            this.m_buttonCameraParameterBottom = new System.Windows.Forms.Button();
            this.m_textBoxCameraParameterBottom = new System.Windows.Forms.TextBox();
            this.m_labelSelectCamBottom = new System.Windows.Forms.Label();
            this.m_buttonSelectCamBottom = new System.Windows.Forms.Button();
            this.m_textBoxSelectCamBottom = new System.Windows.Forms.TextBox();
            this.m_labelCameraBottom = new System.Windows.Forms.Label();
            this.m_labelSettings = new System.Windows.Forms.Label();
            this.m_labelTimer = new System.Windows.Forms.Label();
            this.m_textBoxTimer = new System.Windows.Forms.TextBox();
            this.m_checkBoxAutoStart = new System.Windows.Forms.CheckBox();
            this.m_checkBoxStartMinimized = new System.Windows.Forms.CheckBox();
            this.m_labelStatus = new System.Windows.Forms.Label();
            this.m_listBoxStatus = new System.Windows.Forms.ListBox();
            this.m_buttonAbout = new System.Windows.Forms.Button();
            this.m_buttonSaveSettings = new System.Windows.Forms.Button();
            this.m_buttonMinimize = new System.Windows.Forms.Button();
            this.m_buttonStop = new System.Windows.Forms.Button();
            this.m_buttonStart = new System.Windows.Forms.Button();
            this.m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_buttonExit = new System.Windows.Forms.Button();
            this.m_panel_CamBottom = new System.Windows.Forms.Panel();
            this.m_panel_CamTop = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenu = this.contextMenu;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "IxsaNex";
            this.notifyIcon.Visible = true;
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mIStart,
            this.mIStop,
            this.mIline1,
            this.mISettings,
            this.mIline2,
            this.mIQuit});
            // 
            // mIStart
            // 
            this.mIStart.Index = 0;
            this.mIStart.Text = "Start";
            this.mIStart.Click += new System.EventHandler(this.mIStart_Click);
            // 
            // mIStop
            // 
            this.mIStop.Index = 1;
            this.mIStop.Text = "Stop";
            this.mIStop.Click += new System.EventHandler(this.mIStop_Click);
            // 
            // mIline1
            // 
            this.mIline1.Index = 2;
            this.mIline1.Text = "-";
            // 
            // mISettings
            // 
            this.mISettings.Index = 3;
            this.mISettings.Text = "Settings";
            this.mISettings.Click += new System.EventHandler(this.mISettings_Click);
            // 
            // mIline2
            // 
            this.mIline2.Index = 4;
            this.mIline2.Text = "-";
            // 
            // mIQuit
            // 
            this.mIQuit.Index = 5;
            this.mIQuit.Text = "Quit";
            this.mIQuit.Click += new System.EventHandler(this.mIQuit_Click);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // m_labelCamTop
            // 
            this.m_labelCamTop.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelCamTop.Location = new System.Drawing.Point(24, 16);
            this.m_labelCamTop.Name = "m_labelCamTop";
            this.m_labelCamTop.Size = new System.Drawing.Size(296, 23);
            this.m_labelCamTop.TabIndex = 0;
            this.m_labelCamTop.Text = "Camera TOP";
            // 
            // m_textBoxSelectCamTop
            // 
            this.m_textBoxSelectCamTop.Location = new System.Drawing.Point(24, 64);
            this.m_textBoxSelectCamTop.Name = "m_textBoxSelectCamTop";
            this.m_textBoxSelectCamTop.Size = new System.Drawing.Size(312, 20);
            this.m_textBoxSelectCamTop.TabIndex = 1;
            this.m_textBoxSelectCamTop.Text = "1";
            // 
            // m_buttonSelectCamTop
            // 
            this.m_buttonSelectCamTop.Location = new System.Drawing.Point(384, 64);
            this.m_buttonSelectCamTop.Name = "m_buttonSelectCamTop";
            this.m_buttonSelectCamTop.Size = new System.Drawing.Size(72, 24);
            this.m_buttonSelectCamTop.TabIndex = 2;
            this.m_buttonSelectCamTop.Text = "Select";
            this.m_buttonSelectCamTop.Click += new System.EventHandler(this.m_buttonSelectCamTop_Click);
            // 
            // m_labelSelectCamTop
            // 
            this.m_labelSelectCamTop.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelSelectCamTop.Location = new System.Drawing.Point(24, 40);
            this.m_labelSelectCamTop.Name = "m_labelSelectCamTop";
            this.m_labelSelectCamTop.Size = new System.Drawing.Size(296, 23);
            this.m_labelSelectCamTop.TabIndex = 4;
            this.m_labelSelectCamTop.Text = "Selected camera";
            // 
            // m_labelCameraParameterTop
            // 
            this.m_labelCameraParameterTop.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelCameraParameterTop.Location = new System.Drawing.Point(24, 88);
            this.m_labelCameraParameterTop.Name = "m_labelCameraParameterTop";
            this.m_labelCameraParameterTop.Size = new System.Drawing.Size(296, 23);
            this.m_labelCameraParameterTop.TabIndex = 7;
            this.m_labelCameraParameterTop.Text = "Camera Parameter";
            // 
            // m_buttonCameraParameterTop
            // 
            this.m_buttonCameraParameterTop.Location = new System.Drawing.Point(384, 112);
            this.m_buttonCameraParameterTop.Name = "m_buttonCameraParameterTop";
            this.m_buttonCameraParameterTop.Size = new System.Drawing.Size(72, 24);
            this.m_buttonCameraParameterTop.TabIndex = 6;
            this.m_buttonCameraParameterTop.Text = "Select";
            this.m_buttonCameraParameterTop.Click += new System.EventHandler(this.m_buttonCameraParameterTop_Click);
            // 
            // m_textBoxCameraParameterTop
            // 
            this.m_textBoxCameraParameterTop.Location = new System.Drawing.Point(24, 112);
            this.m_textBoxCameraParameterTop.Name = "m_textBoxCameraParameterTop";
            this.m_textBoxCameraParameterTop.Size = new System.Drawing.Size(312, 20);
            this.m_textBoxCameraParameterTop.TabIndex = 5;
            // 
            // m_labelOutputpathTop
            // 
            this.m_labelOutputpathTop.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelOutputpathTop.Location = new System.Drawing.Point(24, 136);
            this.m_labelOutputpathTop.Name = "m_labelOutputpathTop";
            this.m_labelOutputpathTop.Size = new System.Drawing.Size(296, 23);
            this.m_labelOutputpathTop.TabIndex = 10;
            this.m_labelOutputpathTop.Text = "Output path";
            // 
            // m_buttonOutputpathTop
            // 
            this.m_buttonOutputpathTop.Location = new System.Drawing.Point(384, 160);
            this.m_buttonOutputpathTop.Name = "m_buttonOutputpathTop";
            this.m_buttonOutputpathTop.Size = new System.Drawing.Size(72, 24);
            this.m_buttonOutputpathTop.TabIndex = 9;
            this.m_buttonOutputpathTop.Text = "Select";
            this.m_buttonOutputpathTop.Click += new System.EventHandler(this.m_buttonOutputpathTop_Click);
            // 
            // m_textBoxOutputpathTop
            // 
            this.m_textBoxOutputpathTop.Location = new System.Drawing.Point(24, 160);
            this.m_textBoxOutputpathTop.Name = "m_textBoxOutputpathTop";
            this.m_textBoxOutputpathTop.Size = new System.Drawing.Size(312, 20);
            this.m_textBoxOutputpathTop.TabIndex = 8;
            // 
            // m_labelOutputpathBottom
            // 
            this.m_labelOutputpathBottom.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelOutputpathBottom.Location = new System.Drawing.Point(24, 320);
            this.m_labelOutputpathBottom.Name = "m_labelOutputpathBottom";
            this.m_labelOutputpathBottom.Size = new System.Drawing.Size(304, 23);
            this.m_labelOutputpathBottom.TabIndex = 20;
            this.m_labelOutputpathBottom.Text = "Output path";
            // 
            // m_buttonOutputpathBottom
            // 
            this.m_buttonOutputpathBottom.Location = new System.Drawing.Point(384, 344);
            this.m_buttonOutputpathBottom.Name = "m_buttonOutputpathBottom";
            this.m_buttonOutputpathBottom.Size = new System.Drawing.Size(72, 24);
            this.m_buttonOutputpathBottom.TabIndex = 19;
            this.m_buttonOutputpathBottom.Text = "Select";
            this.m_buttonOutputpathBottom.Click += new System.EventHandler(this.m_buttonOutputpathBottom_Click);
            // 
            // m_textBoxOutputpathBottom
            // 
            this.m_textBoxOutputpathBottom.Location = new System.Drawing.Point(24, 344);
            this.m_textBoxOutputpathBottom.Name = "m_textBoxOutputpathBottom";
            this.m_textBoxOutputpathBottom.Size = new System.Drawing.Size(312, 20);
            this.m_textBoxOutputpathBottom.TabIndex = 18;
            // 
            // m_labelCameraParameterBottom
            // 
            this.m_labelCameraParameterBottom.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelCameraParameterBottom.Location = new System.Drawing.Point(24, 272);
            this.m_labelCameraParameterBottom.Name = "m_labelCameraParameterBottom";
            this.m_labelCameraParameterBottom.Size = new System.Drawing.Size(304, 23);
            this.m_labelCameraParameterBottom.TabIndex = 17;
            this.m_labelCameraParameterBottom.Text = "Camera Parameter";
            // 
            // m_buttonCameraParameterBottom
            // 
            this.m_buttonCameraParameterBottom.Location = new System.Drawing.Point(384, 296);
            this.m_buttonCameraParameterBottom.Name = "m_buttonCameraParameterBottom";
            this.m_buttonCameraParameterBottom.Size = new System.Drawing.Size(72, 24);
            this.m_buttonCameraParameterBottom.TabIndex = 16;
            this.m_buttonCameraParameterBottom.Text = "Select";
            this.m_buttonCameraParameterBottom.Click += new System.EventHandler(this.m_buttonCameraParameterBottom_Click);
            // 
            // m_textBoxCameraParameterBottom
            // 
            this.m_textBoxCameraParameterBottom.Location = new System.Drawing.Point(24, 296);
            this.m_textBoxCameraParameterBottom.Name = "m_textBoxCameraParameterBottom";
            this.m_textBoxCameraParameterBottom.Size = new System.Drawing.Size(312, 20);
            this.m_textBoxCameraParameterBottom.TabIndex = 15;
            // 
            // m_labelSelectCamBottom
            // 
            this.m_labelSelectCamBottom.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelSelectCamBottom.Location = new System.Drawing.Point(24, 224);
            this.m_labelSelectCamBottom.Name = "m_labelSelectCamBottom";
            this.m_labelSelectCamBottom.Size = new System.Drawing.Size(304, 23);
            this.m_labelSelectCamBottom.TabIndex = 14;
            this.m_labelSelectCamBottom.Text = "Selected camera";
            // 
            // m_buttonSelectCamBottom
            // 
            this.m_buttonSelectCamBottom.Location = new System.Drawing.Point(384, 248);
            this.m_buttonSelectCamBottom.Name = "m_buttonSelectCamBottom";
            this.m_buttonSelectCamBottom.Size = new System.Drawing.Size(72, 24);
            this.m_buttonSelectCamBottom.TabIndex = 13;
            this.m_buttonSelectCamBottom.Text = "Select";
            this.m_buttonSelectCamBottom.Click += new System.EventHandler(this.m_buttonSelectCamBottom_Click);
            // 
            // m_textBoxSelectCamBottom
            // 
            this.m_textBoxSelectCamBottom.Location = new System.Drawing.Point(24, 248);
            this.m_textBoxSelectCamBottom.Name = "m_textBoxSelectCamBottom";
            this.m_textBoxSelectCamBottom.Size = new System.Drawing.Size(312, 20);
            this.m_textBoxSelectCamBottom.TabIndex = 12;
            this.m_textBoxSelectCamBottom.Text = "2";
            // 
            // m_labelCameraBottom
            // 
            this.m_labelCameraBottom.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelCameraBottom.Location = new System.Drawing.Point(24, 200);
            this.m_labelCameraBottom.Name = "m_labelCameraBottom";
            this.m_labelCameraBottom.Size = new System.Drawing.Size(304, 23);
            this.m_labelCameraBottom.TabIndex = 11;
            this.m_labelCameraBottom.Text = "Camera BOTTOM";
            // 
            // m_labelSettings
            // 
            this.m_labelSettings.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelSettings.Location = new System.Drawing.Point(24, 408);
            this.m_labelSettings.Name = "m_labelSettings";
            this.m_labelSettings.Size = new System.Drawing.Size(192, 23);
            this.m_labelSettings.TabIndex = 21;
            this.m_labelSettings.Text = "Settings";
            // 
            // m_labelTimer
            // 
            this.m_labelTimer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelTimer.Location = new System.Drawing.Point(24, 440);
            this.m_labelTimer.Name = "m_labelTimer";
            this.m_labelTimer.Size = new System.Drawing.Size(128, 23);
            this.m_labelTimer.TabIndex = 23;
            this.m_labelTimer.Text = "Timer [msec]";
            // 
            // m_textBoxTimer
            // 
            this.m_textBoxTimer.Location = new System.Drawing.Point(152, 440);
            this.m_textBoxTimer.Name = "m_textBoxTimer";
            this.m_textBoxTimer.Size = new System.Drawing.Size(64, 20);
            this.m_textBoxTimer.TabIndex = 22;
            this.m_textBoxTimer.Text = "100";
            // 
            // m_checkBoxAutoStart
            // 
            this.m_checkBoxAutoStart.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_checkBoxAutoStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_checkBoxAutoStart.Location = new System.Drawing.Point(24, 480);
            this.m_checkBoxAutoStart.Name = "m_checkBoxAutoStart";
            this.m_checkBoxAutoStart.Size = new System.Drawing.Size(192, 24);
            this.m_checkBoxAutoStart.TabIndex = 26;
            this.m_checkBoxAutoStart.Text = "Autostart";
            // 
            // m_checkBoxStartMinimized
            // 
            this.m_checkBoxStartMinimized.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_checkBoxStartMinimized.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_checkBoxStartMinimized.Location = new System.Drawing.Point(24, 512);
            this.m_checkBoxStartMinimized.Name = "m_checkBoxStartMinimized";
            this.m_checkBoxStartMinimized.Size = new System.Drawing.Size(192, 24);
            this.m_checkBoxStartMinimized.TabIndex = 27;
            this.m_checkBoxStartMinimized.Text = "Start minimized";
            // 
            // m_labelStatus
            // 
            this.m_labelStatus.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelStatus.Location = new System.Drawing.Point(248, 408);
            this.m_labelStatus.Name = "m_labelStatus";
            this.m_labelStatus.Size = new System.Drawing.Size(208, 23);
            this.m_labelStatus.TabIndex = 30;
            this.m_labelStatus.Text = "Status";
            // 
            // m_listBoxStatus
            // 
            this.m_listBoxStatus.HorizontalScrollbar = true;
            this.m_listBoxStatus.Location = new System.Drawing.Point(248, 440);
            this.m_listBoxStatus.Name = "m_listBoxStatus";
            this.m_listBoxStatus.Size = new System.Drawing.Size(208, 95);
            this.m_listBoxStatus.TabIndex = 31;
            // 
            // m_buttonAbout
            // 
            this.m_buttonAbout.Location = new System.Drawing.Point(24, 600);
            this.m_buttonAbout.Name = "m_buttonAbout";
            this.m_buttonAbout.Size = new System.Drawing.Size(112, 23);
            this.m_buttonAbout.TabIndex = 32;
            this.m_buttonAbout.Text = "About";
            this.m_buttonAbout.Click += new System.EventHandler(this.m_buttonAbout_Click);
            // 
            // m_buttonSaveSettings
            // 
            this.m_buttonSaveSettings.Location = new System.Drawing.Point(152, 600);
            this.m_buttonSaveSettings.Name = "m_buttonSaveSettings";
            this.m_buttonSaveSettings.Size = new System.Drawing.Size(112, 23);
            this.m_buttonSaveSettings.TabIndex = 33;
            this.m_buttonSaveSettings.Text = "Save Settings";
            this.m_buttonSaveSettings.Click += new System.EventHandler(this.m_buttonSaveSettings_Click);
            // 
            // m_buttonMinimize
            // 
            this.m_buttonMinimize.Location = new System.Drawing.Point(280, 600);
            this.m_buttonMinimize.Name = "m_buttonMinimize";
            this.m_buttonMinimize.Size = new System.Drawing.Size(112, 23);
            this.m_buttonMinimize.TabIndex = 34;
            this.m_buttonMinimize.Text = "Minimize";
            this.m_buttonMinimize.Click += new System.EventHandler(this.m_buttonMinimize_Click);
            // 
            // m_buttonStop
            // 
            this.m_buttonStop.Enabled = false;
            this.m_buttonStop.Location = new System.Drawing.Point(408, 600);
            this.m_buttonStop.Name = "m_buttonStop";
            this.m_buttonStop.Size = new System.Drawing.Size(112, 24);
            this.m_buttonStop.TabIndex = 35;
            this.m_buttonStop.Text = "Stop";
            this.m_buttonStop.Click += new System.EventHandler(this.m_buttonStop_Click);
            // 
            // m_buttonStart
            // 
            this.m_buttonStart.Location = new System.Drawing.Point(536, 600);
            this.m_buttonStart.Name = "m_buttonStart";
            this.m_buttonStart.Size = new System.Drawing.Size(112, 24);
            this.m_buttonStart.TabIndex = 36;
            this.m_buttonStart.Text = "Start";
            this.m_buttonStart.Click += new System.EventHandler(this.m_buttonStart_Click);
            // 
            // m_buttonExit
            // 
            this.m_buttonExit.Location = new System.Drawing.Point(728, 600);
            this.m_buttonExit.Name = "m_buttonExit";
            this.m_buttonExit.Size = new System.Drawing.Size(112, 24);
            this.m_buttonExit.TabIndex = 41;
            this.m_buttonExit.Text = "Quit";
            this.m_buttonExit.Click += new System.EventHandler(this.m_buttonExit_Click);
            // 
            // m_panel_CamBottom
            // 
            this.m_panel_CamBottom.Location = new System.Drawing.Point(534, 336);
            this.m_panel_CamBottom.Name = "m_panel_CamBottom";
            this.m_panel_CamBottom.Size = new System.Drawing.Size(306, 258);
            this.m_panel_CamBottom.TabIndex = 46;
            // 
            // m_panel_CamTop
            // 
            this.m_panel_CamTop.Location = new System.Drawing.Point(534, 64);
            this.m_panel_CamTop.Name = "m_panel_CamTop";
            this.m_panel_CamTop.Size = new System.Drawing.Size(306, 258);
            this.m_panel_CamTop.TabIndex = 47;
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(904, 638);
            this.Controls.Add(this.m_panel_CamTop);
            this.Controls.Add(this.m_panel_CamBottom);
            this.Controls.Add(this.m_buttonExit);
            this.Controls.Add(this.m_buttonStart);
            this.Controls.Add(this.m_buttonStop);
            this.Controls.Add(this.m_buttonMinimize);
            this.Controls.Add(this.m_buttonSaveSettings);
            this.Controls.Add(this.m_buttonAbout);
            this.Controls.Add(this.m_listBoxStatus);
            this.Controls.Add(this.m_labelStatus);
            this.Controls.Add(this.m_checkBoxStartMinimized);
            this.Controls.Add(this.m_checkBoxAutoStart);
            this.Controls.Add(this.m_labelTimer);
            this.Controls.Add(this.m_textBoxTimer);
            this.Controls.Add(this.m_labelSettings);
            this.Controls.Add(this.m_labelOutputpathBottom);
            this.Controls.Add(this.m_buttonOutputpathBottom);
            this.Controls.Add(this.m_textBoxOutputpathBottom);
            this.Controls.Add(this.m_labelCameraParameterBottom);
            this.Controls.Add(this.m_buttonCameraParameterBottom);
            this.Controls.Add(this.m_textBoxCameraParameterBottom);
            this.Controls.Add(this.m_labelSelectCamBottom);
            this.Controls.Add(this.m_buttonSelectCamBottom);
            this.Controls.Add(this.m_textBoxSelectCamBottom);
            this.Controls.Add(this.m_labelCameraBottom);
            this.Controls.Add(this.m_labelOutputpathTop);
            this.Controls.Add(this.m_buttonOutputpathTop);
            this.Controls.Add(this.m_textBoxOutputpathTop);
            this.Controls.Add(this.m_labelCameraParameterTop);
            this.Controls.Add(this.m_buttonCameraParameterTop);
            this.Controls.Add(this.m_textBoxCameraParameterTop);
            this.Controls.Add(this.m_labelSelectCamTop);
            this.Controls.Add(this.m_buttonSelectCamTop);
            this.Controls.Add(this.m_textBoxSelectCamTop);
            this.Controls.Add(this.m_labelCamTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(912, 664);
            this.MinimumSize = new System.Drawing.Size(912, 664);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IxsaNex";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
            // The list includes this process, so more than one entry means another instance with
            // the same process name is running.
            Process[] process = Process.GetProcessesByName("IxsaNex");
            // More than one entry means another instance with this process name is already
            // running.
            if (process.Length > 1)                                     //for more than one session of the application
            {
                // The second instance only shows this message and exits without building the form.
                MessageBox.Show("IxsaNex: Application is already running");
            }
            else
            {
                // Runs the message loop until the form closes. The tick, the buttons and the tray
                // menu all run on this thread.
                Application.Run(new Form1());
            }
		}
        #region  Events
        /// <summary>
        /// Forms timer ticks run on the UI thread, so a slow grab delays the next tick instead of
        /// overlapping it. Only cameras opened by start() grab.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
		{
            // Top grabs before bottom on every tick. An exception from GrabImage is not caught
            // here.
            if(isCamTop)
            {
			    camTop.GrabImage();
            }
            if(isCamBottom)
            {
			    camBottom.GrabImage();
            }
        }


        /// <summary>
        /// Raised by both Quit buttons and by the title bar close. stop() writes a status line, so
        /// m_DB must already exist.
        /// </summary>
        private void Form1_Closing(object sender, CancelEventArgs e)
        {
            // Halting the timer first keeps a tick from grabbing on a camera that is being closed
            // below.
            stop();
            timer.Stop();
            // Hidden and disposed so the tray icon does not stay behind after exit.
            notifyIcon.Visible = false;
            notifyIcon.Dispose();
            // ExitCamera is called only for cameras whose open flag start() set.
            if (isCamTop == true)
            {
			    // Releases the capture camera that start() opened. A selection window left open
			    // with its flag false is not closed here.
			    camTop.ExitCamera();
            }
            if(isCamBottom == true)
            {
                camBottom.ExitCamera();
            }
        }

        /// <summary>
        /// Every status and error line is appended and nothing is ever removed. The list grows for
        /// the lifetime of the form.
        /// </summary>
        private void messagefield(string info)
        {
            try
            {
                // Every status and error line of the form goes through this list.
                m_listBoxStatus.Items.Add(info);
            }
            catch
            {
                messagefield("Error: could not read the language");
            }
            
            
        }
        private void m_buttonStart_Click(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToInt32 throws on text such as "abc" or on values beyond Int32, and the
                // Timer rejects values below 1. All of these fall back to 100 ms. Example: "250"
                // grabs every 250 ms.
                timer.Interval = Convert.ToInt32(m_textBoxTimer.Text);
            }
            catch { 
                // Shows the status message for a bad interval before the text box and the timer
                // are reset.
                messagefield(m_DB.DI_MSG17); 
                m_textBoxTimer.Text="100";
                // 100 ms is the same value that the designer and updateComponent use.
                timer.Interval = 100;
            }
            // The tray Start item calls start() directly and keeps the interval last set here.
            start();
        }

        /// <summary>
        /// Opens each selected camera that is not yet open, loads its parameter file, and starts
        /// the timer only when both cameras are open. A camera text of "" or "-1" means no camera
        /// was chosen.
        /// </summary>
        private void start()
        {
            // An open camera is reused, so a second start after stop() does not reopen it. A
            // failed open leaves the flag false, and the open is retried next time.
            if (isCamTop == false && !m_textBoxSelectCamTop.Text.Equals("") && !m_textBoxSelectCamTop.Text.Equals("-1"))
            {
                // Any exception from conversion or construction is caught, so a failure on one
                // camera still lets the other camera open.
                try
                {
                    // A non-numeric camera text throws here and lands in the catch.
                    camTop = new Camera(Convert.ToInt32(m_textBoxSelectCamTop.Text), m_panel_CamTop.Handle.ToInt32(), this.Handle.ToInt32());
                    // The flag follows the library's open state, not just a successful
                    // construction.
                    isCamTop = camTop.CameraOpen;
                    // Example: output folder "C:\Images\" gives "C:\Images\Camera_TOP_0.bmp". The
                    // folder needs its trailing backslash, which the folder dialog adds.
                    camTop.PATH_IMAGE = m_textBoxOutputpathTop.Text + "Camera_TOP_0.bmp";
                    if (!isCamTop)
                    {
                        // The Camera was built but did not report an open device.
                        messagefield(m_DB.DI_MSG12);
                    }
                }
                catch (Exception)
                {
                    // Conversion or construction failed, and isCamTop keeps its old false value.
                    messagefield(m_DB.DI_MSG5);
                }
            }
            // Reported separately from the open attempt, so an unselected camera gets its own
            // status line.
            if (m_textBoxSelectCamTop.Text.Equals("") || m_textBoxSelectCamTop.Text.Equals("-1"))
            {
                // Also reached after an earlier open, when the text box was cleared later.
                messagefield(m_DB.DI_MSG11);
            }
            // Same rules as the top camera: skip if already open, skip if no index is chosen.
            if (isCamBottom == false && !m_textBoxSelectCamBottom.Text.Equals("") && !m_textBoxSelectCamBottom.Text.Equals("-1"))
            {
                try
                {
                    // Takes the index from the text box, the preview panel's handle and the form's
                    // handle, with both handles passed as 32-bit integers.
                    camBottom = new Camera(Convert.ToInt32(m_textBoxSelectCamBottom.Text), m_panel_CamBottom.Handle.ToInt32(), this.Handle.ToInt32());
                    isCamBottom = camBottom.CameraOpen;
                    // Example: output folder "D:\Out\" gives "D:\Out\Camera_BOTTOM_0.bmp". Without
                    // the trailing backslash the file name is joined to the folder name.
                    camBottom.PATH_IMAGE = m_textBoxOutputpathBottom.Text + "Camera_BOTTOM_0.bmp";
                    if (!isCamBottom)
                    {
                        // The object was built, but CameraOpen reported false for the bottom
                        // camera.
                        messagefield(m_DB.DI_MSG6);
                    }
                }
                catch (Exception)
                {
                    // Index conversion or construction of the bottom camera threw.
                    messagefield(m_DB.DI_MSG7);
                }
            }
            if (m_textBoxSelectCamBottom.Text.Equals("") || m_textBoxSelectCamBottom.Text.Equals("-1"))
            {
                // No bottom index is chosen, so no bottom camera is opened.
                messagefield(m_DB.DI_MSG13);
            }

            // Parameters load on every start while the camera is open, even when they were loaded
            // before.
            if (isCamTop && !m_textBoxCameraParameterTop.Text.Equals(""))
            {
                // A missing file is only reported. The camera stays open and can still start
                // grabbing with its current parameters.
                if (File.Exists(m_textBoxCameraParameterTop.Text))
                {
                    // An exception from LoadParameters is not caught in start().
                    camTop.LoadParameters(m_textBoxCameraParameterTop.Text);
                }
                else
                {
                    messagefield(m_DB.DI_MSG8);
                }
            }
            if (isCamBottom && !m_textBoxCameraParameterBottom.Text.Equals(""))
            {
                if (File.Exists(m_textBoxCameraParameterBottom.Text))
                {
                    // Same as the top camera: load only when the file exists.
                    camBottom.LoadParameters(m_textBoxCameraParameterBottom.Text);
                }
                else
                {
                    messagefield(m_DB.DI_MSG9);
                }
            }
            // One open camera alone never starts the timer.
            if (isCamBottom && isCamTop)
            {
                // Set before buttonEnable, which reads it to lock the controls.
                isStart = true;
                buttonEnable(isStart);
                // Restarting an already running timer is not possible here, because Start is
                // disabled while it runs.
                timer.Start();
                messagefield(m_DB.DI_MSG1);
            }
            else
            {
                // Either camera is missing. Any camera that did open stays open and its flag stays
                // true, so the next start() skips reopening it.
                messagefield(m_DB.DI_MSG10);
            }
        }
        /// <summary>
        /// enables or disables the buttons on the GUI
        /// </summary>
        /// <param name="status">true = start was pressed</param>
        private void buttonEnable(bool status)
        {
            // While running, the camera, parameter and output buttons are locked because they
            // replace the camera objects or their paths. The tray Start and Stop items follow the
            // buttons.
            m_buttonStart.Enabled                 = !status;
            // The tray Start item is disabled too, because mIStart_Click calls start() directly.
            mIStart.Enabled                       =  !status;
            // Stop is enabled only while the timer runs.
            m_buttonStop.Enabled                  = status;
            mIStop.Enabled                        = status;
            // Parameter file buttons are locked while running.
            m_buttonCameraParameterBottom.Enabled = !status;
            m_buttonCameraParameterTop.Enabled    = !status;
            // Output folder buttons are locked while running.
            m_buttonOutputpathBottom.Enabled      = !status;
            m_buttonOutputpathTop.Enabled         = !status;
            // Select buttons are locked because they exit and replace the camera objects in use.
            m_buttonSelectCamBottom.Enabled       = !status;
            m_buttonSelectCamTop.Enabled          = !status;           
        }

        private void m_buttonStop_Click(object sender, EventArgs e)
        {
            stop();
        }

        private void stop()
        {
            // Only the timer stops. The cameras stay open and their flags stay true for the next
            // start().
            timer.Stop();
            // Cleared before buttonEnable so that Start and the setup buttons unlock.
            isStart = false;
            buttonEnable(isStart);
            // A status line is written on every stop, including the one during closing.
            messagefield(m_DB.DI_MSG2);
            
        }

        /// <summary>
        /// Opens the selection dialog, whose menu writes the chosen index into
        /// m_textBoxSelectCamTop. An existing instance is closed and disposed first.
        /// </summary>
        private void m_buttonSelectCamTop_Click(object sender, EventArgs e)
        {
            // A null camera means neither start() nor an earlier Select has built one.
            if (camTop == null)
            {
                // The text box is passed by reference so that the selection window can write the
                // chosen index into it.
                camTop = new Camera(ref m_textBoxSelectCamTop);
            }
            else
            {
                // Closes whatever the field holds, either an open capture camera or a selection
                // window, before replacing it.
                camTop.ExitCamera();
                camTop = new Camera(ref m_textBoxSelectCamTop);
            }
            // False makes the next start() create a new capture camera from the chosen index.
            isCamTop = false;
            // Modeless, with this form as owner. The index reaches the text box when a menu item
            // is clicked.
            camTop.Show(this);
            // Repaints the form after the selection window appears.
            this.Refresh();
        }

        private void m_buttonSelectCamBottom_Click(object sender, EventArgs e)
        {
            if (camBottom == null)
            {
                // Same flow as the top camera, using the bottom text box.
                camBottom = new Camera(ref m_textBoxSelectCamBottom);
            }
            else
            {
                // The previous bottom camera is closed before the field is replaced.
                camBottom.ExitCamera();
                camBottom = new Camera(ref m_textBoxSelectCamBottom);
            }
            // As for the top camera, the next start() opens a new capture camera.
            isCamBottom = false;
            // Shown modeless, with this form as owner, so the main form stays usable while an
            // index is chosen.
            camBottom.Show(this);
            this.Refresh();
        }

        private void m_buttonCameraParameterTop_Click(object sender, EventArgs e)
        {
            // A new dialog is built on each click and stored in the shared field, replacing the
            // previous one.
            m_openFileDialog = new OpenFileDialog();
            m_openFileDialog.Title = "Open CameraTop File Dialog";
            m_openFileDialog.InitialDirectory = @"c:\";
            // Only .ini files are listed.
            m_openFileDialog.Filter = "All files (*.ini)|*.ini";

            // Modal. Cancel leaves the text box and field unchanged.
            DialogResult result = m_openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                folderCamTop = m_openFileDialog.FileName;
                // FileName is the full path, so this rejects only paths of four characters or
                // fewer.
                if (folderCamTop.Length > 4)
                {
                    // Only the text box feeds start() and saveComponent.
                    m_textBoxCameraParameterTop.Text = folderCamTop;
                }
            }
        }

        private void m_buttonCameraParameterBottom_Click(object sender, EventArgs e)
        {
            // Same dialog as for the top camera, with its own title.
            m_openFileDialog = new OpenFileDialog();
            m_openFileDialog.Title = "Open CameraBottom File Dialog";
            m_openFileDialog.InitialDirectory = @"c:\";
            m_openFileDialog.Filter = "All files (*.ini)|*.ini";

            DialogResult result = m_openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                folderCamBottom = m_openFileDialog.FileName;
                if (folderCamBottom.Length > 4)
                {
                    // The chosen path becomes the bottom camera's parameter file at the next
                    // start.
                    m_textBoxCameraParameterBottom.Text = folderCamBottom;
                }
            }
        }

        private void m_buttonOutputpathTop_Click(object sender, EventArgs e)
        {
            // A new folder dialog is built on each click, starting at the root of C:.
            m_folderBrowserDialog = new FolderBrowserDialog();
            m_folderBrowserDialog.SelectedPath = @"c:\";

            DialogResult result = m_folderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The trailing backslash lets start() append the image file name directly.
                folderCamTopOutput = m_folderBrowserDialog.SelectedPath + "\\";
                // Example: picking "C:\Images" stores "C:\Images\". If SelectedPath already ends
                // in a backslash, as a drive root does, the result ends in two.
                m_textBoxOutputpathTop.Text = folderCamTopOutput;
            }
        }

        private void m_buttonOutputpathBottom_Click(object sender, EventArgs e)
        {
            // Same as the top output folder.
            m_folderBrowserDialog = new FolderBrowserDialog();
            m_folderBrowserDialog.SelectedPath = @"c:\";

            DialogResult result = m_folderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                folderCamBottomOutput = m_folderBrowserDialog.SelectedPath + "\\";
                // The bottom camera gets this folder at the next start().
                m_textBoxOutputpathBottom.Text = folderCamBottomOutput;
            }
        }

        private void m_buttonSaveSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The success message is shown only when saveComponent returns without an
                // exception.
                saveComponent();
                messagefield(m_DB.DI_MSG3);
            }
            catch (Exception)
            {
                // Reports a failed write. Values written before the failure may already be in the
                // file.
                messagefield(m_DB.DI_MSG15);
            }
        }

        private void m_buttonAbout_Click(object sender, EventArgs e)
        {
            // A new About window is opened on each click, modeless, so several can be open at
            // once.
            About about = new About();
            about.Show();
        }
        private void mIStart_Click(object sender, EventArgs e)
        {
            // Skips the interval parsing done by m_buttonStart_Click, so the timer keeps its
            // current Interval.
            start();
        }

        private void mIStop_Click(object sender, EventArgs e)
        {
            // Same path as the Stop button, including the status line.
            stop();
        }

        private void mISettings_Click(object sender, EventArgs e)
        {
            // The form is hidden while minimized. The state is restored before Show, because
            // showing a form that is still minimized raises Resize under Mono, and Form1_Resize
            // would hide it again. The size is reset to the fixed 912 x 664 given by MinimumSize
            // and MaximumSize.
            this.WindowState = FormWindowState.Normal;
            this.Show();
            // Resets the size after Show, matching the fixed minimum and maximum set in
            // InitializeComponent.
            this.Size = new Size(912, 664);
            // Repaints the form after it reappears.
            this.Refresh();
        }

        private void mIQuit_Click(object sender, EventArgs e)
        {
            // Raises Closing, which stops the timer and releases both cameras.
            this.Close();
        }

        private void m_buttonMinimize_Click(object sender, EventArgs e)
        {
            // Hidden so that only the tray icon remains. The tray Settings item brings the form
            // back.
            this.WindowState = FormWindowState.Minimized;
            // Needed in addition to the minimized state, because hiding is what removes the form
            // from the taskbar.
            this.Hide();
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Any minimize, including the title bar button, hides the form to the tray.
            if (FormWindowState.Minimized == this.WindowState)
            {
                // Resize is raised for every size change, so only the minimized state is acted on.
                this.Hide();
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Applied at load so the form opens minimized.
            if (m_checkBoxStartMinimized.Checked)
            {
                // Load runs after the constructor, so the checkbox already holds the value read
                // from the ini.
                this.WindowState = FormWindowState.Minimized;
            }
        }

        private void m_buttonExit_Click(object sender, EventArgs e)
        {
            // Same path as the tray Quit item, through Form1_Closing.
            this.Close();
        }

        #endregion

    }//end Form
}//end namespace
