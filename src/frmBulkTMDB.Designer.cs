namespace NMJToolbox
{
    partial class frmBulkTMDB
    {
        /// <summary>
        /// Disposing local components objects
        /// </summary>
        /// <param name="disposing">Flag to indicate if it's disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Data.SQLite.SQLiteConnection sqLiteConnection1;
        private System.Windows.Forms.GroupBox grpOutput;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkRemoveAtricle;
        private System.Windows.Forms.CheckBox chkCertificate;
        private System.Windows.Forms.CheckBox chkReleased;
        private System.Windows.Forms.CheckBox chkSynopsis;
        private System.Windows.Forms.CheckBox chkTitle;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TextBox txtOutputLog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboLanguage;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        /// <summary>
        /// Initializes components
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBulkTMDB));
            this.sqLiteConnection1 = new System.Data.SQLite.SQLiteConnection();
            this.grpOutput = new System.Windows.Forms.GroupBox();
            this.txtOutputLog = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.chkRemoveAtricle = new System.Windows.Forms.CheckBox();
            this.chkCertificate = new System.Windows.Forms.CheckBox();
            this.chkReleased = new System.Windows.Forms.CheckBox();
            this.chkSynopsis = new System.Windows.Forms.CheckBox();
            this.chkTitle = new System.Windows.Forms.CheckBox();
            this.btClose = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.grpOutput.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sqLiteConnection1
            // 
            this.sqLiteConnection1.DefaultTimeout = 30;
            // 
            // grpOutput
            // 
            this.grpOutput.Controls.Add(this.txtOutputLog);
            this.grpOutput.Location = new System.Drawing.Point(221, 12);
            this.grpOutput.Name = "grpOutput";
            this.grpOutput.Size = new System.Drawing.Size(348, 208);
            this.grpOutput.TabIndex = 0;
            this.grpOutput.TabStop = false;
            this.grpOutput.Text = "Output";
            // 
            // txtOutputLog
            // 
            this.txtOutputLog.Location = new System.Drawing.Point(6, 019);
            this.txtOutputLog.Multiline = true;
            this.txtOutputLog.Name = "txtOutputLog";
            this.txtOutputLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtOutputLog.Size = new System.Drawing.Size(337, 182);
            this.txtOutputLog.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cboLanguage);
            this.groupBox2.Controls.Add(this.chkRemoveAtricle);
            this.groupBox2.Controls.Add(this.chkCertificate);
            this.groupBox2.Controls.Add(this.chkReleased);
            this.groupBox2.Controls.Add(this.chkSynopsis);
            this.groupBox2.Controls.Add(this.chkTitle);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(203, 208);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Update Selection";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 184);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Language";
            // 
            // cboLanguage
            // 
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Items.AddRange(new object[] {
            "en-GB",
            "en-US",
            "en-CA",
            "en-AU",
            "fr-CA",
            "fr-FR",
            "es-ES",
            "es-MX",
            "de-DE",
            "it-IT"});
            this.cboLanguage.Location = new System.Drawing.Point(73, 181);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(61, 21);
            this.cboLanguage.TabIndex = 5;
            // 
            // chkRemoveAtricle
            // 
            this.chkRemoveAtricle.AutoSize = true;
            this.chkRemoveAtricle.Location = new System.Drawing.Point(6, 042);
            this.chkRemoveAtricle.Name = "chkRemoveAtricle";
            this.chkRemoveAtricle.Size = new System.Drawing.Size(194, 17);
            this.chkRemoveAtricle.TabIndex = 1;
            this.chkRemoveAtricle.Text = "Remove \'The, A && And\' from search";
            this.chkRemoveAtricle.UseVisualStyleBackColor = true;
            // 
            // chkCertificate
            // 
            this.chkCertificate.AutoSize = true;
            this.chkCertificate.Location = new System.Drawing.Point(6, 065);
            this.chkCertificate.Name = "chkCertificate";
            this.chkCertificate.Size = new System.Drawing.Size(73, 17);
            this.chkCertificate.TabIndex = 2;
            this.chkCertificate.Text = "Certificate";
            this.chkCertificate.UseVisualStyleBackColor = true;
            // 
            // chkReleased
            // 
            this.chkReleased.AutoSize = true;
            this.chkReleased.Location = new System.Drawing.Point(6, 088);
            this.chkReleased.Name = "chkReleased";
            this.chkReleased.Size = new System.Drawing.Size(91, 17);
            this.chkReleased.TabIndex = 3;
            this.chkReleased.Text = "Release Date";
            this.chkReleased.UseVisualStyleBackColor = true;
            // 
            // chkSynopsis
            // 
            this.chkSynopsis.AutoSize = true;
            this.chkSynopsis.Location = new System.Drawing.Point(6, 112);
            this.chkSynopsis.Name = "chkSynopsis";
            this.chkSynopsis.Size = new System.Drawing.Size(94, 17);
            this.chkSynopsis.TabIndex = 4;
            this.chkSynopsis.Text = "Synopsis (plot)";
            this.chkSynopsis.UseVisualStyleBackColor = true;
            // 
            // chkTitle
            // 
            this.chkTitle.AutoSize = true;
            this.chkTitle.Location = new System.Drawing.Point(6, 019);
            this.chkTitle.Name = "chkTitle";
            this.chkTitle.Size = new System.Drawing.Size(46, 17);
            this.chkTitle.TabIndex = 0;
            this.chkTitle.Text = "Title";
            this.chkTitle.UseVisualStyleBackColor = true;
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(494, 231);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 2;
            this.btClose.Text = "&Close";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(12, 231);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "&Process";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 262);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(581, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(157, 262);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(275, 23);
            this.progressBar1.TabIndex = 5;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(50, 17);
            this.toolStripStatusLabel1.Text = "Ready...";
            // 
            // frmBulkTMDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 284);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grpOutput);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBulkTMDB";
            this.Text = "The Movie DB Bulk Update";
            this.Load += new System.EventHandler(this.frmBulkTMDB_Load);
            this.grpOutput.ResumeLayout(false);
            this.grpOutput.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
