namespace NMJToolbox
{
    partial class frmMain
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label4 = new System.Windows.Forms.Label();
            this.tbDBPath = new System.Windows.Forms.TextBox();
            this.btDBBrowse = new System.Windows.Forms.Button();
            this.btRefresh = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btSearchBack = new System.Windows.Forms.Button();
            this.btSearchFwd = new System.Windows.Forms.Button();
            this.cboSearchColumn = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cboGenreFilter = new System.Windows.Forms.ComboBox();
            this.btEditVideo = new System.Windows.Forms.Button();
            this.btDelete = new System.Windows.Forms.Button();
            this.btNewVideo = new System.Windows.Forms.Button();
            this.btAddMedia = new System.Windows.Forms.Button();
            this.btTMDBPics = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.cboDestination = new System.Windows.Forms.ComboBox();
            this.lblActualDrive = new System.Windows.Forms.Label();
            this.cboActualDrive = new System.Windows.Forms.ComboBox();
            this.trkQuality = new System.Windows.Forms.TrackBar();
            this.lblQuality = new System.Windows.Forms.Label();
            this.chkAspect = new System.Windows.Forms.CheckBox();
            this.chkDisableResize = new System.Windows.Forms.CheckBox();
            this.chkOverwriteImage = new System.Windows.Forms.CheckBox();
            this.chkOrigImageName = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpVideo = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtShowSynopsis = new System.Windows.Forms.TextBox();
            this.btUpdShowSynopsis = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pbWall = new System.Windows.Forms.PictureBox();
            this.pbPoster = new System.Windows.Forms.PictureBox();
            this.pbThumb = new System.Windows.Forms.PictureBox();
            this.tpVidEpisode = new System.Windows.Forms.TabPage();
            this.gbPlayVideo = new System.Windows.Forms.GroupBox();
            this.btPlayEpisode = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtPlot = new System.Windows.Forms.TextBox();
            this.btUpdatePlot = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.pbEpisodePost = new System.Windows.Forms.PictureBox();
            this.pbEpisodeThumb = new System.Windows.Forms.PictureBox();
            this.tpMusicA = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbAlbumTitle = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbAlbumSearch = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbAlbumLanguage = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.dtAlbumRelDate = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.cboAlbumGenre = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cboArtistList = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tbArtistID = new System.Windows.Forms.TextBox();
            this.btUpdateAlbum = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pbAlbumPost = new System.Windows.Forms.PictureBox();
            this.pbAlbumThumb = new System.Windows.Forms.PictureBox();
            this.tpMusicTrack = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbTrackTitle = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbTrackSearch = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tbTrackNo = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cboTrackGenre = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cboTrackArtist = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.tbAlbumArtist = new System.Windows.Forms.TextBox();
            this.btUpdateTrack = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.pbTrackPost = new System.Windows.Forms.PictureBox();
            this.pbTrackThumb = new System.Windows.Forms.PictureBox();
            this.tpUtilities = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboCleanVideo = new System.Windows.Forms.ComboBox();
            this.btCleanVideoImages = new System.Windows.Forms.Button();
            this.gbGenreEdit = new System.Windows.Forms.GroupBox();
            this.btBulkGenreEdit = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.btScan = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.btRebuildIndex = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.btRebuildMusicIndex = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.btCheckIntegrity = new System.Windows.Forms.Button();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.btVacuum = new System.Windows.Forms.Button();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btBulkMovieDBUpdate = new System.Windows.Forms.Button();
            this.btnForum = new System.Windows.Forms.Button();
            this.btPaypal = new System.Windows.Forms.Button();
            this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.sqLiteConnection1 = new System.Data.SQLite.SQLiteConnection();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tpVideo.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPoster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbThumb)).BeginInit();
            this.tpVidEpisode.SuspendLayout();
            this.gbPlayVideo.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbEpisodePost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEpisodeThumb)).BeginInit();
            this.tpMusicA.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlbumPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlbumThumb)).BeginInit();
            this.tpMusicTrack.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTrackPost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTrackThumb)).BeginInit();
            this.tpUtilities.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbGenreEdit.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.tbDBPath);
            this.splitContainer1.Panel1.Controls.Add(this.btDBBrowse);
            this.splitContainer1.Panel1.Controls.Add(this.btRefresh);
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.txtSearch);
            this.splitContainer1.Panel1.Controls.Add(this.btSearchBack);
            this.splitContainer1.Panel1.Controls.Add(this.btSearchFwd);
            this.splitContainer1.Panel1.Controls.Add(this.cboSearchColumn);
            this.splitContainer1.Panel1.Controls.Add(this.label25);
            this.splitContainer1.Panel1.Controls.Add(this.cboGenreFilter);
            this.splitContainer1.Panel1.Controls.Add(this.btEditVideo);
            this.splitContainer1.Panel1.Controls.Add(this.btDelete);
            this.splitContainer1.Panel1.Controls.Add(this.btNewVideo);
            this.splitContainer1.Panel1.Controls.Add(this.btAddMedia);
            this.splitContainer1.Panel1.Controls.Add(this.btTMDBPics);
            this.splitContainer1.Panel1.Controls.Add(this.label19);
            this.splitContainer1.Panel1.Controls.Add(this.cboDestination);
            this.splitContainer1.Panel1.Controls.Add(this.lblActualDrive);
            this.splitContainer1.Panel1.Controls.Add(this.cboActualDrive);
            this.splitContainer1.Panel1.Controls.Add(this.trkQuality);
            this.splitContainer1.Panel1.Controls.Add(this.lblQuality);
            this.splitContainer1.Panel1.Controls.Add(this.chkAspect);
            this.splitContainer1.Panel1.Controls.Add(this.chkDisableResize);
            this.splitContainer1.Panel1.Controls.Add(this.chkOverwriteImage);
            this.splitContainer1.Panel1.Controls.Add(this.chkOrigImageName);
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(912, 610);
            this.splitContainer1.SplitterDistance = 300;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Database:";
            // 
            // tbDBPath
            // 
            this.tbDBPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDBPath.Location = new System.Drawing.Point(66, 8);
            this.tbDBPath.Name = "tbDBPath";
            this.tbDBPath.Size = new System.Drawing.Size(670, 20);
            this.tbDBPath.TabIndex = 1;
            // 
            // btDBBrowse
            // 
            this.btDBBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btDBBrowse.Location = new System.Drawing.Point(742, 6);
            this.btDBBrowse.Name = "btDBBrowse";
            this.btDBBrowse.Size = new System.Drawing.Size(75, 23);
            this.btDBBrowse.TabIndex = 2;
            this.btDBBrowse.Text = "&Browse";
            this.btDBBrowse.UseVisualStyleBackColor = true;
            this.btDBBrowse.Click += new System.EventHandler(this.btDBBrowse_Click);
            // 
            // btRefresh
            // 
            this.btRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefresh.Location = new System.Drawing.Point(823, 6);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(75, 23);
            this.btRefresh.TabIndex = 3;
            this.btRefresh.Text = "&Refresh";
            this.btRefresh.UseVisualStyleBackColor = true;
            this.btRefresh.Click += new System.EventHandler(this.button1_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Search:";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(66, 37);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(180, 20);
            this.txtSearch.TabIndex = 5;
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // btSearchBack
            // 
            this.btSearchBack.Location = new System.Drawing.Point(252, 35);
            this.btSearchBack.Name = "btSearchBack";
            this.btSearchBack.Size = new System.Drawing.Size(25, 23);
            this.btSearchBack.TabIndex = 6;
            this.btSearchBack.Text = "<";
            this.btSearchBack.UseVisualStyleBackColor = true;
            this.btSearchBack.Click += new System.EventHandler(this.btSearchBack_Click);
            // 
            // btSearchFwd
            // 
            this.btSearchFwd.Location = new System.Drawing.Point(281, 35);
            this.btSearchFwd.Name = "btSearchFwd";
            this.btSearchFwd.Size = new System.Drawing.Size(25, 23);
            this.btSearchFwd.TabIndex = 7;
            this.btSearchFwd.Text = ">";
            this.btSearchFwd.UseVisualStyleBackColor = true;
            this.btSearchFwd.Click += new System.EventHandler(this.btSearchFwd_Click);
            // 
            // cboSearchColumn
            // 
            this.cboSearchColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSearchColumn.FormattingEnabled = true;
            this.cboSearchColumn.Location = new System.Drawing.Point(312, 36);
            this.cboSearchColumn.Name = "cboSearchColumn";
            this.cboSearchColumn.Size = new System.Drawing.Size(150, 21);
            this.cboSearchColumn.TabIndex = 8;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(476, 40);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(39, 13);
            this.label25.TabIndex = 9;
            this.label25.Text = "Genre:";
            // 
            // cboGenreFilter
            // 
            this.cboGenreFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGenreFilter.FormattingEnabled = true;
            this.cboGenreFilter.Location = new System.Drawing.Point(521, 36);
            this.cboGenreFilter.Name = "cboGenreFilter";
            this.cboGenreFilter.Size = new System.Drawing.Size(170, 21);
            this.cboGenreFilter.TabIndex = 10;
            this.cboGenreFilter.SelectedIndexChanged += new System.EventHandler(this.cboGenreFilter_SelectedIndexChanged);
            // 
            // btEditVideo
            // 
            this.btEditVideo.Location = new System.Drawing.Point(6, 64);
            this.btEditVideo.Name = "btEditVideo";
            this.btEditVideo.Size = new System.Drawing.Size(75, 23);
            this.btEditVideo.TabIndex = 11;
            this.btEditVideo.Text = "&Edit";
            this.btEditVideo.UseVisualStyleBackColor = true;
            this.btEditVideo.Click += new System.EventHandler(this.btEditVideo_Click);
            // 
            // btDelete
            // 
            this.btDelete.Location = new System.Drawing.Point(87, 64);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(75, 23);
            this.btDelete.TabIndex = 12;
            this.btDelete.Text = "&Delete";
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btNewVideo
            // 
            this.btNewVideo.Location = new System.Drawing.Point(168, 64);
            this.btNewVideo.Name = "btNewVideo";
            this.btNewVideo.Size = new System.Drawing.Size(75, 23);
            this.btNewVideo.TabIndex = 13;
            this.btNewVideo.Text = "&New";
            this.btNewVideo.UseVisualStyleBackColor = true;
            this.btNewVideo.Click += new System.EventHandler(this.btNewVideo_Click);
            // 
            // btAddMedia
            // 
            this.btAddMedia.Location = new System.Drawing.Point(249, 64);
            this.btAddMedia.Name = "btAddMedia";
            this.btAddMedia.Size = new System.Drawing.Size(110, 23);
            this.btAddMedia.TabIndex = 14;
            this.btAddMedia.Text = "&Modify Episodes";
            this.btAddMedia.UseVisualStyleBackColor = true;
            this.btAddMedia.Click += new System.EventHandler(this.btAddMedia_Click);
            // 
            // btTMDBPics
            // 
            this.btTMDBPics.Location = new System.Drawing.Point(365, 64);
            this.btTMDBPics.Name = "btTMDBPics";
            this.btTMDBPics.Size = new System.Drawing.Size(130, 23);
            this.btTMDBPics.TabIndex = 15;
            this.btTMDBPics.Text = "TheMovieDB &Images";
            this.btTMDBPics.UseVisualStyleBackColor = true;
            this.btTMDBPics.Click += new System.EventHandler(this.btTMDBPics_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 99);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(95, 13);
            this.label19.TabIndex = 16;
            this.label19.Text = "Image destination:";
            // 
            // cboDestination
            // 
            this.cboDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDestination.FormattingEnabled = true;
            this.cboDestination.Items.AddRange(new object[] {
            "NMJ media folder",
            "Beside the media"});
            this.cboDestination.Location = new System.Drawing.Point(120, 95);
            this.cboDestination.Name = "cboDestination";
            this.cboDestination.Size = new System.Drawing.Size(120, 21);
            this.cboDestination.TabIndex = 17;
            this.cboDestination.SelectedIndexChanged += new System.EventHandler(this.cboDestination_SelectedIndexChanged);
            // 
            // lblActualDrive
            // 
            this.lblActualDrive.AutoSize = true;
            this.lblActualDrive.Location = new System.Drawing.Point(252, 99);
            this.lblActualDrive.Name = "lblActualDrive";
            this.lblActualDrive.Size = new System.Drawing.Size(92, 13);
            this.lblActualDrive.TabIndex = 18;
            this.lblActualDrive.Text = "Actual NMT drive:";
            // 
            // cboActualDrive
            // 
            this.cboActualDrive.FormattingEnabled = true;
            this.cboActualDrive.Location = new System.Drawing.Point(362, 95);
            this.cboActualDrive.Name = "cboActualDrive";
            this.cboActualDrive.Size = new System.Drawing.Size(150, 21);
            this.cboActualDrive.TabIndex = 19;
            // 
            // trkQuality
            // 
            this.trkQuality.Location = new System.Drawing.Point(522, 88);
            this.trkQuality.Maximum = 100;
            this.trkQuality.Name = "trkQuality";
            this.trkQuality.Size = new System.Drawing.Size(160, 45);
            this.trkQuality.TabIndex = 20;
            this.trkQuality.TickFrequency = 10;
            this.trkQuality.Value = 90;
            this.trkQuality.Scroll += new System.EventHandler(this.trkQuality_Scroll);
            // 
            // lblQuality
            // 
            this.lblQuality.AutoSize = true;
            this.lblQuality.Location = new System.Drawing.Point(688, 99);
            this.lblQuality.Name = "lblQuality";
            this.lblQuality.Size = new System.Drawing.Size(98, 13);
            this.lblQuality.TabIndex = 21;
            this.lblQuality.Text = "Image quality: 90%";
            // 
            // chkAspect
            // 
            this.chkAspect.AutoSize = true;
            this.chkAspect.Checked = true;
            this.chkAspect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAspect.Location = new System.Drawing.Point(9, 124);
            this.chkAspect.Name = "chkAspect";
            this.chkAspect.Size = new System.Drawing.Size(83, 17);
            this.chkAspect.TabIndex = 22;
            this.chkAspect.Text = "Keep aspect";
            this.chkAspect.UseVisualStyleBackColor = true;
            this.chkAspect.CheckedChanged += new System.EventHandler(this.chkAspect_CheckedChanged);
            // 
            // chkDisableResize
            // 
            this.chkDisableResize.AutoSize = true;
            this.chkDisableResize.Location = new System.Drawing.Point(104, 124);
            this.chkDisableResize.Name = "chkDisableResize";
            this.chkDisableResize.Size = new System.Drawing.Size(94, 17);
            this.chkDisableResize.TabIndex = 23;
            this.chkDisableResize.Text = "Disable resize";
            this.chkDisableResize.UseVisualStyleBackColor = true;
            this.chkDisableResize.CheckedChanged += new System.EventHandler(this.chkDisableResize_CheckedChanged);
            // 
            // chkOverwriteImage
            // 
            this.chkOverwriteImage.AutoSize = true;
            this.chkOverwriteImage.Checked = true;
            this.chkOverwriteImage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOverwriteImage.Location = new System.Drawing.Point(210, 124);
            this.chkOverwriteImage.Name = "chkOverwriteImage";
            this.chkOverwriteImage.Size = new System.Drawing.Size(106, 17);
            this.chkOverwriteImage.TabIndex = 24;
            this.chkOverwriteImage.Text = "Overwrite images";
            this.chkOverwriteImage.UseVisualStyleBackColor = true;
            this.chkOverwriteImage.CheckedChanged += new System.EventHandler(this.chkOverwriteImage_CheckedChanged);
            // 
            // chkOrigImageName
            // 
            this.chkOrigImageName.AutoSize = true;
            this.chkOrigImageName.Checked = true;
            this.chkOrigImageName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOrigImageName.Location = new System.Drawing.Point(350, 124);
            this.chkOrigImageName.Name = "chkOrigImageName";
            this.chkOrigImageName.Size = new System.Drawing.Size(111, 17);
            this.chkOrigImageName.TabIndex = 25;
            this.chkOrigImageName.Text = "Use dropped name";
            this.chkOrigImageName.UseVisualStyleBackColor = true;
            this.chkOrigImageName.CheckedChanged += new System.EventHandler(this.chkOrigImageName_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 150);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(900, 144);
            this.dataGridView1.TabIndex = 26;
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpVideo);
            this.tabControl1.Controls.Add(this.tpVidEpisode);
            this.tabControl1.Controls.Add(this.tpMusicA);
            this.tabControl1.Controls.Add(this.tpMusicTrack);
            this.tabControl1.Controls.Add(this.tpUtilities);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(912, 306);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tpVideo
            // 
            this.tpVideo.Controls.Add(this.groupBox5);
            this.tpVideo.Controls.Add(this.label3);
            this.tpVideo.Controls.Add(this.label1);
            this.tpVideo.Controls.Add(this.label2);
            this.tpVideo.Controls.Add(this.pbWall);
            this.tpVideo.Controls.Add(this.pbPoster);
            this.tpVideo.Controls.Add(this.pbThumb);
            this.tpVideo.Location = new System.Drawing.Point(4, 22);
            this.tpVideo.Name = "tpVideo";
            this.tpVideo.Padding = new System.Windows.Forms.Padding(3);
            this.tpVideo.Size = new System.Drawing.Size(904, 280);
            this.tpVideo.TabIndex = 0;
            this.tpVideo.Text = "Shows";
            this.tpVideo.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.txtShowSynopsis);
            this.groupBox5.Controls.Add(this.btUpdShowSynopsis);
            this.groupBox5.Location = new System.Drawing.Point(633, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(265, 268);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Show synopsis";
            // 
            // txtShowSynopsis
            // 
            this.txtShowSynopsis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtShowSynopsis.Location = new System.Drawing.Point(6, 19);
            this.txtShowSynopsis.Multiline = true;
            this.txtShowSynopsis.Name = "txtShowSynopsis";
            this.txtShowSynopsis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtShowSynopsis.Size = new System.Drawing.Size(253, 214);
            this.txtShowSynopsis.TabIndex = 0;
            // 
            // btUpdShowSynopsis
            // 
            this.btUpdShowSynopsis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btUpdShowSynopsis.Location = new System.Drawing.Point(149, 239);
            this.btUpdShowSynopsis.Name = "btUpdShowSynopsis";
            this.btUpdShowSynopsis.Size = new System.Drawing.Size(110, 23);
            this.btUpdShowSynopsis.TabIndex = 1;
            this.btUpdShowSynopsis.Text = "Update &Synopsis";
            this.btUpdShowSynopsis.UseVisualStyleBackColor = true;
            this.btUpdShowSynopsis.Click += new System.EventHandler(this.btUpdShowSynopsis_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(262, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Wallpaper";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(134, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Poster";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Thumbnail";
            // 
            // pbWall
            // 
            this.pbWall.Location = new System.Drawing.Point(262, 22);
            this.pbWall.Name = "pbWall";
            this.pbWall.Size = new System.Drawing.Size(355, 200);
            this.pbWall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbWall.TabIndex = 2;
            this.pbWall.TabStop = false;
            // 
            // pbPoster
            // 
            this.pbPoster.Location = new System.Drawing.Point(134, 22);
            this.pbPoster.Name = "pbPoster";
            this.pbPoster.Size = new System.Drawing.Size(124, 185);
            this.pbPoster.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPoster.TabIndex = 1;
            this.pbPoster.TabStop = false;
            // 
            // pbThumb
            // 
            this.pbThumb.Location = new System.Drawing.Point(6, 22);
            this.pbThumb.Name = "pbThumb";
            this.pbThumb.Size = new System.Drawing.Size(124, 180);
            this.pbThumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbThumb.TabIndex = 0;
            this.pbThumb.TabStop = false;
            // 
            // tpVidEpisode
            // 
            this.tpVidEpisode.Controls.Add(this.gbPlayVideo);
            this.tpVidEpisode.Controls.Add(this.groupBox4);
            this.tpVidEpisode.Controls.Add(this.label6);
            this.tpVidEpisode.Controls.Add(this.label9);
            this.tpVidEpisode.Controls.Add(this.pbEpisodePost);
            this.tpVidEpisode.Controls.Add(this.pbEpisodeThumb);
            this.tpVidEpisode.Location = new System.Drawing.Point(4, 22);
            this.tpVidEpisode.Name = "tpVidEpisode";
            this.tpVidEpisode.Padding = new System.Windows.Forms.Padding(3);
            this.tpVidEpisode.Size = new System.Drawing.Size(904, 280);
            this.tpVidEpisode.TabIndex = 1;
            this.tpVidEpisode.Text = "Episodes";
            this.tpVidEpisode.UseVisualStyleBackColor = true;
            // 
            // gbPlayVideo
            // 
            this.gbPlayVideo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPlayVideo.Controls.Add(this.btPlayEpisode);
            this.gbPlayVideo.Location = new System.Drawing.Point(497, 6);
            this.gbPlayVideo.Name = "gbPlayVideo";
            this.gbPlayVideo.Size = new System.Drawing.Size(130, 55);
            this.gbPlayVideo.TabIndex = 5;
            this.gbPlayVideo.TabStop = false;
            this.gbPlayVideo.Text = "Play";
            // 
            // btPlayEpisode
            // 
            this.btPlayEpisode.Location = new System.Drawing.Point(10, 19);
            this.btPlayEpisode.Name = "btPlayEpisode";
            this.btPlayEpisode.Size = new System.Drawing.Size(110, 23);
            this.btPlayEpisode.TabIndex = 0;
            this.btPlayEpisode.Text = "&Play Episode";
            this.btPlayEpisode.UseVisualStyleBackColor = true;
            this.btPlayEpisode.Click += new System.EventHandler(this.btPlayEpisode_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.txtPlot);
            this.groupBox4.Controls.Add(this.btUpdatePlot);
            this.groupBox4.Location = new System.Drawing.Point(633, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(265, 268);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Episode plot";
            // 
            // txtPlot
            // 
            this.txtPlot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlot.Location = new System.Drawing.Point(6, 19);
            this.txtPlot.Multiline = true;
            this.txtPlot.Name = "txtPlot";
            this.txtPlot.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPlot.Size = new System.Drawing.Size(253, 214);
            this.txtPlot.TabIndex = 0;
            // 
            // btUpdatePlot
            // 
            this.btUpdatePlot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btUpdatePlot.Location = new System.Drawing.Point(149, 239);
            this.btUpdatePlot.Name = "btUpdatePlot";
            this.btUpdatePlot.Size = new System.Drawing.Size(110, 23);
            this.btUpdatePlot.TabIndex = 1;
            this.btUpdatePlot.Text = "Update &Plot";
            this.btUpdatePlot.UseVisualStyleBackColor = true;
            this.btUpdatePlot.Click += new System.EventHandler(this.btUpdatePlot_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(134, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Poster";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Thumbnail";
            // 
            // pbEpisodePost
            // 
            this.pbEpisodePost.Location = new System.Drawing.Point(134, 22);
            this.pbEpisodePost.Name = "pbEpisodePost";
            this.pbEpisodePost.Size = new System.Drawing.Size(145, 205);
            this.pbEpisodePost.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbEpisodePost.TabIndex = 1;
            this.pbEpisodePost.TabStop = false;
            // 
            // pbEpisodeThumb
            // 
            this.pbEpisodeThumb.Location = new System.Drawing.Point(6, 22);
            this.pbEpisodeThumb.Name = "pbEpisodeThumb";
            this.pbEpisodeThumb.Size = new System.Drawing.Size(124, 185);
            this.pbEpisodeThumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbEpisodeThumb.TabIndex = 0;
            this.pbEpisodeThumb.TabStop = false;
            // 
            // tpMusicA
            // 
            this.tpMusicA.Controls.Add(this.groupBox2);
            this.tpMusicA.Controls.Add(this.label7);
            this.tpMusicA.Controls.Add(this.label8);
            this.tpMusicA.Controls.Add(this.pbAlbumPost);
            this.tpMusicA.Controls.Add(this.pbAlbumThumb);
            this.tpMusicA.Location = new System.Drawing.Point(4, 22);
            this.tpMusicA.Name = "tpMusicA";
            this.tpMusicA.Padding = new System.Windows.Forms.Padding(3);
            this.tpMusicA.Size = new System.Drawing.Size(904, 280);
            this.tpMusicA.TabIndex = 2;
            this.tpMusicA.Text = "Albums";
            this.tpMusicA.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.tbAlbumTitle);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.tbAlbumSearch);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.tbAlbumLanguage);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.dtAlbumRelDate);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.cboAlbumGenre);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.cboArtistList);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.tbArtistID);
            this.groupBox2.Controls.Add(this.btUpdateAlbum);
            this.groupBox2.Location = new System.Drawing.Point(604, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(294, 226);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Album details";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(27, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Title";
            // 
            // tbAlbumTitle
            // 
            this.tbAlbumTitle.Location = new System.Drawing.Point(85, 19);
            this.tbAlbumTitle.Name = "tbAlbumTitle";
            this.tbAlbumTitle.Size = new System.Drawing.Size(200, 20);
            this.tbAlbumTitle.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 47);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(63, 13);
            this.label13.TabIndex = 2;
            this.label13.Text = "Search title";
            // 
            // tbAlbumSearch
            // 
            this.tbAlbumSearch.Location = new System.Drawing.Point(85, 44);
            this.tbAlbumSearch.Name = "tbAlbumSearch";
            this.tbAlbumSearch.Size = new System.Drawing.Size(200, 20);
            this.tbAlbumSearch.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 72);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(55, 13);
            this.label14.TabIndex = 4;
            this.label14.Text = "Language";
            // 
            // tbAlbumLanguage
            // 
            this.tbAlbumLanguage.Location = new System.Drawing.Point(85, 69);
            this.tbAlbumLanguage.Name = "tbAlbumLanguage";
            this.tbAlbumLanguage.Size = new System.Drawing.Size(200, 20);
            this.tbAlbumLanguage.TabIndex = 5;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 97);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "Release date";
            // 
            // dtAlbumRelDate
            // 
            this.dtAlbumRelDate.CustomFormat = "yyyy-MM-dd";
            this.dtAlbumRelDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtAlbumRelDate.Location = new System.Drawing.Point(85, 94);
            this.dtAlbumRelDate.Name = "dtAlbumRelDate";
            this.dtAlbumRelDate.Size = new System.Drawing.Size(200, 20);
            this.dtAlbumRelDate.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 122);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Genre";
            // 
            // cboAlbumGenre
            // 
            this.cboAlbumGenre.FormattingEnabled = true;
            this.cboAlbumGenre.Location = new System.Drawing.Point(85, 119);
            this.cboAlbumGenre.Name = "cboAlbumGenre";
            this.cboAlbumGenre.Size = new System.Drawing.Size(200, 21);
            this.cboAlbumGenre.TabIndex = 9;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 147);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(30, 13);
            this.label20.TabIndex = 10;
            this.label20.Text = "Artist";
            // 
            // cboArtistList
            // 
            this.cboArtistList.FormattingEnabled = true;
            this.cboArtistList.Location = new System.Drawing.Point(85, 144);
            this.cboArtistList.Name = "cboArtistList";
            this.cboArtistList.Size = new System.Drawing.Size(200, 21);
            this.cboArtistList.TabIndex = 11;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 172);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(47, 13);
            this.label21.TabIndex = 12;
            this.label21.Text = "Artist ID";
            // 
            // tbArtistID
            // 
            this.tbArtistID.Location = new System.Drawing.Point(85, 169);
            this.tbArtistID.Name = "tbArtistID";
            this.tbArtistID.ReadOnly = true;
            this.tbArtistID.Size = new System.Drawing.Size(200, 20);
            this.tbArtistID.TabIndex = 13;
            // 
            // btUpdateAlbum
            // 
            this.btUpdateAlbum.Location = new System.Drawing.Point(185, 196);
            this.btUpdateAlbum.Name = "btUpdateAlbum";
            this.btUpdateAlbum.Size = new System.Drawing.Size(100, 23);
            this.btUpdateAlbum.TabIndex = 14;
            this.btUpdateAlbum.Text = "&Update Album";
            this.btUpdateAlbum.UseVisualStyleBackColor = true;
            this.btUpdateAlbum.Click += new System.EventHandler(this.btUpdateAlbum_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(160, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Album art";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Thumbnail";
            // 
            // pbAlbumPost
            // 
            this.pbAlbumPost.Location = new System.Drawing.Point(160, 22);
            this.pbAlbumPost.Name = "pbAlbumPost";
            this.pbAlbumPost.Size = new System.Drawing.Size(200, 200);
            this.pbAlbumPost.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbAlbumPost.TabIndex = 1;
            this.pbAlbumPost.TabStop = false;
            // 
            // pbAlbumThumb
            // 
            this.pbAlbumThumb.Location = new System.Drawing.Point(6, 22);
            this.pbAlbumThumb.Name = "pbAlbumThumb";
            this.pbAlbumThumb.Size = new System.Drawing.Size(150, 150);
            this.pbAlbumThumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbAlbumThumb.TabIndex = 0;
            this.pbAlbumThumb.TabStop = false;
            // 
            // tpMusicTrack
            // 
            this.tpMusicTrack.Controls.Add(this.groupBox3);
            this.tpMusicTrack.Controls.Add(this.label18);
            this.tpMusicTrack.Controls.Add(this.label17);
            this.tpMusicTrack.Controls.Add(this.pbTrackPost);
            this.tpMusicTrack.Controls.Add(this.pbTrackThumb);
            this.tpMusicTrack.Location = new System.Drawing.Point(4, 22);
            this.tpMusicTrack.Name = "tpMusicTrack";
            this.tpMusicTrack.Padding = new System.Windows.Forms.Padding(3);
            this.tpMusicTrack.Size = new System.Drawing.Size(904, 280);
            this.tpMusicTrack.TabIndex = 3;
            this.tpMusicTrack.Text = "Tracks";
            this.tpMusicTrack.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.tbTrackTitle);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.tbTrackSearch);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.tbTrackNo);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.cboTrackGenre);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.cboTrackArtist);
            this.groupBox3.Controls.Add(this.label26);
            this.groupBox3.Controls.Add(this.tbAlbumArtist);
            this.groupBox3.Controls.Add(this.btUpdateTrack);
            this.groupBox3.Location = new System.Drawing.Point(604, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(294, 201);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Track details";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 22);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(27, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Title";
            // 
            // tbTrackTitle
            // 
            this.tbTrackTitle.Location = new System.Drawing.Point(85, 19);
            this.tbTrackTitle.Name = "tbTrackTitle";
            this.tbTrackTitle.Size = new System.Drawing.Size(200, 20);
            this.tbTrackTitle.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 47);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(63, 13);
            this.label16.TabIndex = 2;
            this.label16.Text = "Search title";
            // 
            // tbTrackSearch
            // 
            this.tbTrackSearch.Location = new System.Drawing.Point(85, 44);
            this.tbTrackSearch.Name = "tbTrackSearch";
            this.tbTrackSearch.Size = new System.Drawing.Size(200, 20);
            this.tbTrackSearch.TabIndex = 3;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 72);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(52, 13);
            this.label22.TabIndex = 4;
            this.label22.Text = "Track no.";
            // 
            // tbTrackNo
            // 
            this.tbTrackNo.Location = new System.Drawing.Point(85, 69);
            this.tbTrackNo.Name = "tbTrackNo";
            this.tbTrackNo.Size = new System.Drawing.Size(200, 20);
            this.tbTrackNo.TabIndex = 5;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 97);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(36, 13);
            this.label23.TabIndex = 6;
            this.label23.Text = "Genre";
            // 
            // cboTrackGenre
            // 
            this.cboTrackGenre.FormattingEnabled = true;
            this.cboTrackGenre.Location = new System.Drawing.Point(85, 94);
            this.cboTrackGenre.Name = "cboTrackGenre";
            this.cboTrackGenre.Size = new System.Drawing.Size(200, 21);
            this.cboTrackGenre.TabIndex = 7;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 122);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(30, 13);
            this.label24.TabIndex = 8;
            this.label24.Text = "Artist";
            // 
            // cboTrackArtist
            // 
            this.cboTrackArtist.FormattingEnabled = true;
            this.cboTrackArtist.Location = new System.Drawing.Point(85, 119);
            this.cboTrackArtist.Name = "cboTrackArtist";
            this.cboTrackArtist.Size = new System.Drawing.Size(200, 21);
            this.cboTrackArtist.TabIndex = 9;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 147);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(65, 13);
            this.label26.TabIndex = 10;
            this.label26.Text = "Album artist";
            // 
            // tbAlbumArtist
            // 
            this.tbAlbumArtist.Location = new System.Drawing.Point(85, 144);
            this.tbAlbumArtist.Name = "tbAlbumArtist";
            this.tbAlbumArtist.ReadOnly = true;
            this.tbAlbumArtist.Size = new System.Drawing.Size(200, 20);
            this.tbAlbumArtist.TabIndex = 11;
            // 
            // btUpdateTrack
            // 
            this.btUpdateTrack.Location = new System.Drawing.Point(185, 171);
            this.btUpdateTrack.Name = "btUpdateTrack";
            this.btUpdateTrack.Size = new System.Drawing.Size(100, 23);
            this.btUpdateTrack.TabIndex = 12;
            this.btUpdateTrack.Text = "&Update Track";
            this.btUpdateTrack.UseVisualStyleBackColor = true;
            this.btUpdateTrack.Click += new System.EventHandler(this.btUpdateTrack_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(160, 6);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(51, 13);
            this.label18.TabIndex = 3;
            this.label18.Text = "Album art";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 6);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(56, 13);
            this.label17.TabIndex = 2;
            this.label17.Text = "Thumbnail";
            // 
            // pbTrackPost
            // 
            this.pbTrackPost.Location = new System.Drawing.Point(160, 22);
            this.pbTrackPost.Name = "pbTrackPost";
            this.pbTrackPost.Size = new System.Drawing.Size(200, 200);
            this.pbTrackPost.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbTrackPost.TabIndex = 1;
            this.pbTrackPost.TabStop = false;
            // 
            // pbTrackThumb
            // 
            this.pbTrackThumb.Location = new System.Drawing.Point(6, 22);
            this.pbTrackThumb.Name = "pbTrackThumb";
            this.pbTrackThumb.Size = new System.Drawing.Size(150, 150);
            this.pbTrackThumb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbTrackThumb.TabIndex = 0;
            this.pbTrackThumb.TabStop = false;
            // 
            // tpUtilities
            // 
            this.tpUtilities.Controls.Add(this.groupBox1);
            this.tpUtilities.Controls.Add(this.gbGenreEdit);
            this.tpUtilities.Controls.Add(this.groupBox12);
            this.tpUtilities.Controls.Add(this.groupBox8);
            this.tpUtilities.Controls.Add(this.groupBox9);
            this.tpUtilities.Controls.Add(this.groupBox6);
            this.tpUtilities.Controls.Add(this.groupBox10);
            this.tpUtilities.Controls.Add(this.groupBox11);
            this.tpUtilities.Controls.Add(this.groupBox7);
            this.tpUtilities.Controls.Add(this.btnForum);
            this.tpUtilities.Controls.Add(this.btPaypal);
            this.tpUtilities.Location = new System.Drawing.Point(4, 22);
            this.tpUtilities.Name = "tpUtilities";
            this.tpUtilities.Padding = new System.Windows.Forms.Padding(3);
            this.tpUtilities.Size = new System.Drawing.Size(904, 280);
            this.tpUtilities.TabIndex = 4;
            this.tpUtilities.Text = "Utilities";
            this.tpUtilities.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboCleanVideo);
            this.groupBox1.Controls.Add(this.btCleanVideoImages);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(260, 55);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Clean up video images";
            // 
            // cboCleanVideo
            // 
            this.cboCleanVideo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCleanVideo.FormattingEnabled = true;
            this.cboCleanVideo.Items.AddRange(new object[] {
            "All images",
            "Posters",
            "Thumbnails",
            "Wallpapers"});
            this.cboCleanVideo.Location = new System.Drawing.Point(6, 20);
            this.cboCleanVideo.Name = "cboCleanVideo";
            this.cboCleanVideo.Size = new System.Drawing.Size(150, 21);
            this.cboCleanVideo.TabIndex = 0;
            // 
            // btCleanVideoImages
            // 
            this.btCleanVideoImages.Location = new System.Drawing.Point(165, 19);
            this.btCleanVideoImages.Name = "btCleanVideoImages";
            this.btCleanVideoImages.Size = new System.Drawing.Size(85, 23);
            this.btCleanVideoImages.TabIndex = 1;
            this.btCleanVideoImages.Text = "&Clean";
            this.btCleanVideoImages.UseVisualStyleBackColor = true;
            this.btCleanVideoImages.Click += new System.EventHandler(this.btCleanVideoImages_Click);
            // 
            // gbGenreEdit
            // 
            this.gbGenreEdit.Controls.Add(this.btBulkGenreEdit);
            this.gbGenreEdit.Location = new System.Drawing.Point(6, 67);
            this.gbGenreEdit.Name = "gbGenreEdit";
            this.gbGenreEdit.Size = new System.Drawing.Size(260, 55);
            this.gbGenreEdit.TabIndex = 1;
            this.gbGenreEdit.TabStop = false;
            this.gbGenreEdit.Text = "Genres";
            // 
            // btBulkGenreEdit
            // 
            this.btBulkGenreEdit.Location = new System.Drawing.Point(6, 19);
            this.btBulkGenreEdit.Name = "btBulkGenreEdit";
            this.btBulkGenreEdit.Size = new System.Drawing.Size(150, 23);
            this.btBulkGenreEdit.TabIndex = 0;
            this.btBulkGenreEdit.Text = "Bulk &genre edit";
            this.btBulkGenreEdit.UseVisualStyleBackColor = true;
            this.btBulkGenreEdit.Click += new System.EventHandler(this.btBulkGenreEdit_Click);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.btScan);
            this.groupBox12.Location = new System.Drawing.Point(6, 128);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(260, 55);
            this.groupBox12.TabIndex = 2;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Scan";
            // 
            // btScan
            // 
            this.btScan.Location = new System.Drawing.Point(6, 19);
            this.btScan.Name = "btScan";
            this.btScan.Size = new System.Drawing.Size(150, 23);
            this.btScan.TabIndex = 0;
            this.btScan.Text = "&Scan media drive";
            this.btScan.UseVisualStyleBackColor = true;
            this.btScan.Click += new System.EventHandler(this.btScan_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.btRebuildIndex);
            this.groupBox8.Location = new System.Drawing.Point(272, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(200, 55);
            this.groupBox8.TabIndex = 3;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Title index";
            // 
            // btRebuildIndex
            // 
            this.btRebuildIndex.Location = new System.Drawing.Point(6, 19);
            this.btRebuildIndex.Name = "btRebuildIndex";
            this.btRebuildIndex.Size = new System.Drawing.Size(150, 23);
            this.btRebuildIndex.TabIndex = 0;
            this.btRebuildIndex.Text = "Rebuild title &index";
            this.btRebuildIndex.UseVisualStyleBackColor = true;
            this.btRebuildIndex.Click += new System.EventHandler(this.btRebuildIndex_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.btRebuildMusicIndex);
            this.groupBox9.Location = new System.Drawing.Point(272, 67);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(200, 55);
            this.groupBox9.TabIndex = 4;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Music index";
            // 
            // btRebuildMusicIndex
            // 
            this.btRebuildMusicIndex.Location = new System.Drawing.Point(6, 19);
            this.btRebuildMusicIndex.Name = "btRebuildMusicIndex";
            this.btRebuildMusicIndex.Size = new System.Drawing.Size(150, 23);
            this.btRebuildMusicIndex.TabIndex = 0;
            this.btRebuildMusicIndex.Text = "Rebuild &music index";
            this.btRebuildMusicIndex.UseVisualStyleBackColor = true;
            this.btRebuildMusicIndex.Click += new System.EventHandler(this.btRebuildMusicIndex_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btCheckIntegrity);
            this.groupBox6.Location = new System.Drawing.Point(272, 128);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(200, 55);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Integrity";
            // 
            // btCheckIntegrity
            // 
            this.btCheckIntegrity.Location = new System.Drawing.Point(6, 19);
            this.btCheckIntegrity.Name = "btCheckIntegrity";
            this.btCheckIntegrity.Size = new System.Drawing.Size(150, 23);
            this.btCheckIntegrity.TabIndex = 0;
            this.btCheckIntegrity.Text = "Check &integrity";
            this.btCheckIntegrity.UseVisualStyleBackColor = true;
            this.btCheckIntegrity.Click += new System.EventHandler(this.btCheckIntegrity_Click);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.btVacuum);
            this.groupBox10.Location = new System.Drawing.Point(478, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(200, 55);
            this.groupBox10.TabIndex = 6;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Compact";
            // 
            // btVacuum
            // 
            this.btVacuum.Location = new System.Drawing.Point(6, 19);
            this.btVacuum.Name = "btVacuum";
            this.btVacuum.Size = new System.Drawing.Size(150, 23);
            this.btVacuum.TabIndex = 0;
            this.btVacuum.Text = "&Vacuum database";
            this.btVacuum.UseVisualStyleBackColor = true;
            this.btVacuum.Click += new System.EventHandler(this.btVacuum_Click);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.button1);
            this.groupBox11.Location = new System.Drawing.Point(478, 67);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(200, 55);
            this.groupBox11.TabIndex = 7;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "TheMovieDB";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(6, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(150, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Bulk &movie update";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_2);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btBulkMovieDBUpdate);
            this.groupBox7.Location = new System.Drawing.Point(478, 128);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(200, 55);
            this.groupBox7.TabIndex = 8;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Movies";
            // 
            // btBulkMovieDBUpdate
            // 
            this.btBulkMovieDBUpdate.Location = new System.Drawing.Point(6, 19);
            this.btBulkMovieDBUpdate.Name = "btBulkMovieDBUpdate";
            this.btBulkMovieDBUpdate.Size = new System.Drawing.Size(150, 23);
            this.btBulkMovieDBUpdate.TabIndex = 0;
            this.btBulkMovieDBUpdate.Text = "Bulk movie DB update";
            this.btBulkMovieDBUpdate.UseVisualStyleBackColor = true;
            this.btBulkMovieDBUpdate.Click += new System.EventHandler(this.button1_Click_2);
            // 
            // btnForum
            // 
            this.btnForum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnForum.Location = new System.Drawing.Point(798, 6);
            this.btnForum.Name = "btnForum";
            this.btnForum.Size = new System.Drawing.Size(100, 23);
            this.btnForum.TabIndex = 9;
            this.btnForum.Text = "&Forum";
            this.btnForum.UseVisualStyleBackColor = true;
            this.btnForum.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // btPaypal
            // 
            this.btPaypal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btPaypal.Location = new System.Drawing.Point(798, 35);
            this.btPaypal.Name = "btPaypal";
            this.btPaypal.Size = new System.Drawing.Size(100, 23);
            this.btPaypal.TabIndex = 10;
            this.btPaypal.Text = "&Donate";
            this.btPaypal.UseVisualStyleBackColor = true;
            this.btPaypal.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // ProgressBar1
            // 
            this.ProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressBar1.Location = new System.Drawing.Point(6, 614);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new System.Drawing.Size(900, 20);
            this.ProgressBar1.TabIndex = 1;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 638);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(912, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(912, 660);
            this.Controls.Add(this.ProgressBar1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.splitContainer1);
            this.MinimumSize = new System.Drawing.Size(920, 600);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NMJ Toolbox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trkQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tpVideo.ResumeLayout(false);
            this.tpVideo.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPoster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbThumb)).EndInit();
            this.tpVidEpisode.ResumeLayout(false);
            this.tpVidEpisode.PerformLayout();
            this.gbPlayVideo.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbEpisodePost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEpisodeThumb)).EndInit();
            this.tpMusicA.ResumeLayout(false);
            this.tpMusicA.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlbumPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAlbumThumb)).EndInit();
            this.tpMusicTrack.ResumeLayout(false);
            this.tpMusicTrack.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTrackPost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTrackThumb)).EndInit();
            this.tpUtilities.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.gbGenreEdit.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
