/*
 * Main window for two cameras, top and bottom, each with an ID, a parameter file and an output
 * folder held in text boxes; these, the timer and the checkboxes are saved through Setting and
 * read back at start-up when IxsaNex.ini exists, and the label texts come from m_DB. The
 * constructor builds the controls, then startgui creates m_setting, loads the settings, fills the
 * texts and may call start. start opens each configured camera through CameraSDK and loads its
 * parameter file. Only when both cameras are open does it start a background thread that calls
 * GrabImage on each every m_tInterval ms; stop clears isStart and joins that thread. The buttons
 * and the tray icon's menu call the same start and stop.
 */
namespace IxsaNex
{
    using System;
    using System.Drawing;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class FView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label m_labelCamTop;
        private System.Windows.Forms.TextBox m_textBoxSelectCamTop;
        private System.Windows.Forms.Button m_buttonSelectCamTop;
        private System.Windows.Forms.Label m_labelSelectCamTop;
        private System.Windows.Forms.Label m_labelCameraParameterTop;
        private System.Windows.Forms.Button m_buttonCameraParameterTop;
        private System.Windows.Forms.TextBox m_textBoxCameraParameterTop;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label m_labelOutputpathTop;
        private System.Windows.Forms.Button m_buttonOutputpathTop;
        private System.Windows.Forms.TextBox m_textBoxOutputpathTop;
        private System.Windows.Forms.Label m_labelOutputpathBottom;
        private System.Windows.Forms.Button m_buttonOutputpathBottom;
        private System.Windows.Forms.TextBox m_textBoxOutputpathBottom;
        private System.Windows.Forms.Label m_labelCameraParameterBottom;
        private System.Windows.Forms.Button m_buttonCameraParameterBottom;
        private System.Windows.Forms.TextBox m_textBoxCameraParameterBottom;
        private System.Windows.Forms.Label m_labelSelectCamBottom;
        private System.Windows.Forms.Button m_buttonSelectCamBottom;
        private System.Windows.Forms.TextBox m_textBoxSelectCamBottom;
        private System.Windows.Forms.Label m_labelCameraBottom;
        private System.Windows.Forms.Label m_labelSettings;
        private System.Windows.Forms.Label m_labelTimer;
        private System.Windows.Forms.TextBox m_textBoxTimer;
        private System.Windows.Forms.CheckBox m_checkBoxAutoStart;
        private System.Windows.Forms.CheckBox m_checkBoxStartMinimized;
        private System.Windows.Forms.Label m_labelStatus;
        private System.Windows.Forms.ListBox m_listBoxStatus;
        private System.Windows.Forms.Button m_buttonAbout;
        private System.Windows.Forms.Button m_buttonSaveSettings;
        private System.Windows.Forms.Button m_buttonMinimize;
        private System.Windows.Forms.Button m_buttonStop;
        private System.Windows.Forms.Button m_buttonStart;
        /// <summary>
        /// Set in start and used only while the matching isCam flag is true; stop leaves them open,
        /// so a later start reuses them instead of opening them again.
        /// </summary>
        private CameraSDK camTop;
        private CameraSDK camBottom;
        /// <summary>
        /// Each becomes true only when its camera reports CameraOpen after Init_Camera; grab, start
        /// and FView_Closing test these flags before touching camTop or camBottom.
        /// </summary>
        private bool isCamTop = false;
        private bool isCamBottom = false;
        private System.Windows.Forms.FolderBrowserDialog m_folderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog m_openFileDialog;
        private System.Windows.Forms.MenuItem mIStart;
        private System.Windows.Forms.MenuItem mIStop;
        private System.Windows.Forms.MenuItem mISettings;
        private System.Windows.Forms.MenuItem mIQuit;
        private System.Windows.Forms.MenuItem mIline1;
        private System.Windows.Forms.MenuItem mIline2;
        private Setting m_setting;
        private DB m_DB;
        /// <summary>
        /// Lets FView_Resize hide the window on the first minimize only.
        /// </summary>
        bool isFirst = true;
        private System.Windows.Forms.Button m_buttonExit;
        /// <summary>
        /// The window handles of these picture boxes are passed to CameraSDK in start.
        /// </summary>
        public System.Windows.Forms.PictureBox m_uEyeTop;
        /// <summary>
        /// Loop condition of grab: it is read on the grab thread and written by start and stop on
        /// the UI thread.
        /// </summary>
        private bool isStart;
        /// <summary>
        /// Replaced on every start by PrepareGrabThread, since a Thread object can be started only
        /// once.
        /// </summary>
        private System.Threading.Thread m_grabThread;
        public System.Windows.Forms.PictureBox m_uEyeBottom;

        //For saving the path of the file
        string folderCamTop = "./";
        string folderCamBottom = "./";

        //For saving the path of the output image
        string folderCamTopOutput = "./";
        string folderCamBottomOutput = "./";

        //Internal for saving the settings in a file
        string m_CamNumTop = "CameraNumberTop";
        string m_ParamCamTop = "ParameterCameraTOP";
        string m_ImagePathCamTop = "ImagePathCameraTOP";

        string m_CamNumBottom = "CameraNumberBOTTOM";
        string m_ParamCamBottom = "ParameterCameraBOTTOM";
        string m_ImagePathCamBottom = "ImagePathCameraBOTTOM";

        string m_TimeOut = "TimeOut";
        string m_Autostart = "Autostart";
        string m_StartMinimized = "StartMinimized";
        /// <summary>
        /// Milliseconds that grab sleeps between rounds; PrepareGrabThread reads it from
        /// m_textBoxTimer and falls back to 100 when that text is not a number.
        /// </summary>
        int m_tInterval = 100;

        /// <summary>
        /// Constructor
        /// </summary>
        public FView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // check if .NET runtime of minimum version 3.5 is installed
            Version minimumVersion = new Version(3, 5);
            // The check only schedules CloseOnStart for the Load event; startgui below still runs,
            // so settings are loaded and autostart may open the cameras before the message box
            // appears and the form closes.
            bool runtimeOK = false;
            foreach (Version iVersion in InstalledDotNetVersions())
            {
                // Version compares component by component: 4.0.30319 passes against 3.5, while
                // 2.0.50727 does not.
                if (iVersion >= minimumVersion)
                {
                    runtimeOK = true;
                    break;
                }
            }
            if (!runtimeOK)
            {
                this.Load += new System.EventHandler(CloseOnStart);
            }
            startgui();
        }

        /// <summary>
        /// Order matters: m_setting must exist before updateComponent reads the settings, and the
        /// autostart check uses the checkbox value updateComponent has just loaded; m_DB is created
        /// only in updateGUI, so it is still null while updateComponent runs.
        /// </summary>
        private void startgui()
        {
            notifyIcon.ContextMenu = this.contextMenu;
            m_setting = new Setting();
            updateComponent();
            updateGUI();
            if (m_checkBoxAutoStart.Checked)
            {
                start();
            }
        }

        /// <summary>
        /// Runs as a Load handler, so Close here goes through FView_Closing like any other quit.
        /// </summary>
        private void CloseOnStart(object sender, EventArgs e)
        {
            MessageBox.Show(".NET Runtime Version 3.5.0 is required", "Runtime Error");
            Close();
        }

        /// <summary>
        // Returns a list of .NET Framework runtimes installed on this PC
        /// </summary>
        public static Collection<Version> InstalledDotNetVersions()
        {

            Collection<Version> versions = new Collection<Version>();
            // OpenSubKey returns null when the key is missing; the collection then stays empty and
            // the runtime check fails.
            Microsoft.Win32.RegistryKey ndpKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP");
            if (ndpKey != null)
            {
                // get .NET Framework versions listed under registry key NDP
                string[] sSubKeyNames = ndpKey.GetSubKeyNames();
                foreach (string subVersionName in sSubKeyNames)
                {
                    // get .NET Framework versions listed under subkeys of registry key NDP
                    GetDotNetVersion(ndpKey.OpenSubKey(subVersionName), subVersionName, versions);
                    // Besides the version key itself, its Client and Full child keys are checked
                    // too; a missing child yields null, which GetDotNetVersion skips.
                    GetDotNetVersion(ndpKey.OpenSubKey(subVersionName).OpenSubKey("Client"), subVersionName, versions);
                    GetDotNetVersion(ndpKey.OpenSubKey(subVersionName).OpenSubKey("Full"), subVersionName, versions);
                }
            }
            return versions;
        }

        /// <summary>
        /// Adds the key's version only when its Install value reads as "1". The version comes from
        /// the Version value or, if that is empty, from the subkey name without a leading "v", so
        /// "v2.0.50727" becomes 2.0.50727; a version already in the collection is not added twice.
        /// </summary>
        private static void GetDotNetVersion(Microsoft.Win32.RegistryKey key, string subVersionName, Collection<Version> versions)
        {
            if (key != null)
            {
                // Convert.ToString turns a missing (null) value into an empty string and a DWORD 1
                // into "1", so only an installed flag of 1 passes.
                string found_install = Convert.ToString(key.GetValue("Install"));
                if (found_install == "1")
                {
                    string found_version = Convert.ToString(key.GetValue("Version"));
                    if (string.IsNullOrEmpty(found_version))
                    {
                        if (subVersionName.StartsWith("v"))
                        {
                            found_version = subVersionName.Substring(1);
                        }
                        else
                        {
                            found_version = subVersionName;
                        }
                    }
                    Version version = new Version(found_version);
                    if (!versions.Contains(version))
                    {
                        versions.Add(version);
                    }
                }
            }
        }

        /// <summary>
        /// Writes all nine settings as text between OpenWriter and CloseWriter; the checkboxes are
        /// stored as "True" or "False", the form that updateComponent reads back with
        /// Convert.ToBoolean. Exceptions are left to m_buttonSaveSettings_Click, which reports
        /// them.
        /// </summary>
        private void saveComponent()
        {
            //Open the file
            m_setting.OpenWriter();

            m_setting.WriteValue(m_ParamCamBottom, m_textBoxCameraParameterBottom.Text);
            m_setting.WriteValue(m_ParamCamTop, m_textBoxCameraParameterTop.Text);

            m_setting.WriteValue(m_ImagePathCamBottom, m_textBoxOutputpathBottom.Text);
            m_setting.WriteValue(m_ImagePathCamTop, m_textBoxOutputpathTop.Text);

            m_setting.WriteValue(m_CamNumBottom, m_textBoxSelectCamBottom.Text);
            m_setting.WriteValue(m_CamNumTop, m_textBoxSelectCamTop.Text);

            m_setting.WriteValue(m_TimeOut, m_textBoxTimer.Text);
            m_setting.WriteValue(m_Autostart, Convert.ToString(m_checkBoxAutoStart.Checked));
            m_setting.WriteValue(m_StartMinimized, Convert.ToString(m_checkBoxStartMinimized.Checked));


            m_setting.CloseWriter();
        }

        //Update the Component of the GUI
        private void updateComponent()
        {
            try
            {
                // IxsaNex.ini is looked up relative to the working directory; without it the
                // designer defaults stay, including a timer of 100.
                if (System.IO.File.Exists("IxsaNex.ini"))
                {
                    m_textBoxCameraParameterBottom.Text = m_setting.ReadValue(m_ParamCamBottom);
                    m_textBoxCameraParameterTop.Text = m_setting.ReadValue(m_ParamCamTop);

                    // The chained assignment keeps the output-folder field and its text box equal.
                    folderCamBottomOutput = m_textBoxOutputpathBottom.Text = m_setting.ReadValue(m_ImagePathCamBottom);
                    folderCamTopOutput = m_textBoxOutputpathTop.Text = m_setting.ReadValue(m_ImagePathCamTop);

                    m_textBoxSelectCamBottom.Text = m_setting.ReadValue(m_CamNumBottom);
                    m_textBoxSelectCamTop.Text = m_setting.ReadValue(m_CamNumTop);

                    m_textBoxTimer.Text = m_setting.ReadValue(m_TimeOut);
                    // Text other than True or False makes Convert.ToBoolean throw; fields read
                    // before it keep their loaded values.
                    m_checkBoxAutoStart.Checked = Convert.ToBoolean(m_setting.ReadValue(m_Autostart));
                    m_checkBoxStartMinimized.Checked = Convert.ToBoolean(m_setting.ReadValue(m_StartMinimized));

                }
            }
            catch (Exception)
            {
                // At start-up this runs before updateGUI creates m_DB, so a read failure at that
                // point adds no status message.
                if (m_DB != null)
                {
                    messagefield(m_DB.DI_MSG16);
                }
                // PrepareGrabThread parses the text box again on each start, so this value only
                // holds until then.
                m_textBoxTimer.Text = "100";
                m_tInterval = 100;
            }

        }

        //Update the GUI based on language
        void updateGUI()
        {
            try
            {
                m_DB = new DB();
                // A true result is reported, but the texts below are still taken from m_DB.
                if (m_DB.CheckDB())
                {
                    messagefield("Error: XML File is corrupted");
                    messagefield("         GUI with Default values");
                }

                this.mIStart.Text = m_DB.DI_buttonStart;
                this.mIStop.Text = m_DB.DI_buttonStop;
                this.mISettings.Text = m_DB.DI_labelSettings;
                this.mIQuit.Text = m_DB.DI_Quit;

                this.m_labelCamTop.Text = m_DB.DI_labelCamTop;
                this.m_buttonSelectCamTop.Text = m_DB.DI_buttonSelect;
                this.m_labelSelectCamTop.Text = m_DB.DI_labelSelectCam;
                this.m_labelCameraParameterTop.Text = m_DB.DI_labelCameraParameter;
                this.m_labelOutputpathTop.Text = m_DB.DI_labelOutputpath;

                this.m_labelCameraBottom.Text = m_DB.DI_labelCamBottom;

                this.m_buttonExit.Text = m_DB.DI_Quit;

                this.m_labelTimer.Text = m_DB.DI_labelTimer;
                this.m_checkBoxAutoStart.Text = m_DB.DI_checkBoxAutoStart;
                this.m_checkBoxStartMinimized.Text = m_DB.DI_checkBoxStartMinimized;

                this.m_labelStatus.Text = m_DB.DI_labelStatus;
                this.m_buttonAbout.Text = m_DB.DI_buttonAbout;
                this.m_buttonSaveSettings.Text = m_DB.DI_buttonSaveSettings;
                this.m_buttonMinimize.Text = m_DB.DI_buttonMinimize;
                this.m_buttonStop.Text = m_DB.DI_buttonStop;
                this.m_buttonStart.Text = m_DB.DI_buttonStart;

            }
            catch
            {
                // Null when the DB constructor itself failed.
                if (m_DB != null)
                {
                    messagefield(m_DB.DI_MSG18);
                }
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FView));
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
            this.m_uEyeTop = new System.Windows.Forms.PictureBox();
            this.m_uEyeBottom = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_uEyeTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_uEyeBottom)).BeginInit();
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
            // m_uEyeTop
            // 
            this.m_uEyeTop.Location = new System.Drawing.Point(533, 58);
            this.m_uEyeTop.Name = "m_uEyeTop";
            this.m_uEyeTop.Size = new System.Drawing.Size(307, 258);
            this.m_uEyeTop.TabIndex = 44;
            this.m_uEyeTop.TabStop = false;
            // 
            // m_uEyeBottom
            // 
            this.m_uEyeBottom.Location = new System.Drawing.Point(533, 322);
            this.m_uEyeBottom.Name = "m_uEyeBottom";
            this.m_uEyeBottom.Size = new System.Drawing.Size(307, 258);
            this.m_uEyeBottom.TabIndex = 45;
            this.m_uEyeBottom.TabStop = false;
            // 
            // FView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(904, 638);
            this.Controls.Add(this.m_uEyeBottom);
            this.Controls.Add(this.m_uEyeTop);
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
            this.Name = "FView";
            this.Load += new System.EventHandler(this.FView_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FView_Closing);
            this.Resize += new System.EventHandler(this.FView_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.m_uEyeTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_uEyeBottom)).EndInit();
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
            // The list includes this process, so more than one match means another process with
            // the same name is running; matching is by process name only.
            System.Diagnostics.Process[] allProcesses = System.Diagnostics.Process.GetProcessesByName("IxsaNex");
            if (allProcesses.Length > 1)
            {
                MessageBox.Show("IxsaNex: Application is already running");
                return;
            }
            Application.Run(new FView());
        }

        /// <summary>
        /// Runs on m_grabThread: each round grabs from the top camera, then from the bottom one,
        /// then sleeps m_tInterval ms. isStart is tested only at the top of the loop, so a round
        /// already in progress always finishes before the thread ends.
        /// </summary>
        private void grab()
        {
            while (isStart)
            {
                if (isCamTop)
                {
                    camTop.GrabImage();
                }
                if (isCamBottom)
                {
                    camBottom.GrabImage();
                }
                System.Threading.Thread.Sleep(m_tInterval);
            }
        }

        //Close the form with all the connections
        private void FView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // stop must come first: it joins the grab thread, so no GrabImage call is still
            // running when ExitCamera closes the cameras.
            stop();
            this.timer.Stop();
            // Hides and releases the tray icon as the window closes.
            notifyIcon.Visible = false;
            notifyIcon.Dispose();
            if (isCamTop)
            {
                camTop.ExitCamera();
            }
            if (isCamBottom)
            {
                camBottom.ExitCamera();
            }

        }

        //Update the status field and information
        void messagefield(string info)
        {
            // Each call appends one row to the status list, in call order.
            try
            {
                this.m_listBoxStatus.Items.Add(info);
            }
            catch
            {
                messagefield("Error: could not read the language");
            }
        }

        private void m_buttonStart_Click(object sender, System.EventArgs e)
        {
            start();
        }

        /// <summary>
        /// Builds a fresh thread for grab each time; IsBackground keeps it from holding the process
        /// open after the form closes. The timer text is parsed here: "250" gives 250 ms, while ""
        /// or "abc" throws, logs DI_MSG17 and resets both the text and the interval to 100.
        /// </summary>
        private void PrepareGrabThread()
        {
            try
            {
                m_grabThread = new System.Threading.Thread(new System.Threading.ThreadStart(grab));
                m_grabThread.IsBackground = true;
                m_tInterval = Convert.ToInt32(this.m_textBoxTimer.Text);
            }
            catch
            {
                messagefield(m_DB.DI_MSG17);
                m_textBoxTimer.Text = "100";
                m_tInterval = 100;
            }
        }
        //Start to acquire the Images from the cameras
        private void start()
        {
            PrepareGrabThread();
            // top
            if (!isCamTop && !m_textBoxSelectCamTop.Text.Equals("") && !m_textBoxSelectCamTop.Text.Equals("-1"))
            {
                try
                {
                    // The image file is the output text plus a fixed name: "C:\out\" gives
                    // "C:\out\Camera_TOP_0.bmp". The folder dialog adds the trailing backslash; a
                    // typed path without one gets the name joined straight onto the folder name.
                    camTop = new CameraSDK(m_uEyeTop.Handle.ToInt32(), Convert.ToInt32(m_textBoxSelectCamTop.Text), m_textBoxOutputpathTop.Text + "Camera_TOP_0.bmp");
                    camTop.Init_Camera();
                    // CameraOpen after Init_Camera decides whether this camera counts as open; a
                    // false result is reported with DI_MSG12, and the camera is tried again on the
                    // next start.
                    isCamTop = camTop.CameraOpen;
                    if (!isCamTop)
                    {
                        messagefield(m_DB.DI_MSG12);
                    }
                }
                catch (Exception)
                {
                    messagefield(m_DB.DI_MSG5);
                }
            }
            //bottom
            if (!isCamBottom && !m_textBoxSelectCamBottom.Text.Equals("") && !m_textBoxSelectCamBottom.Text.Equals("-1"))
            {
                try
                {
                    camBottom = new CameraSDK(m_uEyeBottom.Handle.ToInt32(), Convert.ToInt32(m_textBoxSelectCamBottom.Text), m_textBoxOutputpathBottom.Text + "Camera_BOTTOM_0.bmp");
                    camBottom.Init_Camera();
                    isCamBottom = camBottom.CameraOpen;
                    if (!isCamBottom)
                    {
                        messagefield(m_DB.DI_MSG6);
                    }
                }
                catch (Exception)
                {
                    messagefield(m_DB.DI_MSG7);
                }
            }

            // Parameter files are applied only to open cameras with a non-empty path, and on every
            // start, so a restart loads them again; a path that no longer exists is reported and
            // skipped.
            if (isCamTop && !m_textBoxCameraParameterTop.Text.Equals(""))
            {
                if (System.IO.File.Exists(m_textBoxCameraParameterTop.Text))
                {
                    camTop.LoadParameters(m_textBoxCameraParameterTop.Text);
                }
                else
                {
                    messagefield(m_DB.DI_MSG8);
                }
            }

            if (isCamBottom && !m_textBoxCameraParameterBottom.Text.Equals(""))
            {
                if (System.IO.File.Exists(m_textBoxCameraParameterBottom.Text))
                {
                    camBottom.LoadParameters(m_textBoxCameraParameterBottom.Text);
                }
                else
                {
                    messagefield(m_DB.DI_MSG9);
                }
            }
            // Grabbing needs both cameras: with only one open, DI_MSG10 is shown, the buttons stay
            // in the stopped state and the open camera stays open for the next start.
            if (isCamBottom && isCamTop)
            {
                isStart = true;
                buttonEnable(isStart);
                messagefield(m_DB.DI_MSG1);
                // Started last, after isStart is set, so grab's first loop test passes.
                m_grabThread.Start();
            }
            else
            {
                messagefield(m_DB.DI_MSG10);
            }

        }
        //Change  the button's status on the GUI
        private void buttonEnable(bool status)
        {
            // Keeps each button and its tray menu item in step, so Start and Stop are never
            // enabled together.
            m_buttonStart.Enabled = !status;
            mIStart.Enabled = !status;
            m_buttonStop.Enabled = status;
            mIStop.Enabled = status;
        }

        //Stop Button
        private void m_buttonStop_Click(object sender, System.EventArgs e)
        {
            stop();
        }

        private void stop()
        {
            // Clearing the flag first lets grab's loop end at its next test. With no thread
            // started, IsAlive is false and the Join below is skipped.
            isStart = false;
            // The grab thread ends within one timer interval; waiting for it keeps it from
            // grabbing on beside a new one after Start, or on a camera closed after this.
            if (m_grabThread != null && m_grabThread.IsAlive)
            {
                m_grabThread.Join();
            }
            buttonEnable(isStart);
            messagefield(m_DB.DI_MSG2);
        }
        //Select Camera Top
        private void m_buttonSelectCamTop_Click(object sender, System.EventArgs e)
        {
            // Cancel leaves the ID text unchanged; OK with no row selected writes "-1", which
            // start then treats as no camera.
            CameraChoose chooser = new CameraChoose();
            if (chooser.ShowDialog() == DialogResult.OK)
            {
                this.m_textBoxSelectCamTop.Text = chooser.CameraID.ToString();
                if (m_textBoxSelectCamTop.Text.Equals("-1"))
                {
                    messagefield(m_DB.DI_MSG11);
                }
            }
            this.Refresh();
        }
        //Select Camera Bottom
        private void m_buttonSelectCamBottom_Click(object sender, System.EventArgs e)
        {
            // Same flow as for the top camera, writing into the bottom ID text box and reporting
            // DI_MSG13 for "-1".
            CameraChoose chooser = new CameraChoose();
            if (chooser.ShowDialog() == DialogResult.OK)
            {
                this.m_textBoxSelectCamBottom.Text = chooser.CameraID.ToString();
                if (m_textBoxSelectCamBottom.Text.Equals("-1"))
                {
                    messagefield(m_DB.DI_MSG13);
                }
            }
            this.Refresh();
        }
        //Select the Configuration File for Top Camera
        private void m_buttonCameraParameterTop_Click(object sender, System.EventArgs e)
        {

            // A new dialog is created on each click and offers only .ini files; the chosen name is
            // kept in folderCamTop and shown in the text box that start later reads.
            m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
            m_openFileDialog.Title = "Open CameraTop File Dialog";

            m_openFileDialog.InitialDirectory = @"c:\";
            m_openFileDialog.Filter = "All files (*.ini)|*.ini";

            DialogResult retval = m_openFileDialog.ShowDialog();
            if (retval == DialogResult.OK)
            {
                folderCamTop = m_openFileDialog.FileName;
                // The text box takes the name only when it is longer than four characters;
                // folderCamTop is set either way.
                if (folderCamTop.Length > 4)
                {
                    m_textBoxCameraParameterTop.Text = folderCamTop;
                }
            }
        }
        //Select the Configuration File for Bottom Camera
        private void m_buttonCameraParameterBottom_Click(object sender, System.EventArgs e)
        {

            // Mirror of the top handler, for the bottom camera's parameter file.
            m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
            m_openFileDialog.Title = "Open CameraBottom File Dialog";

            m_openFileDialog.InitialDirectory = @"c:\";
            m_openFileDialog.Filter = "All files (*.ini)|*.ini";

            DialogResult retval = m_openFileDialog.ShowDialog();
            if (retval == DialogResult.OK)
            {
                folderCamBottom = m_openFileDialog.FileName;
                if (folderCamBottom.Length > 4)
                {
                    m_textBoxCameraParameterBottom.Text = folderCamBottom;
                }
            }
        }
        //Select the Output path of Top Camera
        private void m_buttonOutputpathTop_Click(object sender, System.EventArgs e)
        {
            m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            m_folderBrowserDialog.SelectedPath = @"c:\";
            DialogResult result = m_folderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The trailing backslash lets start append the image file name directly: "C:\out"
                // becomes "C:\out\".
                folderCamTopOutput = m_folderBrowserDialog.SelectedPath + @"\";
                m_textBoxOutputpathTop.Text = folderCamTopOutput;
            }
        }
        //Select the Output path of Bottom Camera
        private void m_buttonOutputpathBottom_Click(object sender, System.EventArgs e)
        {
            m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            m_folderBrowserDialog.SelectedPath = @"c:\";
            DialogResult result = m_folderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Same trailing backslash as the top output path.
                folderCamBottomOutput = m_folderBrowserDialog.SelectedPath + @"\";
                m_textBoxOutputpathBottom.Text = folderCamBottomOutput;
            }
        }
        //Save settings
        private void m_buttonSaveSettings_Click(object sender, System.EventArgs e)
        {
            // Any exception from saveComponent is reported with DI_MSG15 rather than passed on.
            try
            {
                saveComponent();
                messagefield(m_DB.DI_MSG3);
            }
            catch (Exception)
            {
                messagefield(m_DB.DI_MSG15);
            }
        }
        //Show Information about the software
        private void m_buttonAbout_Click(object sender, System.EventArgs e)
        {
            // Shown modeless, so each click opens another About window.
            About about = new About();
            about.Show();
        }
        //Menu Start
        private void mIStart_Click(object sender, System.EventArgs e)
        {
            start();
        }
        //Menu Stop
        private void mIStop_Click(object sender, System.EventArgs e)
        {
            stop();
        }
        //Menu Show Form
        private void mISettings_Click(object sender, System.EventArgs e)
        {
            // Brings the window back from the tray or the minimized state and resets its outer
            // size to 912 by 672.
            this.WindowState = FormWindowState.Normal;
            this.Size = new Size(912, 672);
            this.Show();
        }
        //Menu Close Form
        private void mIQuit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        //Minimize Form Button
        private void m_buttonMinimize_Click(object sender, System.EventArgs e)
        {
            // Hides the form without stopping grabbing; the tray menu's Settings item shows it
            // again.
            this.Hide();
        }

        private void FView_Resize(object sender, System.EventArgs e)
        {
            // Only the first minimize hides the window to the tray; once isFirst is cleared, later
            // minimizes stay an ordinary minimize.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                if (isFirst)
                {
                    this.Hide();
                    isFirst = false;
                }
            }
        }

        private void FView_Load(object sender, System.EventArgs e)
        {
            // With Start minimized checked, the form minimizes as it loads, and FView_Resize's
            // first-minimize rule then hides it.
            if (m_checkBoxStartMinimized.Checked)
            {
                WindowState = System.Windows.Forms.FormWindowState.Minimized;
            }
        }

        private void m_buttonExit_Click(object sender, System.EventArgs e)
        {
            // Close runs FView_Closing, which stops grabbing and closes the cameras.
            this.Close();
        }
    }
}
