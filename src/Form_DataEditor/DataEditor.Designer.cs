namespace Form_DataEditor {
    partial class DataEditor {

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataEditor));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menu_ts_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_New = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_Quit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ts_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_PartNumber = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_RandomizePartNumber = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ts_Tool = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_AssetSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ImageManager = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Option = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ts_View = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ts_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ShowHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Version = new System.Windows.Forms.ToolStripMenuItem();
            this.context_Template = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxTemplate_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxTemplate_Duplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxTemplate_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxTemplate_Rename = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxTemplate_Thumbnail = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxTemplate_Tag = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStrip_New = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_Open = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_Export = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip_AssetSetting = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_ImageManager = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_Color_Setting = new System.Windows.Forms.Button();
            this.num_PartsColorNum = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.num_PartsLayerNum = new System.Windows.Forms.NumericUpDown();
            this.listBox_Region = new System.Windows.Forms.ListBox();
            this.pictureBox_C16 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C15 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C14 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C13 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C12 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C11 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C10 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C9 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C8 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C7 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C6 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C5 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C4 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C3 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C2 = new System.Windows.Forms.PictureBox();
            this.pictureBox_C1 = new System.Windows.Forms.PictureBox();
            this.label_C16 = new System.Windows.Forms.Label();
            this.label_C15 = new System.Windows.Forms.Label();
            this.label_C14 = new System.Windows.Forms.Label();
            this.label_C13 = new System.Windows.Forms.Label();
            this.label_C12 = new System.Windows.Forms.Label();
            this.label_C11 = new System.Windows.Forms.Label();
            this.label_C10 = new System.Windows.Forms.Label();
            this.label_C9 = new System.Windows.Forms.Label();
            this.label_C8 = new System.Windows.Forms.Label();
            this.label_C7 = new System.Windows.Forms.Label();
            this.label_C6 = new System.Windows.Forms.Label();
            this.label_C5 = new System.Windows.Forms.Label();
            this.label_C4 = new System.Windows.Forms.Label();
            this.label_C3 = new System.Windows.Forms.Label();
            this.label_C2 = new System.Windows.Forms.Label();
            this.label_C1 = new System.Windows.Forms.Label();
            this.pictureBox_PartsPreview = new System.Windows.Forms.PictureBox();
            this.listView_Image = new Form_DataEditor.MyListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.dataGridView_Parts = new Form_DataEditor.MyDataGridView();
            this.Column_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Enabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_PartsName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_PartNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Scope = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_Move = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_Layer = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_DP1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_DP2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.context_Parts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxParts_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxParts_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxParts_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxParts_PasteEach = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxParts_PastePartNum = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxParts_PasteLayerNum = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxParts_PasteDP = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxParts_PasteColorSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxParts_PasteImageSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxParts_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.button_DeleteParts = new System.Windows.Forms.Button();
            this.button_AddParts = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_Thumbnail = new System.Windows.Forms.Button();
            this.listView_Template = new Form_DataEditor.MyListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.button_DeleteTemplate = new System.Windows.Forms.Button();
            this.button_AddTemplate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip_Option = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1.SuspendLayout();
            this.context_Template.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_PartsColorNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_PartsLayerNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PartsPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Parts)).BeginInit();
            this.context_Parts.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_ts_File,
            this.menu_ts_Edit,
            this.menu_ts_Tool,
            this.menu_ts_View,
            this.menu_ts_Help});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip1.Size = new System.Drawing.Size(1131, 26);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menu_ts_File
            // 
            this.menu_ts_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_New,
            this.menu_Open,
            this.menu_Save,
            this.menu_Export,
            this.toolStripSeparator2,
            this.menu_Quit});
            this.menu_ts_File.Name = "menu_ts_File";
            this.menu_ts_File.Size = new System.Drawing.Size(68, 22);
            this.menu_ts_File.Text = "ファイル";
            // 
            // menu_New
            // 
            this.menu_New.Name = "menu_New";
            this.menu_New.Size = new System.Drawing.Size(196, 22);
            this.menu_New.Text = "新規作成";
            this.menu_New.Click += new System.EventHandler(this.menu_New_Click);
            // 
            // menu_Open
            // 
            this.menu_Open.Name = "menu_Open";
            this.menu_Open.Size = new System.Drawing.Size(196, 22);
            this.menu_Open.Text = "開く";
            this.menu_Open.Click += new System.EventHandler(this.menu_Open_Click);
            // 
            // menu_Save
            // 
            this.menu_Save.Enabled = false;
            this.menu_Save.Name = "menu_Save";
            this.menu_Save.Size = new System.Drawing.Size(196, 22);
            this.menu_Save.Text = "保存";
            this.menu_Save.Click += new System.EventHandler(this.menu_Save_Click);
            // 
            // menu_Export
            // 
            this.menu_Export.Enabled = false;
            this.menu_Export.Name = "menu_Export";
            this.menu_Export.Size = new System.Drawing.Size(196, 22);
            this.menu_Export.Text = "アセットファイル出力";
            this.menu_Export.Click += new System.EventHandler(this.menu_Export_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(193, 6);
            // 
            // menu_Quit
            // 
            this.menu_Quit.Name = "menu_Quit";
            this.menu_Quit.Size = new System.Drawing.Size(196, 22);
            this.menu_Quit.Text = "終了";
            this.menu_Quit.Click += new System.EventHandler(this.menu_Quit_Click);
            // 
            // menu_ts_Edit
            // 
            this.menu_ts_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_PartNumber});
            this.menu_ts_Edit.Name = "menu_ts_Edit";
            this.menu_ts_Edit.Size = new System.Drawing.Size(44, 22);
            this.menu_ts_Edit.Text = "編集";
            // 
            // menu_PartNumber
            // 
            this.menu_PartNumber.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_RandomizePartNumber});
            this.menu_PartNumber.Enabled = false;
            this.menu_PartNumber.Name = "menu_PartNumber";
            this.menu_PartNumber.Size = new System.Drawing.Size(124, 22);
            this.menu_PartNumber.Text = "部位番号";
            // 
            // menu_RandomizePartNumber
            // 
            this.menu_RandomizePartNumber.Name = "menu_RandomizePartNumber";
            this.menu_RandomizePartNumber.Size = new System.Drawing.Size(232, 22);
            this.menu_RandomizePartNumber.Text = "未使用のランダムな値を設定";
            this.menu_RandomizePartNumber.Click += new System.EventHandler(this.menu_RandomizePartNumber_Click);
            // 
            // menu_ts_Tool
            // 
            this.menu_ts_Tool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_AssetSetting,
            this.menu_ImageManager,
            this.menu_Option});
            this.menu_ts_Tool.Name = "menu_ts_Tool";
            this.menu_ts_Tool.Size = new System.Drawing.Size(56, 22);
            this.menu_ts_Tool.Text = "ツール";
            // 
            // menu_AssetSetting
            // 
            this.menu_AssetSetting.Enabled = false;
            this.menu_AssetSetting.Name = "menu_AssetSetting";
            this.menu_AssetSetting.Size = new System.Drawing.Size(152, 22);
            this.menu_AssetSetting.Text = "アセット設定";
            this.menu_AssetSetting.Click += new System.EventHandler(this.menu_AssetSetting_Click);
            // 
            // menu_ImageManager
            // 
            this.menu_ImageManager.Enabled = false;
            this.menu_ImageManager.Name = "menu_ImageManager";
            this.menu_ImageManager.Size = new System.Drawing.Size(152, 22);
            this.menu_ImageManager.Text = "画像管理";
            this.menu_ImageManager.Click += new System.EventHandler(this.menu_ImageManager_Click);
            // 
            // menu_Option
            // 
            this.menu_Option.Name = "menu_Option";
            this.menu_Option.Size = new System.Drawing.Size(152, 22);
            this.menu_Option.Text = "オプション";
            this.menu_Option.Click += new System.EventHandler(this.menu_Option_Click);
            // 
            // menu_ts_View
            // 
            this.menu_ts_View.Name = "menu_ts_View";
            this.menu_ts_View.Size = new System.Drawing.Size(44, 22);
            this.menu_ts_View.Text = "表示";
            this.menu_ts_View.Visible = false;
            // 
            // menu_ts_Help
            // 
            this.menu_ts_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_ShowHelp,
            this.menu_Version});
            this.menu_ts_Help.Name = "menu_ts_Help";
            this.menu_ts_Help.Size = new System.Drawing.Size(56, 22);
            this.menu_ts_Help.Text = "ヘルプ";
            // 
            // menu_ShowHelp
            // 
            this.menu_ShowHelp.Name = "menu_ShowHelp";
            this.menu_ShowHelp.Size = new System.Drawing.Size(160, 22);
            this.menu_ShowHelp.Text = "ヘルプの表示";
            this.menu_ShowHelp.Click += new System.EventHandler(this.menu_ShowHelp_Click);
            // 
            // menu_Version
            // 
            this.menu_Version.Name = "menu_Version";
            this.menu_Version.Size = new System.Drawing.Size(160, 22);
            this.menu_Version.Text = "バージョン情報";
            this.menu_Version.Click += new System.EventHandler(this.menu_Version_Click);
            // 
            // context_Template
            // 
            this.context_Template.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxTemplate_Add,
            this.ctxTemplate_Duplicate,
            this.ctxTemplate_Delete,
            this.ctxTemplate_Rename,
            this.ctxTemplate_Thumbnail,
            this.ctxTemplate_Tag});
            this.context_Template.Name = "context_Template";
            this.context_Template.Size = new System.Drawing.Size(161, 136);
            this.context_Template.Opening += new System.ComponentModel.CancelEventHandler(this.context_Template_Opening);
            // 
            // ctxTemplate_Add
            // 
            this.ctxTemplate_Add.Name = "ctxTemplate_Add";
            this.ctxTemplate_Add.Size = new System.Drawing.Size(160, 22);
            this.ctxTemplate_Add.Text = "追加";
            this.ctxTemplate_Add.Click += new System.EventHandler(this.ctxTemplate_Add_Click);
            // 
            // ctxTemplate_Duplicate
            // 
            this.ctxTemplate_Duplicate.Enabled = false;
            this.ctxTemplate_Duplicate.Name = "ctxTemplate_Duplicate";
            this.ctxTemplate_Duplicate.Size = new System.Drawing.Size(160, 22);
            this.ctxTemplate_Duplicate.Text = "複製";
            this.ctxTemplate_Duplicate.Click += new System.EventHandler(this.ctxTemplate_Duplicate_Click);
            // 
            // ctxTemplate_Delete
            // 
            this.ctxTemplate_Delete.Enabled = false;
            this.ctxTemplate_Delete.Name = "ctxTemplate_Delete";
            this.ctxTemplate_Delete.Size = new System.Drawing.Size(160, 22);
            this.ctxTemplate_Delete.Text = "削除";
            this.ctxTemplate_Delete.Click += new System.EventHandler(this.ctxTemplate_Delete_Click);
            // 
            // ctxTemplate_Rename
            // 
            this.ctxTemplate_Rename.Enabled = false;
            this.ctxTemplate_Rename.Name = "ctxTemplate_Rename";
            this.ctxTemplate_Rename.Size = new System.Drawing.Size(160, 22);
            this.ctxTemplate_Rename.Text = "名前変更";
            this.ctxTemplate_Rename.Click += new System.EventHandler(this.ctxTemplate_Rename_Click);
            // 
            // ctxTemplate_Thumbnail
            // 
            this.ctxTemplate_Thumbnail.Enabled = false;
            this.ctxTemplate_Thumbnail.Name = "ctxTemplate_Thumbnail";
            this.ctxTemplate_Thumbnail.Size = new System.Drawing.Size(160, 22);
            this.ctxTemplate_Thumbnail.Text = "サムネイル設定";
            this.ctxTemplate_Thumbnail.Click += new System.EventHandler(this.ctxTemplate_Thumbnail_Click);
            // 
            // ctxTemplate_Tag
            // 
            this.ctxTemplate_Tag.Enabled = false;
            this.ctxTemplate_Tag.Name = "ctxTemplate_Tag";
            this.ctxTemplate_Tag.Size = new System.Drawing.Size(160, 22);
            this.ctxTemplate_Tag.Text = "タグ設定";
            this.ctxTemplate_Tag.Visible = false;
            this.ctxTemplate_Tag.Click += new System.EventHandler(this.ctxTemplate_Tag_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrip_New,
            this.toolStrip_Open,
            this.toolStrip_Save,
            this.toolStrip_Export,
            this.toolStripSeparator1,
            this.toolStrip_AssetSetting,
            this.toolStrip_ImageManager,
            this.toolStripSeparator3,
            this.toolStrip_Option});
            this.toolStrip1.Location = new System.Drawing.Point(0, 26);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(8, 0, 1, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(1131, 41);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStrip_New
            // 
            this.toolStrip_New.AutoSize = false;
            this.toolStrip_New.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_New.Image")));
            this.toolStrip_New.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_New.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_New.Name = "toolStrip_New";
            this.toolStrip_New.Size = new System.Drawing.Size(64, 38);
            this.toolStrip_New.Text = "新規作成";
            this.toolStrip_New.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStrip_New.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_New.Click += new System.EventHandler(this.toolStrip_New_Click);
            // 
            // toolStrip_Open
            // 
            this.toolStrip_Open.AutoSize = false;
            this.toolStrip_Open.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_Open.Image")));
            this.toolStrip_Open.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_Open.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_Open.Name = "toolStrip_Open";
            this.toolStrip_Open.Size = new System.Drawing.Size(48, 38);
            this.toolStrip_Open.Text = "開く";
            this.toolStrip_Open.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_Open.Click += new System.EventHandler(this.toolStrip_Open_Click);
            // 
            // toolStrip_Save
            // 
            this.toolStrip_Save.AutoSize = false;
            this.toolStrip_Save.Enabled = false;
            this.toolStrip_Save.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_Save.Image")));
            this.toolStrip_Save.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_Save.Name = "toolStrip_Save";
            this.toolStrip_Save.Size = new System.Drawing.Size(48, 38);
            this.toolStrip_Save.Text = "保存";
            this.toolStrip_Save.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_Save.Click += new System.EventHandler(this.toolStrip_Save_Click);
            // 
            // toolStrip_Export
            // 
            this.toolStrip_Export.AutoSize = false;
            this.toolStrip_Export.Enabled = false;
            this.toolStrip_Export.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_Export.Image")));
            this.toolStrip_Export.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_Export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_Export.Name = "toolStrip_Export";
            this.toolStrip_Export.Size = new System.Drawing.Size(48, 38);
            this.toolStrip_Export.Text = "出力";
            this.toolStrip_Export.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_Export.ToolTipText = "データ出力";
            this.toolStrip_Export.Click += new System.EventHandler(this.toolStrip_Export_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 41);
            // 
            // toolStrip_AssetSetting
            // 
            this.toolStrip_AssetSetting.AutoSize = false;
            this.toolStrip_AssetSetting.Enabled = false;
            this.toolStrip_AssetSetting.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_AssetSetting.Image")));
            this.toolStrip_AssetSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_AssetSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_AssetSetting.Name = "toolStrip_AssetSetting";
            this.toolStrip_AssetSetting.Size = new System.Drawing.Size(64, 38);
            this.toolStrip_AssetSetting.Text = "素材情報";
            this.toolStrip_AssetSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_AssetSetting.ToolTipText = "素材情報";
            this.toolStrip_AssetSetting.Click += new System.EventHandler(this.toolStrip_AssetSetting_Click);
            // 
            // toolStrip_ImageManager
            // 
            this.toolStrip_ImageManager.AutoSize = false;
            this.toolStrip_ImageManager.Enabled = false;
            this.toolStrip_ImageManager.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_ImageManager.Image")));
            this.toolStrip_ImageManager.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_ImageManager.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_ImageManager.Name = "toolStrip_ImageManager";
            this.toolStrip_ImageManager.Size = new System.Drawing.Size(64, 38);
            this.toolStrip_ImageManager.Text = "画像管理";
            this.toolStrip_ImageManager.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_ImageManager.Click += new System.EventHandler(this.toolStrip_ImageManager_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_Color_Setting);
            this.groupBox1.Controls.Add(this.num_PartsColorNum);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.num_PartsLayerNum);
            this.groupBox1.Controls.Add(this.listBox_Region);
            this.groupBox1.Controls.Add(this.pictureBox_C16);
            this.groupBox1.Controls.Add(this.pictureBox_C15);
            this.groupBox1.Controls.Add(this.pictureBox_C14);
            this.groupBox1.Controls.Add(this.pictureBox_C13);
            this.groupBox1.Controls.Add(this.pictureBox_C12);
            this.groupBox1.Controls.Add(this.pictureBox_C11);
            this.groupBox1.Controls.Add(this.pictureBox_C10);
            this.groupBox1.Controls.Add(this.pictureBox_C9);
            this.groupBox1.Controls.Add(this.pictureBox_C8);
            this.groupBox1.Controls.Add(this.pictureBox_C7);
            this.groupBox1.Controls.Add(this.pictureBox_C6);
            this.groupBox1.Controls.Add(this.pictureBox_C5);
            this.groupBox1.Controls.Add(this.pictureBox_C4);
            this.groupBox1.Controls.Add(this.pictureBox_C3);
            this.groupBox1.Controls.Add(this.pictureBox_C2);
            this.groupBox1.Controls.Add(this.pictureBox_C1);
            this.groupBox1.Controls.Add(this.label_C16);
            this.groupBox1.Controls.Add(this.label_C15);
            this.groupBox1.Controls.Add(this.label_C14);
            this.groupBox1.Controls.Add(this.label_C13);
            this.groupBox1.Controls.Add(this.label_C12);
            this.groupBox1.Controls.Add(this.label_C11);
            this.groupBox1.Controls.Add(this.label_C10);
            this.groupBox1.Controls.Add(this.label_C9);
            this.groupBox1.Controls.Add(this.label_C8);
            this.groupBox1.Controls.Add(this.label_C7);
            this.groupBox1.Controls.Add(this.label_C6);
            this.groupBox1.Controls.Add(this.label_C5);
            this.groupBox1.Controls.Add(this.label_C4);
            this.groupBox1.Controls.Add(this.label_C3);
            this.groupBox1.Controls.Add(this.label_C2);
            this.groupBox1.Controls.Add(this.label_C1);
            this.groupBox1.Controls.Add(this.pictureBox_PartsPreview);
            this.groupBox1.Controls.Add(this.listView_Image);
            this.groupBox1.Controls.Add(this.dataGridView_Parts);
            this.groupBox1.Controls.Add(this.button_DeleteParts);
            this.groupBox1.Controls.Add(this.button_AddParts);
            this.groupBox1.Location = new System.Drawing.Point(254, 74);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(865, 770);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "パーツ設定";
            // 
            // button_Color_Setting
            // 
            this.button_Color_Setting.Enabled = false;
            this.button_Color_Setting.Location = new System.Drawing.Point(776, 406);
            this.button_Color_Setting.Name = "button_Color_Setting";
            this.button_Color_Setting.Size = new System.Drawing.Size(69, 26);
            this.button_Color_Setting.TabIndex = 24;
            this.button_Color_Setting.Text = "色設定";
            this.button_Color_Setting.UseVisualStyleBackColor = true;
            this.button_Color_Setting.Click += new System.EventHandler(this.button_Color_Setting_Click);
            // 
            // num_PartsColorNum
            // 
            this.num_PartsColorNum.BackColor = System.Drawing.SystemColors.WindowText;
            this.num_PartsColorNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.num_PartsColorNum.Enabled = false;
            this.num_PartsColorNum.ForeColor = System.Drawing.SystemColors.Window;
            this.num_PartsColorNum.Location = new System.Drawing.Point(18, 28);
            this.num_PartsColorNum.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.num_PartsColorNum.Name = "num_PartsColorNum";
            this.num_PartsColorNum.Size = new System.Drawing.Size(50, 19);
            this.num_PartsColorNum.TabIndex = 6;
            this.num_PartsColorNum.Visible = false;
            this.num_PartsColorNum.ValueChanged += new System.EventHandler(this.num_PartsColorNum_ValueChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(16, 413);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(45, 12);
            this.label16.TabIndex = 4;
            this.label16.Text = "レイヤー:";
            // 
            // num_PartsLayerNum
            // 
            this.num_PartsLayerNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.num_PartsLayerNum.Enabled = false;
            this.num_PartsLayerNum.Location = new System.Drawing.Point(66, 410);
            this.num_PartsLayerNum.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.num_PartsLayerNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_PartsLayerNum.Name = "num_PartsLayerNum";
            this.num_PartsLayerNum.Size = new System.Drawing.Size(35, 19);
            this.num_PartsLayerNum.TabIndex = 5;
            this.num_PartsLayerNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_PartsLayerNum.ValueChanged += new System.EventHandler(this.num_PartsLayerNum_ValueChanged);
            // 
            // listBox_Region
            // 
            this.listBox_Region.Enabled = false;
            this.listBox_Region.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.listBox_Region.FormattingEnabled = true;
            this.listBox_Region.ItemHeight = 12;
            this.listBox_Region.Items.AddRange(new object[] {
            "身体",
            "胸部",
            "下腹部",
            "体毛",
            "目",
            "眉毛",
            "前髪",
            "後ろ髪",
            "髪その他",
            "口",
            "頬",
            "服（上）",
            "服（下）",
            "下着（上）",
            "下着（下）",
            "装飾（頭）",
            "装飾（体）",
            "装飾（手）",
            "装飾（足）",
            "装飾（その他）",
            "液体・気体",
            "追加パーツ",
            "背景",
            "前景",
            "イラスト",
            "効果線",
            "描き文字"});
            this.listBox_Region.Location = new System.Drawing.Point(15, 85);
            this.listBox_Region.Name = "listBox_Region";
            this.listBox_Region.Size = new System.Drawing.Size(113, 280);
            this.listBox_Region.TabIndex = 0;
            this.listBox_Region.SelectedIndexChanged += new System.EventHandler(this.listBox_Region_SelectedIndexChanged);
            // 
            // pictureBox_C16
            // 
            this.pictureBox_C16.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C16.Location = new System.Drawing.Point(728, 399);
            this.pictureBox_C16.Name = "pictureBox_C16";
            this.pictureBox_C16.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C16.TabIndex = 328;
            this.pictureBox_C16.TabStop = false;
            this.pictureBox_C16.Click += new System.EventHandler(this.pictureBox_C16_Click);
            this.pictureBox_C16.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C15
            // 
            this.pictureBox_C15.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C15.Location = new System.Drawing.Point(687, 399);
            this.pictureBox_C15.Name = "pictureBox_C15";
            this.pictureBox_C15.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C15.TabIndex = 327;
            this.pictureBox_C15.TabStop = false;
            this.pictureBox_C15.Click += new System.EventHandler(this.pictureBox_C15_Click);
            this.pictureBox_C15.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C14
            // 
            this.pictureBox_C14.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C14.Location = new System.Drawing.Point(646, 399);
            this.pictureBox_C14.Name = "pictureBox_C14";
            this.pictureBox_C14.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C14.TabIndex = 326;
            this.pictureBox_C14.TabStop = false;
            this.pictureBox_C14.Click += new System.EventHandler(this.pictureBox_C14_Click);
            this.pictureBox_C14.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C13
            // 
            this.pictureBox_C13.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C13.Location = new System.Drawing.Point(605, 399);
            this.pictureBox_C13.Name = "pictureBox_C13";
            this.pictureBox_C13.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C13.TabIndex = 325;
            this.pictureBox_C13.TabStop = false;
            this.pictureBox_C13.Click += new System.EventHandler(this.pictureBox_C13_Click);
            this.pictureBox_C13.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C12
            // 
            this.pictureBox_C12.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C12.Location = new System.Drawing.Point(564, 399);
            this.pictureBox_C12.Name = "pictureBox_C12";
            this.pictureBox_C12.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C12.TabIndex = 324;
            this.pictureBox_C12.TabStop = false;
            this.pictureBox_C12.Click += new System.EventHandler(this.pictureBox_C12_Click);
            this.pictureBox_C12.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C11
            // 
            this.pictureBox_C11.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C11.Location = new System.Drawing.Point(523, 399);
            this.pictureBox_C11.Name = "pictureBox_C11";
            this.pictureBox_C11.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C11.TabIndex = 323;
            this.pictureBox_C11.TabStop = false;
            this.pictureBox_C11.Click += new System.EventHandler(this.pictureBox_C11_Click);
            this.pictureBox_C11.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C10
            // 
            this.pictureBox_C10.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C10.Location = new System.Drawing.Point(482, 399);
            this.pictureBox_C10.Name = "pictureBox_C10";
            this.pictureBox_C10.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C10.TabIndex = 322;
            this.pictureBox_C10.TabStop = false;
            this.pictureBox_C10.Click += new System.EventHandler(this.pictureBox_C10_Click);
            this.pictureBox_C10.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C9
            // 
            this.pictureBox_C9.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C9.Location = new System.Drawing.Point(441, 399);
            this.pictureBox_C9.Name = "pictureBox_C9";
            this.pictureBox_C9.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C9.TabIndex = 321;
            this.pictureBox_C9.TabStop = false;
            this.pictureBox_C9.Click += new System.EventHandler(this.pictureBox_C9_Click);
            this.pictureBox_C9.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C8
            // 
            this.pictureBox_C8.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C8.Location = new System.Drawing.Point(400, 399);
            this.pictureBox_C8.Name = "pictureBox_C8";
            this.pictureBox_C8.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C8.TabIndex = 320;
            this.pictureBox_C8.TabStop = false;
            this.pictureBox_C8.Click += new System.EventHandler(this.pictureBox_C8_Click);
            this.pictureBox_C8.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C7
            // 
            this.pictureBox_C7.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C7.Location = new System.Drawing.Point(359, 399);
            this.pictureBox_C7.Name = "pictureBox_C7";
            this.pictureBox_C7.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C7.TabIndex = 319;
            this.pictureBox_C7.TabStop = false;
            this.pictureBox_C7.Click += new System.EventHandler(this.pictureBox_C7_Click);
            this.pictureBox_C7.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C6
            // 
            this.pictureBox_C6.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C6.Location = new System.Drawing.Point(318, 399);
            this.pictureBox_C6.Name = "pictureBox_C6";
            this.pictureBox_C6.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C6.TabIndex = 318;
            this.pictureBox_C6.TabStop = false;
            this.pictureBox_C6.Click += new System.EventHandler(this.pictureBox_C6_Click);
            this.pictureBox_C6.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C5
            // 
            this.pictureBox_C5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C5.Location = new System.Drawing.Point(277, 399);
            this.pictureBox_C5.Name = "pictureBox_C5";
            this.pictureBox_C5.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C5.TabIndex = 317;
            this.pictureBox_C5.TabStop = false;
            this.pictureBox_C5.Click += new System.EventHandler(this.pictureBox_C5_Click);
            this.pictureBox_C5.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C4
            // 
            this.pictureBox_C4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C4.Location = new System.Drawing.Point(236, 399);
            this.pictureBox_C4.Name = "pictureBox_C4";
            this.pictureBox_C4.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C4.TabIndex = 316;
            this.pictureBox_C4.TabStop = false;
            this.pictureBox_C4.Click += new System.EventHandler(this.pictureBox_C4_Click);
            this.pictureBox_C4.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C3
            // 
            this.pictureBox_C3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C3.Location = new System.Drawing.Point(195, 399);
            this.pictureBox_C3.Name = "pictureBox_C3";
            this.pictureBox_C3.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C3.TabIndex = 315;
            this.pictureBox_C3.TabStop = false;
            this.pictureBox_C3.Click += new System.EventHandler(this.pictureBox_C3_Click);
            this.pictureBox_C3.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C2
            // 
            this.pictureBox_C2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C2.Location = new System.Drawing.Point(154, 399);
            this.pictureBox_C2.Name = "pictureBox_C2";
            this.pictureBox_C2.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C2.TabIndex = 314;
            this.pictureBox_C2.TabStop = false;
            this.pictureBox_C2.Click += new System.EventHandler(this.pictureBox_C2_Click);
            this.pictureBox_C2.DoubleClick += new System.EventHandler(this.pictureBox_CN_DoubleClick);
            // 
            // pictureBox_C1
            // 
            this.pictureBox_C1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C1.Location = new System.Drawing.Point(113, 399);
            this.pictureBox_C1.Name = "pictureBox_C1";
            this.pictureBox_C1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C1.TabIndex = 313;
            this.pictureBox_C1.TabStop = false;
            this.pictureBox_C1.Click += new System.EventHandler(this.pictureBox_C1_Click);
            this.pictureBox_C1.DoubleClick += new System.EventHandler(this.pictureBox_C1_DoubleClick);
            // 
            // label_C16
            // 
            this.label_C16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C16.Location = new System.Drawing.Point(728, 384);
            this.label_C16.Name = "label_C16";
            this.label_C16.Size = new System.Drawing.Size(40, 12);
            this.label_C16.TabIndex = 23;
            this.label_C16.Text = "16";
            this.label_C16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C15
            // 
            this.label_C15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C15.Location = new System.Drawing.Point(687, 384);
            this.label_C15.Name = "label_C15";
            this.label_C15.Size = new System.Drawing.Size(40, 12);
            this.label_C15.TabIndex = 22;
            this.label_C15.Text = "15";
            this.label_C15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C14
            // 
            this.label_C14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C14.Location = new System.Drawing.Point(646, 384);
            this.label_C14.Name = "label_C14";
            this.label_C14.Size = new System.Drawing.Size(40, 12);
            this.label_C14.TabIndex = 21;
            this.label_C14.Text = "14";
            this.label_C14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C13
            // 
            this.label_C13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C13.Location = new System.Drawing.Point(605, 384);
            this.label_C13.Name = "label_C13";
            this.label_C13.Size = new System.Drawing.Size(40, 12);
            this.label_C13.TabIndex = 20;
            this.label_C13.Text = "13";
            this.label_C13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C12
            // 
            this.label_C12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C12.Location = new System.Drawing.Point(564, 384);
            this.label_C12.Name = "label_C12";
            this.label_C12.Size = new System.Drawing.Size(40, 12);
            this.label_C12.TabIndex = 19;
            this.label_C12.Text = "12";
            this.label_C12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C11
            // 
            this.label_C11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C11.Location = new System.Drawing.Point(523, 384);
            this.label_C11.Name = "label_C11";
            this.label_C11.Size = new System.Drawing.Size(40, 12);
            this.label_C11.TabIndex = 18;
            this.label_C11.Text = "11";
            this.label_C11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C10
            // 
            this.label_C10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C10.Location = new System.Drawing.Point(482, 384);
            this.label_C10.Name = "label_C10";
            this.label_C10.Size = new System.Drawing.Size(40, 12);
            this.label_C10.TabIndex = 17;
            this.label_C10.Text = "10";
            this.label_C10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C9
            // 
            this.label_C9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C9.Location = new System.Drawing.Point(441, 384);
            this.label_C9.Name = "label_C9";
            this.label_C9.Size = new System.Drawing.Size(40, 12);
            this.label_C9.TabIndex = 16;
            this.label_C9.Text = "9";
            this.label_C9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C8
            // 
            this.label_C8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C8.Location = new System.Drawing.Point(400, 384);
            this.label_C8.Name = "label_C8";
            this.label_C8.Size = new System.Drawing.Size(40, 12);
            this.label_C8.TabIndex = 15;
            this.label_C8.Text = "8";
            this.label_C8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C7
            // 
            this.label_C7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C7.Location = new System.Drawing.Point(359, 384);
            this.label_C7.Name = "label_C7";
            this.label_C7.Size = new System.Drawing.Size(40, 12);
            this.label_C7.TabIndex = 14;
            this.label_C7.Text = "7";
            this.label_C7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C6
            // 
            this.label_C6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C6.Location = new System.Drawing.Point(318, 384);
            this.label_C6.Name = "label_C6";
            this.label_C6.Size = new System.Drawing.Size(40, 12);
            this.label_C6.TabIndex = 13;
            this.label_C6.Text = "6";
            this.label_C6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C5
            // 
            this.label_C5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C5.Location = new System.Drawing.Point(277, 384);
            this.label_C5.Name = "label_C5";
            this.label_C5.Size = new System.Drawing.Size(40, 12);
            this.label_C5.TabIndex = 12;
            this.label_C5.Text = "5";
            this.label_C5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C4
            // 
            this.label_C4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C4.Location = new System.Drawing.Point(236, 384);
            this.label_C4.Name = "label_C4";
            this.label_C4.Size = new System.Drawing.Size(40, 12);
            this.label_C4.TabIndex = 11;
            this.label_C4.Text = "4";
            this.label_C4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C3
            // 
            this.label_C3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C3.Location = new System.Drawing.Point(195, 384);
            this.label_C3.Name = "label_C3";
            this.label_C3.Size = new System.Drawing.Size(40, 12);
            this.label_C3.TabIndex = 10;
            this.label_C3.Text = "3";
            this.label_C3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C2
            // 
            this.label_C2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C2.Location = new System.Drawing.Point(154, 384);
            this.label_C2.Name = "label_C2";
            this.label_C2.Size = new System.Drawing.Size(40, 12);
            this.label_C2.TabIndex = 9;
            this.label_C2.Text = "2";
            this.label_C2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_C1
            // 
            this.label_C1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_C1.Location = new System.Drawing.Point(113, 384);
            this.label_C1.Name = "label_C1";
            this.label_C1.Size = new System.Drawing.Size(40, 12);
            this.label_C1.TabIndex = 8;
            this.label_C1.Text = "1";
            this.label_C1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox_PartsPreview
            // 
            this.pictureBox_PartsPreview.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pictureBox_PartsPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_PartsPreview.BackgroundImage")));
            this.pictureBox_PartsPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_PartsPreview.ImageLocation = "";
            this.pictureBox_PartsPreview.Location = new System.Drawing.Point(445, 451);
            this.pictureBox_PartsPreview.Name = "pictureBox_PartsPreview";
            this.pictureBox_PartsPreview.Size = new System.Drawing.Size(400, 300);
            this.pictureBox_PartsPreview.TabIndex = 296;
            this.pictureBox_PartsPreview.TabStop = false;
            // 
            // listView_Image
            // 
            this.listView_Image.CheckBoxes = true;
            this.listView_Image.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView_Image.FullRowSelect = true;
            this.listView_Image.GridLines = true;
            this.listView_Image.HideSelection = false;
            this.listView_Image.Location = new System.Drawing.Point(15, 451);
            this.listView_Image.MultiSelect = false;
            this.listView_Image.Name = "listView_Image";
            this.listView_Image.Size = new System.Drawing.Size(424, 300);
            this.listView_Image.TabIndex = 7;
            this.listView_Image.UseCompatibleStateImageBehavior = false;
            this.listView_Image.View = System.Windows.Forms.View.Details;
            this.listView_Image.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.listView_Image_ColumnWidthChanging);
            this.listView_Image.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_Image_ItemChecked);
            this.listView_Image.SelectedIndexChanged += new System.EventHandler(this.listView_Image_SelectedIndexChanged);
            this.listView_Image.Layout += new System.Windows.Forms.LayoutEventHandler(this.listView_Image_Layout);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "画像名";
            this.columnHeader1.Width = 403;
            // 
            // dataGridView_Parts
            // 
            this.dataGridView_Parts.AllowUserToAddRows = false;
            this.dataGridView_Parts.AllowUserToDeleteRows = false;
            this.dataGridView_Parts.AllowUserToResizeColumns = false;
            this.dataGridView_Parts.AllowUserToResizeRows = false;
            this.dataGridView_Parts.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView_Parts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView_Parts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_Parts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_ID,
            this.Column_Enabled,
            this.Column_PartsName,
            this.Column_PartNumber,
            this.Column_Scope,
            this.Column_Move,
            this.Column_Layer,
            this.Column_DP1,
            this.Column_DP2});
            this.dataGridView_Parts.ContextMenuStrip = this.context_Parts;
            this.dataGridView_Parts.Location = new System.Drawing.Point(134, 60);
            this.dataGridView_Parts.Name = "dataGridView_Parts";
            this.dataGridView_Parts.RowHeadersWidth = 32;
            this.dataGridView_Parts.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView_Parts.RowTemplate.Height = 21;
            this.dataGridView_Parts.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView_Parts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Parts.Size = new System.Drawing.Size(711, 305);
            this.dataGridView_Parts.TabIndex = 1;
            this.dataGridView_Parts.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Parts_CellClick);
            this.dataGridView_Parts.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Parts_CellContentClick);
            this.dataGridView_Parts.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_Parts_CellValidating);
            this.dataGridView_Parts.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Parts_CellValueChanged);
            this.dataGridView_Parts.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Parts_RowEnter);
            this.dataGridView_Parts.Enter += new System.EventHandler(this.dataGridView_Parts_Enter);
            this.dataGridView_Parts.Layout += new System.Windows.Forms.LayoutEventHandler(this.dataGridView_Parts_Layout);
            // 
            // Column_ID
            // 
            this.Column_ID.HeaderText = "ID";
            this.Column_ID.MaxInputLength = 8;
            this.Column_ID.Name = "Column_ID";
            this.Column_ID.Visible = false;
            // 
            // Column_Enabled
            // 
            this.Column_Enabled.HeaderText = "有効";
            this.Column_Enabled.Name = "Column_Enabled";
            this.Column_Enabled.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_Enabled.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_Enabled.Width = 35;
            // 
            // Column_PartsName
            // 
            this.Column_PartsName.HeaderText = "パーツ名";
            this.Column_PartsName.MaxInputLength = 16;
            this.Column_PartsName.Name = "Column_PartsName";
            this.Column_PartsName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_PartsName.Width = 250;
            // 
            // Column_PartNumber
            // 
            this.Column_PartNumber.HeaderText = "部位番号";
            this.Column_PartNumber.MaxInputLength = 10;
            this.Column_PartNumber.Name = "Column_PartNumber";
            this.Column_PartNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_PartNumber.Width = 70;
            // 
            // Column_Scope
            // 
            this.Column_Scope.HeaderText = "共通";
            this.Column_Scope.Name = "Column_Scope";
            this.Column_Scope.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_Scope.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_Scope.Width = 35;
            // 
            // Column_Move
            // 
            this.Column_Move.HeaderText = "可動";
            this.Column_Move.Name = "Column_Move";
            this.Column_Move.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_Move.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_Move.Width = 35;
            // 
            // Column_Layer
            // 
            this.Column_Layer.HeaderText = "レイヤー数";
            this.Column_Layer.Items.AddRange(new object[] {
            "1",
            "2"});
            this.Column_Layer.Name = "Column_Layer";
            this.Column_Layer.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_Layer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column_Layer.Width = 64;
            // 
            // Column_DP1
            // 
            this.Column_DP1.HeaderText = "描画優先度1";
            this.Column_DP1.MaxInputLength = 10;
            this.Column_DP1.Name = "Column_DP1";
            this.Column_DP1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_DP1.Width = 80;
            // 
            // Column_DP2
            // 
            this.Column_DP2.HeaderText = "描画優先度2";
            this.Column_DP2.MaxInputLength = 10;
            this.Column_DP2.Name = "Column_DP2";
            this.Column_DP2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_DP2.Width = 80;
            // 
            // context_Parts
            // 
            this.context_Parts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxParts_Add,
            this.ctxParts_Copy,
            this.ctxParts_Paste,
            this.ctxParts_PasteEach,
            this.ctxParts_Delete});
            this.context_Parts.Name = "context_Parts";
            this.context_Parts.Size = new System.Drawing.Size(161, 114);
            this.context_Parts.Opening += new System.ComponentModel.CancelEventHandler(this.context_Parts_Opening);
            // 
            // ctxParts_Add
            // 
            this.ctxParts_Add.Name = "ctxParts_Add";
            this.ctxParts_Add.Size = new System.Drawing.Size(160, 22);
            this.ctxParts_Add.Text = "追加";
            this.ctxParts_Add.Click += new System.EventHandler(this.ctxParts_Add_Click);
            // 
            // ctxParts_Copy
            // 
            this.ctxParts_Copy.Enabled = false;
            this.ctxParts_Copy.Name = "ctxParts_Copy";
            this.ctxParts_Copy.Size = new System.Drawing.Size(160, 22);
            this.ctxParts_Copy.Text = "コピー";
            this.ctxParts_Copy.Click += new System.EventHandler(this.ctxParts_Copy_Click);
            // 
            // ctxParts_Paste
            // 
            this.ctxParts_Paste.Enabled = false;
            this.ctxParts_Paste.Name = "ctxParts_Paste";
            this.ctxParts_Paste.Size = new System.Drawing.Size(160, 22);
            this.ctxParts_Paste.Text = "貼り付け";
            this.ctxParts_Paste.Click += new System.EventHandler(this.ctxParts_Paste_Click);
            // 
            // ctxParts_PasteEach
            // 
            this.ctxParts_PasteEach.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxParts_PastePartNum,
            this.ctxParts_PasteLayerNum,
            this.ctxParts_PasteDP,
            this.ctxParts_PasteColorSettings,
            this.ctxParts_PasteImageSettings});
            this.ctxParts_PasteEach.Enabled = false;
            this.ctxParts_PasteEach.Name = "ctxParts_PasteEach";
            this.ctxParts_PasteEach.Size = new System.Drawing.Size(160, 22);
            this.ctxParts_PasteEach.Text = "項目を貼り付け";
            // 
            // ctxParts_PastePartNum
            // 
            this.ctxParts_PastePartNum.Name = "ctxParts_PastePartNum";
            this.ctxParts_PastePartNum.Size = new System.Drawing.Size(136, 22);
            this.ctxParts_PastePartNum.Text = "部位番号";
            this.ctxParts_PastePartNum.Click += new System.EventHandler(this.ctxParts_PastePartNum_Click);
            // 
            // ctxParts_PasteLayerNum
            // 
            this.ctxParts_PasteLayerNum.Name = "ctxParts_PasteLayerNum";
            this.ctxParts_PasteLayerNum.Size = new System.Drawing.Size(136, 22);
            this.ctxParts_PasteLayerNum.Text = "レイヤー数";
            this.ctxParts_PasteLayerNum.Click += new System.EventHandler(this.ctxParts_PasteLayerNum_Click);
            // 
            // ctxParts_PasteDP
            // 
            this.ctxParts_PasteDP.Name = "ctxParts_PasteDP";
            this.ctxParts_PasteDP.Size = new System.Drawing.Size(136, 22);
            this.ctxParts_PasteDP.Text = "描画優先度";
            this.ctxParts_PasteDP.Click += new System.EventHandler(this.ctxParts_PasteDP_Click);
            // 
            // ctxParts_PasteColorSettings
            // 
            this.ctxParts_PasteColorSettings.Name = "ctxParts_PasteColorSettings";
            this.ctxParts_PasteColorSettings.Size = new System.Drawing.Size(136, 22);
            this.ctxParts_PasteColorSettings.Text = "色設定";
            this.ctxParts_PasteColorSettings.Click += new System.EventHandler(this.ctxParts_PasteColorSettings_Click);
            // 
            // ctxParts_PasteImageSettings
            // 
            this.ctxParts_PasteImageSettings.Name = "ctxParts_PasteImageSettings";
            this.ctxParts_PasteImageSettings.Size = new System.Drawing.Size(136, 22);
            this.ctxParts_PasteImageSettings.Text = "画像設定";
            this.ctxParts_PasteImageSettings.Click += new System.EventHandler(this.ctxParts_PasteImageSettings_Click);
            // 
            // ctxParts_Delete
            // 
            this.ctxParts_Delete.Enabled = false;
            this.ctxParts_Delete.Name = "ctxParts_Delete";
            this.ctxParts_Delete.Size = new System.Drawing.Size(160, 22);
            this.ctxParts_Delete.Text = "削除";
            this.ctxParts_Delete.Click += new System.EventHandler(this.ctxParts_Delete_Click);
            // 
            // button_DeleteParts
            // 
            this.button_DeleteParts.Enabled = false;
            this.button_DeleteParts.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_DeleteParts.Location = new System.Drawing.Point(188, 28);
            this.button_DeleteParts.Name = "button_DeleteParts";
            this.button_DeleteParts.Size = new System.Drawing.Size(48, 26);
            this.button_DeleteParts.TabIndex = 3;
            this.button_DeleteParts.Text = "-";
            this.button_DeleteParts.UseVisualStyleBackColor = true;
            this.button_DeleteParts.Click += new System.EventHandler(this.button_DeleteParts_Click);
            // 
            // button_AddParts
            // 
            this.button_AddParts.Enabled = false;
            this.button_AddParts.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_AddParts.Location = new System.Drawing.Point(134, 28);
            this.button_AddParts.Name = "button_AddParts";
            this.button_AddParts.Size = new System.Drawing.Size(48, 26);
            this.button_AddParts.TabIndex = 2;
            this.button_AddParts.Text = "+";
            this.button_AddParts.UseVisualStyleBackColor = true;
            this.button_AddParts.Click += new System.EventHandler(this.button_AddParts_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button_Thumbnail);
            this.groupBox2.Controls.Add(this.listView_Template);
            this.groupBox2.Controls.Add(this.button_DeleteTemplate);
            this.groupBox2.Controls.Add(this.button_AddTemplate);
            this.groupBox2.Location = new System.Drawing.Point(12, 74);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(236, 770);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "シーン設定";
            // 
            // button_Thumbnail
            // 
            this.button_Thumbnail.Enabled = false;
            this.button_Thumbnail.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_Thumbnail.Image = ((System.Drawing.Image)(resources.GetObject("button_Thumbnail.Image")));
            this.button_Thumbnail.Location = new System.Drawing.Point(191, 28);
            this.button_Thumbnail.Name = "button_Thumbnail";
            this.button_Thumbnail.Size = new System.Drawing.Size(26, 26);
            this.button_Thumbnail.TabIndex = 5;
            this.button_Thumbnail.UseVisualStyleBackColor = true;
            this.button_Thumbnail.Click += new System.EventHandler(this.button_Thumbnail_Click);
            // 
            // listView_Template
            // 
            this.listView_Template.AllowDrop = true;
            this.listView_Template.CheckBoxes = true;
            this.listView_Template.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5});
            this.listView_Template.ContextMenuStrip = this.context_Template;
            this.listView_Template.Enabled = false;
            this.listView_Template.FullRowSelect = true;
            this.listView_Template.GridLines = true;
            this.listView_Template.HideSelection = false;
            this.listView_Template.LabelEdit = true;
            this.listView_Template.Location = new System.Drawing.Point(23, 60);
            this.listView_Template.MultiSelect = false;
            this.listView_Template.Name = "listView_Template";
            this.listView_Template.Size = new System.Drawing.Size(194, 691);
            this.listView_Template.TabIndex = 0;
            this.listView_Template.UseCompatibleStateImageBehavior = false;
            this.listView_Template.View = System.Windows.Forms.View.Details;
            this.listView_Template.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_Template_AfterLabelEdit);
            this.listView_Template.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.listView_Template_ColumnWidthChanging);
            this.listView_Template.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_Template_ItemChecked);
            this.listView_Template.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView_Template_ItemDrag);
            this.listView_Template.SelectedIndexChanged += new System.EventHandler(this.listView_Template_SelectedIndexChanged);
            this.listView_Template.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_Template_DragDrop);
            this.listView_Template.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_Template_DragEnter);
            this.listView_Template.DragOver += new System.Windows.Forms.DragEventHandler(this.listView_Template_DragOver);
            this.listView_Template.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView_Template_KeyUp);
            this.listView_Template.Layout += new System.Windows.Forms.LayoutEventHandler(this.listView_Template_Layout);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "シーン名";
            this.columnHeader5.Width = 173;
            // 
            // button_DeleteTemplate
            // 
            this.button_DeleteTemplate.Enabled = false;
            this.button_DeleteTemplate.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_DeleteTemplate.Location = new System.Drawing.Point(55, 28);
            this.button_DeleteTemplate.Name = "button_DeleteTemplate";
            this.button_DeleteTemplate.Size = new System.Drawing.Size(26, 26);
            this.button_DeleteTemplate.TabIndex = 2;
            this.button_DeleteTemplate.Text = "-";
            this.button_DeleteTemplate.UseVisualStyleBackColor = true;
            this.button_DeleteTemplate.Click += new System.EventHandler(this.button_DeleteTemplate_Click);
            // 
            // button_AddTemplate
            // 
            this.button_AddTemplate.Enabled = false;
            this.button_AddTemplate.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_AddTemplate.Location = new System.Drawing.Point(23, 28);
            this.button_AddTemplate.Name = "button_AddTemplate";
            this.button_AddTemplate.Size = new System.Drawing.Size(26, 26);
            this.button_AddTemplate.TabIndex = 1;
            this.button_AddTemplate.Text = "+";
            this.button_AddTemplate.UseVisualStyleBackColor = true;
            this.button_AddTemplate.Click += new System.EventHandler(this.button_AddTemplate_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(994, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "試供版 v1.1.0  SAMPLEWORKS";
            this.label1.Visible = false;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 41);
            // 
            // toolStrip_Option
            // 
            this.toolStrip_Option.AutoSize = false;
            this.toolStrip_Option.Image = ((System.Drawing.Image)(resources.GetObject("toolStrip_Option.Image")));
            this.toolStrip_Option.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStrip_Option.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_Option.Name = "toolStrip_Option";
            this.toolStrip_Option.Size = new System.Drawing.Size(72, 38);
            this.toolStrip_Option.Text = "オプション";
            this.toolStrip_Option.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_Option.Click += new System.EventHandler(this.toolStrip_Option_Click);
            // 
            // DataEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1131, 856);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "DataEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HOKUSAI用素材データ作成ツール";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DataEditor_FormClosed);
            this.Shown += new System.EventHandler(this.DataEditor_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.context_Template.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_PartsColorNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_PartsLayerNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_C1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PartsPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Parts)).EndInit();
            this.context_Parts.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
