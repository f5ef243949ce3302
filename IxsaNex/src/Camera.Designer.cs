using System.Windows.Forms;
namespace IxsaNex
{
    partial class Camera
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Camera));
			this.m_button_OK = new System.Windows.Forms.Button();
			this.m_button_Exit = new System.Windows.Forms.Button();
			this.m_label_SN = new System.Windows.Forms.Label();
			this.m_label_Model = new System.Windows.Forms.Label();
			this.m_label_DevId = new System.Windows.Forms.Label();
			this.m_label_CamId = new System.Windows.Forms.Label();
			this.m_label_InUse = new System.Windows.Forms.Label();
			this.m_listBox_camera = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// m_button_OK
			// 
			this.m_button_OK.Location = new System.Drawing.Point(217, 161);
			this.m_button_OK.Name = "m_button_OK";
			this.m_button_OK.Size = new System.Drawing.Size(99, 21);
			this.m_button_OK.TabIndex = 15;
			this.m_button_OK.Text = "OK";
			this.m_button_OK.UseVisualStyleBackColor = true;
			this.m_button_OK.Click += new System.EventHandler(this.m_button_OK_Click);
			// 
			// m_button_Exit
			// 
			this.m_button_Exit.Location = new System.Drawing.Point(322, 161);
			this.m_button_Exit.Name = "m_button_Exit";
			this.m_button_Exit.Size = new System.Drawing.Size(99, 21);
			this.m_button_Exit.TabIndex = 14;
			this.m_button_Exit.Text = "EXIT";
			this.m_button_Exit.UseVisualStyleBackColor = true;
			this.m_button_Exit.Click += new System.EventHandler(this.m_button_Exit_Click);
			// 
			// m_label_SN
			// 
			this.m_label_SN.AutoSize = true;
			this.m_label_SN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_label_SN.Location = new System.Drawing.Point(293, 4);
			this.m_label_SN.Name = "m_label_SN";
			this.m_label_SN.Size = new System.Drawing.Size(54, 13);
			this.m_label_SN.TabIndex = 13;
			this.m_label_SN.Text = "CAM SN";
			// 
			// m_label_Model
			// 
			this.m_label_Model.AutoSize = true;
			this.m_label_Model.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_label_Model.Location = new System.Drawing.Point(214, 4);
			this.m_label_Model.Name = "m_label_Model";
			this.m_label_Model.Size = new System.Drawing.Size(50, 13);
			this.m_label_Model.TabIndex = 12;
			this.m_label_Model.Text = "MODEL";
			// 
			// m_label_DevId
			// 
			this.m_label_DevId.AutoSize = true;
			this.m_label_DevId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_label_DevId.Location = new System.Drawing.Point(142, 4);
			this.m_label_DevId.Name = "m_label_DevId";
			this.m_label_DevId.Size = new System.Drawing.Size(49, 13);
			this.m_label_DevId.TabIndex = 11;
			this.m_label_DevId.Text = "DEV ID";
			// 
			// m_label_CamId
			// 
			this.m_label_CamId.AutoSize = true;
			this.m_label_CamId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_label_CamId.Location = new System.Drawing.Point(73, 4);
			this.m_label_CamId.Name = "m_label_CamId";
			this.m_label_CamId.Size = new System.Drawing.Size(50, 13);
			this.m_label_CamId.TabIndex = 10;
			this.m_label_CamId.Text = "CAM ID";
			// 
			// m_label_InUse
			// 
			this.m_label_InUse.AutoSize = true;
			this.m_label_InUse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_label_InUse.Location = new System.Drawing.Point(7, 4);
			this.m_label_InUse.Name = "m_label_InUse";
			this.m_label_InUse.Size = new System.Drawing.Size(44, 13);
			this.m_label_InUse.TabIndex = 9;
			this.m_label_InUse.Text = "In Use";
			// 
			// m_listBox_camera
			// 
			this.m_listBox_camera.FormattingEnabled = true;
			this.m_listBox_camera.Location = new System.Drawing.Point(7, 21);
			this.m_listBox_camera.Name = "m_listBox_camera";
			this.m_listBox_camera.Size = new System.Drawing.Size(414, 134);
			this.m_listBox_camera.TabIndex = 8;
			this.m_listBox_camera.SelectedIndexChanged += new System.EventHandler(this.m_listBox_camera_SelectedIndexChanged);
			// 
			// Camera
			// 
			this.ClientSize = new System.Drawing.Size(427, 188);
			this.Controls.Add(this.m_button_OK);
			this.Controls.Add(this.m_button_Exit);
			this.Controls.Add(this.m_label_SN);
			this.Controls.Add(this.m_label_Model);
			this.Controls.Add(this.m_label_DevId);
			this.Controls.Add(this.m_label_CamId);
			this.Controls.Add(this.m_label_InUse);
			this.Controls.Add(this.m_listBox_camera);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Camera";
			this.Text = "IxsaNex Select";
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		#endregion

		// declaration part
		private uEye m_uEye;

		private bool m_bLive;
		private bool m_bDrawing;
		private int m_RenderMode;
		private int m_wHandle;
		private int m_CamID;
		private bool m_bTriggerActive;
		private int m_formHandle;
		// declaration part end/

		// item-click function once a item of ListView is clicked.
		private void m_listBox_camera_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = m_listBox_camera.SelectedIndex;
			if (index != -1)
			{
				m_camera_ID.Text = cameraList.uci[index].dwCameraID.ToString();
			}
            this.Close();
		}


		private void m_button_OK_Click(object sender, System.EventArgs e)
		{
			int index = m_listBox_camera.SelectedIndex;
			if (index != -1)
			{
				m_camera_ID.Text = cameraList.uci[index].dwCameraID.ToString();
			}
			else
			{
				m_camera_ID.Text = "-1";
			}
            this.Close();
		}

		private void m_button_Exit_Click(object sender, System.EventArgs e)
		{
            this.Close();
		}

        private System.Windows.Forms.Button m_button_OK;
        private System.Windows.Forms.Button m_button_Exit;
        private System.Windows.Forms.Label m_label_SN;
        private System.Windows.Forms.Label m_label_Model;
        private System.Windows.Forms.Label m_label_DevId;
        private System.Windows.Forms.Label m_label_CamId;
        private System.Windows.Forms.Label m_label_InUse;
        private System.Windows.Forms.ListBox m_listBox_camera;
    }
}
