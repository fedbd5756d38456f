using System.Data.SQLite;
using System;
using System.Windows.Forms;

namespace NMJToolbox
{
	public partial class frmSelectShowImages : Form
	{
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectShowImages));
			this.grpThumb = new System.Windows.Forms.GroupBox();
			this.cbThumb = new System.Windows.Forms.CheckBox();
			this.lblThumb = new System.Windows.Forms.Label();
			this.btThumbFwd = new System.Windows.Forms.Button();
			this.pbThumb = new System.Windows.Forms.PictureBox();
			this.btThumbBack = new System.Windows.Forms.Button();
			this.grpPost = new System.Windows.Forms.GroupBox();
			this.cbPost = new System.Windows.Forms.CheckBox();
			this.lblPost = new System.Windows.Forms.Label();
			this.btPostFwd = new System.Windows.Forms.Button();
			this.btPostBack = new System.Windows.Forms.Button();
			this.pbPost = new System.Windows.Forms.PictureBox();
			this.grpWall = new System.Windows.Forms.GroupBox();
			this.cbWall = new System.Windows.Forms.CheckBox();
			this.lblWall = new System.Windows.Forms.Label();
			this.btWallFwd = new System.Windows.Forms.Button();
			this.btWallBack = new System.Windows.Forms.Button();
			this.pbWall = new System.Windows.Forms.PictureBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.chkAll = new System.Windows.Forms.CheckBox();
			this.grpThumb.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pbThumb).BeginInit();
			this.grpPost.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pbPost).BeginInit();
			this.grpWall.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pbWall).BeginInit();
			this.SuspendLayout();
			//
			//grpThumb
			//
			this.grpThumb.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.grpThumb.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.grpThumb.Controls.Add(this.cbThumb);
			this.grpThumb.Controls.Add(this.lblThumb);
			this.grpThumb.Controls.Add(this.btThumbFwd);
			this.grpThumb.Controls.Add(this.pbThumb);
			this.grpThumb.Controls.Add(this.btThumbBack);
			this.grpThumb.Location = new System.Drawing.Point(12, 12);
			this.grpThumb.Name = "grpThumb";
			this.grpThumb.Size = new System.Drawing.Size(155, 285);
			this.grpThumb.TabIndex = 0;
			this.grpThumb.TabStop = false;
			this.grpThumb.Text = "Thumbnail Image";
			//
			//cbThumb
			//
			this.cbThumb.AutoSize = true;
			this.cbThumb.Location = new System.Drawing.Point(6, 53);
			this.cbThumb.Name = "cbThumb";
			this.cbThumb.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbThumb.Size = new System.Drawing.Size(113, 17);
			this.cbThumb.TabIndex = 13;
			this.cbThumb.Text = "Update Thumbnail";
			this.cbThumb.UseVisualStyleBackColor = true;
			//
			//lblThumb
			//
			this.lblThumb.AutoSize = true;
			this.lblThumb.Location = new System.Drawing.Point(6, 25);
			this.lblThumb.Name = "lblThumb";
			this.lblThumb.Size = new System.Drawing.Size(0, 13);
			this.lblThumb.TabIndex = 11;
			//
			//btThumbFwd
			//
			this.btThumbFwd.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btThumbFwd.Location = new System.Drawing.Point(96, 256);
			this.btThumbFwd.Name = "btThumbFwd";
			this.btThumbFwd.Size = new System.Drawing.Size(51, 23);
			this.btThumbFwd.TabIndex = 5;
			this.btThumbFwd.Text = "->";
			this.btThumbFwd.UseVisualStyleBackColor = true;
			this.btThumbFwd.Click += new System.EventHandler(this.btThumbFwd_Click);
			//
			//pbThumb
			//
			this.pbThumb.Anchor = (System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pbThumb.ImageLocation = "";
			this.pbThumb.Location = new System.Drawing.Point(6, 76);
			this.pbThumb.Name = "pbThumb";
			this.pbThumb.Size = new System.Drawing.Size(141, 174);
			this.pbThumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbThumb.TabIndex = 2;
			this.pbThumb.TabStop = false;
			//
			//btThumbBack
			//
			this.btThumbBack.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btThumbBack.Location = new System.Drawing.Point(6, 256);
			this.btThumbBack.Name = "btThumbBack";
			this.btThumbBack.Size = new System.Drawing.Size(51, 23);
			this.btThumbBack.TabIndex = 4;
			this.btThumbBack.Text = "<-";
			this.btThumbBack.UseVisualStyleBackColor = true;
			this.btThumbBack.Click += new System.EventHandler(this.btThumbBack_Click);
			//
			//grpPost
			//
			this.grpPost.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.grpPost.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.grpPost.Controls.Add(this.cbPost);
			this.grpPost.Controls.Add(this.lblPost);
			this.grpPost.Controls.Add(this.btPostFwd);
			this.grpPost.Controls.Add(this.btPostBack);
			this.grpPost.Controls.Add(this.pbPost);
			this.grpPost.Location = new System.Drawing.Point(173, 12);
			this.grpPost.Name = "grpPost";
			this.grpPost.Size = new System.Drawing.Size(157, 285);
			this.grpPost.TabIndex = 1;
			this.grpPost.TabStop = false;
			this.grpPost.Text = "Poster Image";
			//
			//cbPost
			//
			this.cbPost.AutoSize = true;
			this.cbPost.Location = new System.Drawing.Point(6, 53);
			this.cbPost.Name = "cbPost";
			this.cbPost.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbPost.Size = new System.Drawing.Size(94, 17);
			this.cbPost.TabIndex = 13;
			this.cbPost.Text = "Update Poster";
			this.cbPost.UseVisualStyleBackColor = true;
			//
			//lblPost
			//
			this.lblPost.AutoSize = true;
			this.lblPost.Location = new System.Drawing.Point(6, 25);
			this.lblPost.Name = "lblPost";
			this.lblPost.Size = new System.Drawing.Size(0, 13);
			this.lblPost.TabIndex = 10;
			//
			//btPostFwd
			//
			this.btPostFwd.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btPostFwd.Location = new System.Drawing.Point(100, 256);
			this.btPostFwd.Name = "btPostFwd";
			this.btPostFwd.Size = new System.Drawing.Size(51, 23);
			this.btPostFwd.TabIndex = 9;
			this.btPostFwd.Text = "->";
			this.btPostFwd.UseVisualStyleBackColor = true;
			this.btPostFwd.Click += new System.EventHandler(this.btPostFwd_Click);
			//
			//btPostBack
			//
			this.btPostBack.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btPostBack.Location = new System.Drawing.Point(6, 256);
			this.btPostBack.Name = "btPostBack";
			this.btPostBack.Size = new System.Drawing.Size(51, 23);
			this.btPostBack.TabIndex = 8;
			this.btPostBack.Text = "<-";
			this.btPostBack.UseVisualStyleBackColor = true;
			this.btPostBack.Click += new System.EventHandler(this.btPostBack_Click);
			//
			//pbPost
			//
			this.pbPost.Anchor = (System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pbPost.ImageLocation = "";
			this.pbPost.Location = new System.Drawing.Point(6, 76);
			this.pbPost.Name = "pbPost";
			this.pbPost.Size = new System.Drawing.Size(145, 174);
			this.pbPost.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbPost.TabIndex = 1;
			this.pbPost.TabStop = false;
			//
			//grpWall
			//
			this.grpWall.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.grpWall.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.grpWall.Controls.Add(this.cbWall);
			this.grpWall.Controls.Add(this.lblWall);
			this.grpWall.Controls.Add(this.btWallFwd);
			this.grpWall.Controls.Add(this.btWallBack);
			this.grpWall.Controls.Add(this.pbWall);
			this.grpWall.Location = new System.Drawing.Point(336, 12);
			this.grpWall.Name = "grpWall";
			this.grpWall.Size = new System.Drawing.Size(301, 285);
			this.grpWall.TabIndex = 1;
			this.grpWall.TabStop = false;
			this.grpWall.Text = "Walpaper Image";
			//
			//cbWall
			//
			this.cbWall.AutoSize = true;
			this.cbWall.Location = new System.Drawing.Point(6, 53);
			this.cbWall.Name = "cbWall";
			this.cbWall.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbWall.Size = new System.Drawing.Size(112, 17);
			this.cbWall.TabIndex = 12;
			this.cbWall.Text = "Update Wallpaper";
			this.cbWall.UseVisualStyleBackColor = true;
			//
			//lblWall
			//
			this.lblWall.AutoSize = true;
			this.lblWall.Location = new System.Drawing.Point(6, 25);
			this.lblWall.Name = "lblWall";
			this.lblWall.Size = new System.Drawing.Size(0, 13);
			this.lblWall.TabIndex = 11;
			//
			//btWallFwd
			//
			this.btWallFwd.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btWallFwd.Location = new System.Drawing.Point(245, 256);
			this.btWallFwd.Name = "btWallFwd";
			this.btWallFwd.Size = new System.Drawing.Size(51, 23);
			this.btWallFwd.TabIndex = 7;
			this.btWallFwd.Text = "->";
			this.btWallFwd.UseVisualStyleBackColor = true;
			this.btWallFwd.Click += new System.EventHandler(this.btWallFwd_Click);
			//
			//btWallBack
			//
			this.btWallBack.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btWallBack.Location = new System.Drawing.Point(6, 256);
			this.btWallBack.Name = "btWallBack";
			this.btWallBack.Size = new System.Drawing.Size(51, 23);
			this.btWallBack.TabIndex = 6;
			this.btWallBack.Text = "<-";
			this.btWallBack.UseVisualStyleBackColor = true;
			this.btWallBack.Click += new System.EventHandler(this.btWallBack_Click);
			//
			//pbWall
			//
			this.pbWall.Anchor = (System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pbWall.ImageLocation = "";
			this.pbWall.Location = new System.Drawing.Point(8, 76);
			this.pbWall.Name = "pbWall";
			this.pbWall.Size = new System.Drawing.Size(288, 174);
			this.pbWall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbWall.TabIndex = 0;
			this.pbWall.TabStop = false;
			//
			//btOK
			//
			this.btOK.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btOK.Location = new System.Drawing.Point(481, 303);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(75, 23);
			this.btOK.TabIndex = 2;
			this.btOK.Text = "&OK";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			//
			//btCancel
			//
			this.btCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btCancel.Location = new System.Drawing.Point(562, 303);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.TabIndex = 3;
			this.btCancel.Text = "&Cancel";
			this.btCancel.UseVisualStyleBackColor = true;
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			//
			//chkAll
			//
			this.chkAll.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.chkAll.AutoSize = true;
			this.chkAll.Location = new System.Drawing.Point(334, 307);
			this.chkAll.Name = "chkAll";
			this.chkAll.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkAll.Size = new System.Drawing.Size(120, 17);
			this.chkAll.TabIndex = 4;
			this.chkAll.Text = "&Check/Uncheck All";
			this.chkAll.UseVisualStyleBackColor = true;
			this.chkAll.CheckStateChanged += new System.EventHandler(this.chkAll_CheckStateChanged);
			//
			//frmSelectShowImages
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(644, 331);
			this.Controls.Add(this.chkAll);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.grpWall);
			this.Controls.Add(this.grpPost);
			this.Controls.Add(this.grpThumb);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(652, 365);
			this.Name = "frmSelectShowImages";
			this.Text = "Select Images";
			this.Shown += new System.EventHandler(this.frmSelectShowImages_Shown);
			this.Resize += new System.EventHandler(this.frmSelectShowImages_Resize);
			this.grpThumb.ResumeLayout(false);
			this.grpThumb.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pbThumb).EndInit();
			this.grpPost.ResumeLayout(false);
			this.grpPost.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pbPost).EndInit();
			this.grpWall.ResumeLayout(false);
			this.grpWall.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pbWall).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private GroupBox grpThumb;
		private GroupBox grpPost;
		private GroupBox grpWall;
		private PictureBox pbWall;
		private Button btOK;
		private Button btCancel;
		private Button btThumbFwd;
		private PictureBox pbThumb;
		private Button btThumbBack;
		private PictureBox pbPost;
		private Button btPostFwd;
		private Button btPostBack;
		private Button btWallFwd;
		private Button btWallBack;
		private Label lblThumb;
		private Label lblPost;
		private Label lblWall;
		private CheckBox cbThumb;
		private CheckBox cbPost;
		private CheckBox cbWall;
		private CheckBox chkAll;
	}
}
