namespace Form_DataEditor
{
    partial class ThumbnailEditor
    {
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox_ImagePreview;
        private System.Windows.Forms.PictureBox pictureBox_C16;
        private System.Windows.Forms.PictureBox pictureBox_C15;
        private System.Windows.Forms.PictureBox pictureBox_C14;
        private System.Windows.Forms.PictureBox pictureBox_C13;
        private System.Windows.Forms.PictureBox pictureBox_C12;
        private System.Windows.Forms.PictureBox pictureBox_C11;
        private System.Windows.Forms.PictureBox pictureBox_C10;
        private System.Windows.Forms.PictureBox pictureBox_C9;
        private System.Windows.Forms.PictureBox pictureBox_C8;
        private System.Windows.Forms.PictureBox pictureBox_C7;
        private System.Windows.Forms.PictureBox pictureBox_C6;
        private System.Windows.Forms.PictureBox pictureBox_C5;
        private System.Windows.Forms.PictureBox pictureBox_C4;
        private System.Windows.Forms.PictureBox pictureBox_C3;
        private System.Windows.Forms.PictureBox pictureBox_C2;
        private System.Windows.Forms.PictureBox pictureBox_C1;
        private MyListView listView_Parts;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        public System.Windows.Forms.ListBox listBox_Region;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThumbnailEditor));
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox_ImagePreview = new System.Windows.Forms.PictureBox();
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
            this.listBox_Region = new System.Windows.Forms.ListBox();
            this.listView_Parts = new MyListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ImagePreview)).BeginInit();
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
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(1082, 623);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(76, 23);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.Location = new System.Drawing.Point(1001, 623);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(76, 23);
            this.button_OK.TabIndex = 3;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pictureBox_ImagePreview);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 600);
            this.panel1.TabIndex = 0;
            // 
            // pictureBox_ImagePreview
            // 
            this.pictureBox_ImagePreview.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_ImagePreview.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBox_ImagePreview.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_ImagePreview.Name = "pictureBox_ImagePreview";
            this.pictureBox_ImagePreview.Size = new System.Drawing.Size(12800, 12800);
            this.pictureBox_ImagePreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_ImagePreview.TabIndex = 0;
            this.pictureBox_ImagePreview.TabStop = false;
            // 
            // pictureBox_C16
            // 
            this.pictureBox_C16.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C16.Location = new System.Drawing.Point(1118, 252);
            this.pictureBox_C16.Name = "pictureBox_C16";
            this.pictureBox_C16.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C16.TabIndex = 420;
            this.pictureBox_C16.TabStop = false;
            this.pictureBox_C16.Click += new System.EventHandler(this.pictureBox_C16_Click);
            // 
            // pictureBox_C15
            // 
            this.pictureBox_C15.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C15.Location = new System.Drawing.Point(1076, 252);
            this.pictureBox_C15.Name = "pictureBox_C15";
            this.pictureBox_C15.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C15.TabIndex = 419;
            this.pictureBox_C15.TabStop = false;
            this.pictureBox_C15.Click += new System.EventHandler(this.pictureBox_C15_Click);
            // 
            // pictureBox_C14
            // 
            this.pictureBox_C14.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C14.Location = new System.Drawing.Point(1034, 252);
            this.pictureBox_C14.Name = "pictureBox_C14";
            this.pictureBox_C14.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C14.TabIndex = 418;
            this.pictureBox_C14.TabStop = false;
            this.pictureBox_C14.Click += new System.EventHandler(this.pictureBox_C14_Click);
            // 
            // pictureBox_C13
            // 
            this.pictureBox_C13.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C13.Location = new System.Drawing.Point(992, 252);
            this.pictureBox_C13.Name = "pictureBox_C13";
            this.pictureBox_C13.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C13.TabIndex = 417;
            this.pictureBox_C13.TabStop = false;
            this.pictureBox_C13.Click += new System.EventHandler(this.pictureBox_C13_Click);
            // 
            // pictureBox_C12
            // 
            this.pictureBox_C12.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C12.Location = new System.Drawing.Point(950, 252);
            this.pictureBox_C12.Name = "pictureBox_C12";
            this.pictureBox_C12.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C12.TabIndex = 416;
            this.pictureBox_C12.TabStop = false;
            this.pictureBox_C12.Click += new System.EventHandler(this.pictureBox_C12_Click);
            // 
            // pictureBox_C11
            // 
            this.pictureBox_C11.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C11.Location = new System.Drawing.Point(908, 252);
            this.pictureBox_C11.Name = "pictureBox_C11";
            this.pictureBox_C11.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C11.TabIndex = 415;
            this.pictureBox_C11.TabStop = false;
            this.pictureBox_C11.Click += new System.EventHandler(this.pictureBox_C11_Click);
            // 
            // pictureBox_C10
            // 
            this.pictureBox_C10.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C10.Location = new System.Drawing.Point(866, 252);
            this.pictureBox_C10.Name = "pictureBox_C10";
            this.pictureBox_C10.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C10.TabIndex = 414;
            this.pictureBox_C10.TabStop = false;
            this.pictureBox_C10.Click += new System.EventHandler(this.pictureBox_C10_Click);
            // 
            // pictureBox_C9
            // 
            this.pictureBox_C9.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C9.Location = new System.Drawing.Point(824, 252);
            this.pictureBox_C9.Name = "pictureBox_C9";
            this.pictureBox_C9.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C9.TabIndex = 413;
            this.pictureBox_C9.TabStop = false;
            this.pictureBox_C9.Click += new System.EventHandler(this.pictureBox_C9_Click);
            // 
            // pictureBox_C8
            // 
            this.pictureBox_C8.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C8.Location = new System.Drawing.Point(1118, 208);
            this.pictureBox_C8.Name = "pictureBox_C8";
            this.pictureBox_C8.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C8.TabIndex = 412;
            this.pictureBox_C8.TabStop = false;
            this.pictureBox_C8.Click += new System.EventHandler(this.pictureBox_C8_Click);
            // 
            // pictureBox_C7
            // 
            this.pictureBox_C7.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C7.Location = new System.Drawing.Point(1076, 208);
            this.pictureBox_C7.Name = "pictureBox_C7";
            this.pictureBox_C7.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C7.TabIndex = 411;
            this.pictureBox_C7.TabStop = false;
            this.pictureBox_C7.Click += new System.EventHandler(this.pictureBox_C7_Click);
            // 
            // pictureBox_C6
            // 
            this.pictureBox_C6.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C6.Location = new System.Drawing.Point(1034, 208);
            this.pictureBox_C6.Name = "pictureBox_C6";
            this.pictureBox_C6.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C6.TabIndex = 410;
            this.pictureBox_C6.TabStop = false;
            this.pictureBox_C6.Click += new System.EventHandler(this.pictureBox_C6_Click);
            // 
            // pictureBox_C5
            // 
            this.pictureBox_C5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C5.Location = new System.Drawing.Point(992, 208);
            this.pictureBox_C5.Name = "pictureBox_C5";
            this.pictureBox_C5.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C5.TabIndex = 409;
            this.pictureBox_C5.TabStop = false;
            this.pictureBox_C5.Click += new System.EventHandler(this.pictureBox_C5_Click);
            // 
            // pictureBox_C4
            // 
            this.pictureBox_C4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C4.Location = new System.Drawing.Point(950, 208);
            this.pictureBox_C4.Name = "pictureBox_C4";
            this.pictureBox_C4.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C4.TabIndex = 408;
            this.pictureBox_C4.TabStop = false;
            this.pictureBox_C4.Click += new System.EventHandler(this.pictureBox_C4_Click);
            // 
            // pictureBox_C3
            // 
            this.pictureBox_C3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C3.Location = new System.Drawing.Point(908, 208);
            this.pictureBox_C3.Name = "pictureBox_C3";
            this.pictureBox_C3.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C3.TabIndex = 407;
            this.pictureBox_C3.TabStop = false;
            this.pictureBox_C3.Click += new System.EventHandler(this.pictureBox_C3_Click);
            // 
            // pictureBox_C2
            // 
            this.pictureBox_C2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C2.Location = new System.Drawing.Point(866, 208);
            this.pictureBox_C2.Name = "pictureBox_C2";
            this.pictureBox_C2.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C2.TabIndex = 406;
            this.pictureBox_C2.TabStop = false;
            this.pictureBox_C2.Click += new System.EventHandler(this.pictureBox_C2_Click);
            // 
            // pictureBox_C1
            // 
            this.pictureBox_C1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_C1.Location = new System.Drawing.Point(824, 208);
            this.pictureBox_C1.Name = "pictureBox_C1";
            this.pictureBox_C1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_C1.TabIndex = 405;
            this.pictureBox_C1.TabStop = false;
            this.pictureBox_C1.Click += new System.EventHandler(this.pictureBox_C1_Click);
            // 
            // listBox_Region
            // 
            this.listBox_Region.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.listBox_Region.FormattingEnabled = true;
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
            this.listBox_Region.Location = new System.Drawing.Point(824, 322);
            this.listBox_Region.Name = "listBox_Region";
            this.listBox_Region.Size = new System.Drawing.Size(97, 290);
            this.listBox_Region.TabIndex = 1;
            this.listBox_Region.SelectedIndexChanged += new System.EventHandler(this.listBox_Region_SelectedIndexChanged);
            // 
            // listView_Parts
            // 
            this.listView_Parts.CheckBoxes = true;
            this.listView_Parts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView_Parts.FullRowSelect = true;
            this.listView_Parts.GridLines = true;
            this.listView_Parts.HideSelection = false;
            this.listView_Parts.Location = new System.Drawing.Point(927, 298);
            this.listView_Parts.Name = "listView_Parts";
            this.listView_Parts.Size = new System.Drawing.Size(231, 314);
            this.listView_Parts.TabIndex = 2;
            this.listView_Parts.UseCompatibleStateImageBehavior = false;
            this.listView_Parts.View = System.Windows.Forms.View.Details;
            this.listView_Parts.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_Parts_ItemChecked);
            this.listView_Parts.SelectedIndexChanged += new System.EventHandler(this.listView_Parts_SelectedIndexChanged);
            this.listView_Parts.Layout += new System.Windows.Forms.LayoutEventHandler(this.listView_Parts_Layout);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "パーツ名";
            this.columnHeader1.Width = 136;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "部位番号";
            this.columnHeader2.Width = 97;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "ID";
            this.columnHeader3.Width = 0;
            // 
            // ThumbnailEditor
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1170, 658);
            this.Controls.Add(this.pictureBox_C16);
            this.Controls.Add(this.pictureBox_C15);
            this.Controls.Add(this.pictureBox_C14);
            this.Controls.Add(this.pictureBox_C13);
            this.Controls.Add(this.pictureBox_C12);
            this.Controls.Add(this.pictureBox_C11);
            this.Controls.Add(this.pictureBox_C10);
            this.Controls.Add(this.pictureBox_C9);
            this.Controls.Add(this.pictureBox_C8);
            this.Controls.Add(this.pictureBox_C7);
            this.Controls.Add(this.pictureBox_C6);
            this.Controls.Add(this.pictureBox_C5);
            this.Controls.Add(this.pictureBox_C4);
            this.Controls.Add(this.pictureBox_C3);
            this.Controls.Add(this.pictureBox_C2);
            this.Controls.Add(this.pictureBox_C1);
            this.Controls.Add(this.listView_Parts);
            this.Controls.Add(this.listBox_Region);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ThumbnailEditor";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "サムネイル設定";
            this.Shown += new System.EventHandler(this.ThumbnailEditor_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ImagePreview)).EndInit();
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
            this.ResumeLayout(false);
        }
    }
}
