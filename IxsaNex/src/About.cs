/*
 * A small fixed-border tool window that shows five static text labels, stacked down the left edge
 * about every 24 pixels, with its icon loaded from the form's resources. The constructor only
 * builds the controls and adds no behaviour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace IxsaNex
{
	/// <summary>
	/// Summary description for About.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_labelProgramm;
		private System.Windows.Forms.Label m_labelVersion;
		private System.Windows.Forms.Label m_labelcompany;
		private System.Windows.Forms.Label m_labelcompanyaddresse;
		private System.Windows.Forms.Label m_labelcompanytel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public About()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose releases the designer container. A finalizer call, where
			// disposing is false, goes straight to the base form.
			if( disposing )
			{
				if(components != null) components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
			this.m_labelProgramm = new System.Windows.Forms.Label();
			this.m_labelVersion = new System.Windows.Forms.Label();
			this.m_labelcompany = new System.Windows.Forms.Label();
			this.m_labelcompanyaddresse = new System.Windows.Forms.Label();
			this.m_labelcompanytel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_labelProgramm
			// 
			this.m_labelProgramm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_labelProgramm.Location = new System.Drawing.Point(8, 16);
			this.m_labelProgramm.Name = "m_labelProgramm";
			this.m_labelProgramm.Size = new System.Drawing.Size(100, 23);
			this.m_labelProgramm.TabIndex = 0;
			this.m_labelProgramm.Text = "IxsaNex";
			// 
			// m_labelVersion
			// 
			this.m_labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_labelVersion.Location = new System.Drawing.Point(8, 40);
			this.m_labelVersion.Name = "m_labelVersion";
			this.m_labelVersion.Size = new System.Drawing.Size(100, 23);
			this.m_labelVersion.TabIndex = 1;
			this.m_labelVersion.Text = "Version 2.0.0";
			// 
			// m_labelcompany
			// 
			this.m_labelcompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_labelcompany.Location = new System.Drawing.Point(8, 64);
			this.m_labelcompany.Name = "m_labelcompany";
			this.m_labelcompany.Size = new System.Drawing.Size(160, 24);
			this.m_labelcompany.TabIndex = 2;
			this.m_labelcompany.Text = "Example Vision Ltd";
			// 
			// m_labelcompanyaddresse
			// 
			this.m_labelcompanyaddresse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_labelcompanyaddresse.Location = new System.Drawing.Point(8, 88);
			this.m_labelcompanyaddresse.Name = "m_labelcompanyaddresse";
			this.m_labelcompanyaddresse.Size = new System.Drawing.Size(280, 24);
			this.m_labelcompanyaddresse.TabIndex = 3;
			this.m_labelcompanyaddresse.Text = "Samplestrasse 9 0000 Exampletown Nowhereland";
			// 
			// m_labelcompanytel
			// 
			this.m_labelcompanytel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_labelcompanytel.Location = new System.Drawing.Point(8, 112);
			this.m_labelcompanytel.Name = "m_labelcompanytel";
			this.m_labelcompanytel.Size = new System.Drawing.Size(280, 24);
			this.m_labelcompanytel.TabIndex = 4;
			this.m_labelcompanytel.Text = "Tel. +00 00 0000000";
			// 
			// About
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(290, 152);
			this.Controls.Add(this.m_labelcompanytel);
			this.Controls.Add(this.m_labelcompanyaddresse);
			this.Controls.Add(this.m_labelcompany);
			this.Controls.Add(this.m_labelVersion);
			this.Controls.Add(this.m_labelProgramm);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "About";
			this.Text = "About";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
