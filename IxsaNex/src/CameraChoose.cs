/*
 * Fills a list box with one row per camera from uEye.Camera.GetCameraList, added in array order so
 * that a row's index is also its index into m_Cameras; the OK click handler turns the selected row
 * into CameraID before ShowDialog returns.
 */
using System;
using System.Windows.Forms;

namespace IxsaNex
{
    /// <summary>
    /// Camera selection dialog: lists the cameras that the uEye .NET API reports. OK closes it with
    /// DialogResult.OK and CameraID set to the chosen camera's ID, or -1 with none chosen.
    /// </summary>
    public class CameraChoose : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListBox m_listBoxCameras;
        private System.Windows.Forms.Button m_buttonOK;
        private System.Windows.Forms.Button m_buttonCancel;
        private uEye.Types.CameraInformation[] m_Cameras;
        /// <summary>
        /// Stays -1 unless OK is pressed while a row is selected.
        /// </summary>
        private int m_CameraID = -1;

        public CameraChoose()
        {
            InitializeComponent();
            uEye.Camera.GetCameraList(out m_Cameras);
            foreach (uEye.Types.CameraInformation camera in m_Cameras)
            {
                m_listBoxCameras.Items.Add(camera.CameraID + "    " + camera.Model + "    " + camera.SerialNumber + (camera.InUse ? "    in use" : ""));
            }
        }

        public int CameraID
        {
            get { return m_CameraID; }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.m_listBoxCameras = new System.Windows.Forms.ListBox();
            this.m_buttonOK = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_listBoxCameras
            // 
            this.m_listBoxCameras.Location = new System.Drawing.Point(8, 8);
            this.m_listBoxCameras.Name = "m_listBoxCameras";
            this.m_listBoxCameras.Size = new System.Drawing.Size(360, 134);
            this.m_listBoxCameras.TabIndex = 0;
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonOK.Location = new System.Drawing.Point(192, 152);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Size = new System.Drawing.Size(80, 24);
            this.m_buttonOK.TabIndex = 1;
            this.m_buttonOK.Text = "OK";
            this.m_buttonOK.Click += new System.EventHandler(this.m_buttonOK_Click);
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Location = new System.Drawing.Point(288, 152);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.m_buttonCancel.TabIndex = 2;
            this.m_buttonCancel.Text = "Cancel";
            // 
            // CameraChoose
            // 
            this.AcceptButton = this.m_buttonOK;
            this.CancelButton = this.m_buttonCancel;
            this.ClientSize = new System.Drawing.Size(376, 184);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOK);
            this.Controls.Add(this.m_listBoxCameras);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CameraChoose";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IxsaNex Select";
            this.ResumeLayout(false);
        }
        #endregion

        private void m_buttonOK_Click(object sender, EventArgs e)
        {
            int index = m_listBoxCameras.SelectedIndex;
            // SelectedIndex is -1 when no row is chosen; choosing the second row gives 1, so
            // CameraID becomes m_Cameras[1].CameraID.
            m_CameraID = index == -1 ? -1 : m_Cameras[index].CameraID;
        }
    }
}
