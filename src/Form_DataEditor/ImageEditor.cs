/*
 * Implements a modal window for managing the image files registered in the owning DataEditor: it
 * lists them, previews the selected one, and adds or removes files. The owner holds the image
 * records (name, format code, placement rectangle) and the asset folder, and the list view is
 * always rebuilt from that record list, so list row i is record i. Adding copies each chosen file
 * into the asset folder's Image subfolder, optionally cropping 32-bit ARGB PNGs to their opaque
 * area. Preview draws the file at its recorded rectangle onto a 1600x1200 canvas scaled by the
 * zoom choice. On close the owner is told to save the list and the canvas is released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Form_DataEditor
{
    /**
     *  画像管理ツール
     */
    public class ImageEditor : System.Windows.Forms.Form
    {
        /**
         *  コンストラクタ
         */
        public ImageEditor()
        {
            // If InitializeComponent or the bitmap allocation throws, the finally block disposes
            // the partly built form so its controls and handles are not left behind.
            bool initialized = false;
            try {
                // **************** 追加のコード ************
                InitializeComponent();
                // Placeholder canvas; RefreshPreview disposes and replaces it whenever a file is
                // previewed.
                m_canvas = new Bitmap(1600, 1200); // Image表示用のBmpデータ
                                                   // ********
                initialized = true;
            } finally {
                if (!initialized) base.Dispose(true);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(System.Boolean A_0)
        {
            // Managed components are released only on an explicit Dispose; finalizer calls go
            // straight to the base.
            if (A_0)
            {
                try
                {
                    // Runs inside try so that the base disposal in finally still happens if a
                    // component throws.
                    components?.Dispose();
                }
                finally
                {
                    base.Dispose(A_0);
                }
            }
            else
            {
                base.Dispose(A_0);
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        ///  デザイナサポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageEditor));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_NotFound = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ddlist_Zoom = new System.Windows.Forms.ComboBox();
            this.button_Delete = new System.Windows.Forms.Button();
            this.button_Register = new System.Windows.Forms.Button();
            this.button_Done = new System.Windows.Forms.Button();
            this.listView_Image = new Form_DataEditor.MyListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label_NotFound);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(13, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 600);
            this.panel1.TabIndex = 0;
            // 
            // label_NotFound
            // 
            this.label_NotFound.AutoSize = true;
            this.label_NotFound.BackColor = System.Drawing.Color.Black;
            this.label_NotFound.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_NotFound.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label_NotFound.Location = new System.Drawing.Point(248, 281);
            this.label_NotFound.Name = "label_NotFound";
            this.label_NotFound.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label_NotFound.Size = new System.Drawing.Size(303, 39);
            this.label_NotFound.TabIndex = 0;
            this.label_NotFound.Text = "ファイルが見つかりません";
            this.label_NotFound.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(12800, 12800);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ddlist_Zoom
            // 
            this.ddlist_Zoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlist_Zoom.FormattingEnabled = true;
            this.ddlist_Zoom.Location = new System.Drawing.Point(13, 620);
            this.ddlist_Zoom.Name = "ddlist_Zoom";
            this.ddlist_Zoom.Size = new System.Drawing.Size(86, 20);
            this.ddlist_Zoom.TabIndex = 2;
            this.ddlist_Zoom.SelectedIndexChanged += new System.EventHandler(this.ddlist_Zoom_SelectedIndexChanged);
            // 
            // button_Delete
            // 
            this.button_Delete.Enabled = false;
            this.button_Delete.Location = new System.Drawing.Point(875, 618);
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.Size = new System.Drawing.Size(48, 23);
            this.button_Delete.TabIndex = 4;
            this.button_Delete.Text = "削除";
            this.button_Delete.UseVisualStyleBackColor = true;
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_Register
            // 
            this.button_Register.Location = new System.Drawing.Point(821, 618);
            this.button_Register.Name = "button_Register";
            this.button_Register.Size = new System.Drawing.Size(48, 23);
            this.button_Register.TabIndex = 3;
            this.button_Register.Text = "追加";
            this.button_Register.UseVisualStyleBackColor = true;
            this.button_Register.Click += new System.EventHandler(this.button_Register_Click);
            // 
            // button_Done
            // 
            this.button_Done.Location = new System.Drawing.Point(1042, 618);
            this.button_Done.Name = "button_Done";
            this.button_Done.Size = new System.Drawing.Size(57, 23);
            this.button_Done.TabIndex = 6;
            this.button_Done.Text = "完了";
            this.button_Done.UseVisualStyleBackColor = true;
            this.button_Done.Click += new System.EventHandler(this.button_Done_Click);
            // 
            // listView_Image
            // 
            this.listView_Image.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView_Image.FullRowSelect = true;
            this.listView_Image.GridLines = true;
            this.listView_Image.HideSelection = false;
            this.listView_Image.Location = new System.Drawing.Point(819, 12);
            this.listView_Image.Name = "listView_Image";
            this.listView_Image.Size = new System.Drawing.Size(280, 600);
            this.listView_Image.TabIndex = 1;
            this.listView_Image.UseCompatibleStateImageBehavior = false;
            this.listView_Image.View = System.Windows.Forms.View.Details;
            this.listView_Image.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_Image_ColumnClick);
            this.listView_Image.SelectedIndexChanged += new System.EventHandler(this.listView_Image_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "画像名";
            this.columnHeader1.Width = 280;
            // 
            // ImageEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1112, 654);
            this.Controls.Add(this.listView_Image);
            this.Controls.Add(this.button_Delete);
            this.Controls.Add(this.button_Register);
            this.Controls.Add(this.button_Done);
            this.Controls.Add(this.ddlist_Zoom);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageEditor";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "画像管理";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ImageEditor_FormClosed);
            this.Shown += new System.EventHandler(this.ImageEditor_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Frees the preview canvas; called from FormClosed, after which the canvas must not be
        /// used again.
        /// </summary>
        public void Release()
        {
            //**************** 追加のコード ************
            m_canvas?.Dispose();
            // ********
        }

        // 倍率ドロップダウンの設定
        private void InitComboBox()
        {
            // Clearing first keeps repeated calls from adding duplicate entries.
            ddlist_Zoom.Items.Clear();
            ddlist_Zoom.Items.Add("100%");
            ddlist_Zoom.Items.Add("50%");
            // Index 1 is 50%, the default; setting it raises SelectedIndexChanged, which runs
            // RefreshPreview.
            ddlist_Zoom.SelectedIndex = 1;
        }

        // 画像用フォルダがない場合、フォルダを作る
        private void CreateImageFolder()
        {
            // Owner must be a DataEditor; the cast throws for any other owner type, and a null
            // owner fails on the member call.
            string directory_path = ((DataEditor)Owner).GetAssetDirectory() + "Image";
            if (Directory.Exists(directory_path) == false)
            {
                Directory.CreateDirectory(directory_path);
            }
        }

        // ListViewで管理している画像を表示
        private void RefreshImageList()
        {
            DataEditor pMaster = ((DataEditor)Owner);
            // The list is rebuilt from the owner's records in order, keeping row index equal to
            // record index, which RefreshPreview and the delete handler rely on.
            listView_Image.Items.Clear();

            int count = pMaster.GetImageListSize();
            int i = 0;
            for (i=0; i < count; ++i)
            {
                string image_file = pMaster.GetImagePath(i);
                listView_Image.Items.Add(image_file);
            }
        }

        // 画像をプレビュー表示
        private void RefreshPreview()
        {
            // Zero or several selected rows show no new preview, and the not-found label is
            // hidden.
            if (listView_Image.SelectedItems.Count != 1)
            {
                label_NotFound.Visible = false;
                return;
            }

            bool init_flag = true;
            DataEditor pMaster= ((DataEditor)this.Owner);
            int zoom = 100;
            int index = listView_Image.SelectedItems[0].Index;
            // Files live in the asset folder's Image subfolder under the bare name stored in the
            // record.
            string file_path = pMaster.GetAssetDirectory() + "Image" + Path.DirectorySeparatorChar + pMaster.GetImagePath(index);

            int x = pMaster.GetImageX(index);
            int y = pMaster.GetImageY(index);
            int width = pMaster.GetImageWidth(index);
            int height = pMaster.GetImageHeight(index);

            // init_flag is always true, so this branch runs exactly when the file exists.
            if (File.Exists(file_path) == init_flag)
            {
                // The previous canvas is released before a new one is made, since each preview
                // allocates a full bitmap.
                if (m_canvas != null) m_canvas.Dispose();

                // 画像ファイルを読み込む
                Image image_original = Module1.LoadImage(file_path);

                // Index 1 is the 50% entry; any other index, including 0 (100%), keeps zoom at
                // 100.
                if (ddlist_Zoom.SelectedIndex == 1)
                {
                    zoom = 50;

                }

                // At 50% the canvas is 800x600, the same as panel1, and at 100% it is 1600x1200.
                Bitmap canvas = new Bitmap((int)(1600 * zoom / 100.0), (int)(1200 * zoom / 100.0));
                m_canvas = canvas;

                // Graphicsオブジェクトの作成
                var g3 = Graphics.FromImage(canvas);
                g3.InterpolationMode = InterpolationMode.Bilinear;
                // Every coordinate is scaled by the same factor: a record at x=100, y=40, width
                // 300, height 200 is drawn at 50, 20 with size 150x100 at 50% zoom.
                g3.DrawImage(image_original, (int)(x * zoom / 100.0), (int)(y * zoom / 100.0), (int)(width * zoom / 100.0), (int)(height * zoom / 100.0));
                if (image_original != null) image_original.Dispose();
                g3.Dispose();


                var canvas1 = m_canvas;
                pictureBox1.Image = (Image)canvas1;
                // At 50% the canvas fits the 800x600 panel, so scrolling is turned off, while the
                // 1600x1200 canvas at 100% needs scroll bars.
                if (ddlist_Zoom.SelectedIndex == 1)
                {
                    panel1.AutoScroll = false;
                }
                else
                {
                    panel1.AutoScroll = true;
                }

                label_NotFound.Visible = false;

            }

            else
            {
                // A missing file leaves the previous canvas in the picture box and only shows the
                // warning label.
                label_NotFound.Visible = true;

            }
        }

        private void ImageEditor_Shown(object sender, EventArgs e)
        {
            // The list is filled before the combo box so that the preview raised by setting the
            // zoom sees current rows.
            RefreshImageList();
            InitComboBox();
        }

        // 完了
        private void button_Done_Click(object sender, EventArgs e)
        {
            // Closing fires FormClosed, which saves the image list whether or not this button was
            // used.
            DialogResult = DialogResult.OK;
            Close();
        }

        // 画像を追加
        private void button_Register_Click(object sender, EventArgs e)
        {
            DataEditor pMaster = ((DataEditor)this.Owner);
            // Destination folder for copied files; CreateImageFolder makes it before the first
            // save.
            string path_root = pMaster.GetAssetDirectory() + "Image" + Path.DirectorySeparatorChar;
            System.Windows.Forms.OpenFileDialog openFileDlg = new System.Windows.Forms.OpenFileDialog
            {
                Multiselect = true
            };

            // 前回使用フォルダを取得する
            if (Directory.Exists(pMaster.GetIMLastDirectory()) == true)
            {
                // Each call reads the owner's remembered folder again, so the value checked is the
                // one used.
                openFileDlg.InitialDirectory = pMaster.GetIMLastDirectory(); 
            }
            else
            { 
                openFileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);// デスクトップのパスを取得
            }
            openFileDlg.Filter = "画像ファイル(*.bmp;*.jpg;*.jpeg;*.png)|*.bmp;*.jpg;*.jpeg;*.png";

            // Only the directory of FileName, the first selected file, is remembered, even when
            // several files are chosen.
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                // 前回使用フォルダを記録する
                pMaster.SetIMLastDirectory(System.IO.Path.GetDirectoryName(openFileDlg.FileName));

                string file_path;
                string file_name;
                int file_format;
                Bitmap image_original;
                foreach (string file_path_each in openFileDlg.FileNames)
                {
                    // Each file is checked by name, format and duplication in turn; a failed check
                    // shows a warning and skips only that file.
                    file_path = file_path_each;

                    // 日本語を使っていればエラー
                    if (pMaster.IsUnicode(Path.GetFileName(file_path)) == true)
                    {
                        MessageBox.Show(file_path + "\nファイル名に使用できない文字が含まれています。", "ファイル名エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        continue;
                    }

                    // 読み込める画像かどうか、ファイル形式
                    image_original = Module1.LoadBitmap(file_path);

                    // Format codes stored in the record: 1 BMP, 2 JPEG, 3 PNG of any other pixel
                    // format, 4 PNG in 32bpp ARGB, which alone can be trimmed.
                    if (image_original.RawFormat.Equals(ImageFormat.Bmp) == true)
                    {
                        file_format = 1;    // BMP
                    }
                    else if (image_original.RawFormat.Equals(ImageFormat.Jpeg) == true)
                    {
                        file_format = 2;    // JPEG
                    }
                    else if (image_original.RawFormat.Equals(ImageFormat.Png) == true)
                    {
                        file_format = (image_original.PixelFormat == PixelFormat.Format32bppArgb) ? 4 : 3;    // PNG(32bppArgb) : PNG(その他)
                    }
                    else
                    {
                        MessageBox.Show(file_path + "\n対応していない画像ファイル形式です。", "未対応のファイル形式", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        image_original.Dispose();
                        continue;
                    }


                    // ファイル名が重複していればエラー
                    file_name = System.IO.Path.GetFileName(file_path);

                    // Duplicates are checked by bare file name, since every copy lands in the same
                    // folder.
                    if (pMaster.IsExistImage(file_name) == true)
                    {
                        MessageBox.Show(file_name + "\n同名のファイルが既に登録されています。", "ファイル名の重複", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        if (image_original != null) image_original.Dispose();
                        continue;
                    }

                    // 透明でない画素を囲む範囲にトリミングする
                    int x = 0;
                    int y = 0;
                    int width = image_original.Width;
                    int height = image_original.Height;

                    // Trimming happens only when the owner's trim flag is 1 and the PNG has an
                    // alpha channel; otherwise the rectangle stays the full image.
                    if (pMaster.GetIMTrimFlag() == 1 && file_format == 4)
                    {
                        // Direct pointer access needs the project to allow unsafe code; the bits
                        // must be unlocked before Clone or Save touch the bitmap.
                        unsafe
                        {
                            // 4バイト配列でやり取り
                            Rectangle rect = new Rectangle(0, 0, image_original.Width, image_original.Height);
                            BitmapData bitmapData = image_original.LockBits(rect, ImageLockMode.ReadWrite, image_original.PixelFormat);
                            byte* scan0 = (byte*)bitmapData.Scan0.ToPointer();

                            // imin and jmin track the smallest and largest opaque column, imax and
                            // jmax the smallest and largest opaque row; starting imin at Width and
                            // jmin at 0 lets the check below detect an image with no opaque pixel.
                            int imin = image_original.Width;
                            int jmin = 0;
                            int imax = image_original.Height;
                            int jmax = 0;

                            for (int v = 0; v < rect.Height; ++v)
                            {
                                for (int u = 0; u < rect.Width; ++u)
                                {
                                    // Each 32bpp ARGB pixel is four bytes in blue, green, red,
                                    // alpha order, so offset 3 is alpha; Stride is used for the
                                    // row step because rows can be padded.
                                    if (*(scan0 + bitmapData.Stride * v + u * 4 + 3) > 0)
                                    {
                                        imin = (imin < u) ? imin : u;
                                        jmin = (jmin > u) ? jmin : u;

                                        imax = (imax < v) ? imax : v;
                                        jmax = (jmax > v) ? jmax : v;
                                    }
                                }
                            }

                            image_original.UnlockBits(bitmapData);

                            // The trimmed rectangle spans the outermost opaque pixels, inclusive.
                            // If the opaque columns run from 10 to 49 and the rows from 5 to 24,
                            // the result is X=10, Y=5, Width=40, Height=20. With no opaque pixel
                            // there is nothing to trim to, and the whole image is kept.
                            Rectangle new_rect = (imin <= jmin) ? new Rectangle(imin, imax, jmin - imin + 1, jmax - imax + 1) : rect;
                            // The record stores the cropped rectangle's position within the source
                            // file.
                            x = new_rect.X;
                            y = new_rect.Y;
                            width = new_rect.Width;
                            height = new_rect.Height;
                        }
                    }


                    // 画像データを作成
                    pMaster.AddImageData(file_name, file_format, x, y, width, height);

                    // 画像ファイルをコピー
                    Image image_new = null;
                    CreateImageFolder();
                    // BMP and JPEG are reloaded and re-encoded whole, ignoring the rectangle,
                    // which is the full image for them anyway.
                    if (file_format == 1)
                    {
                        Image image_src = Module1.LoadImage(file_path);

                        image_new = new Bitmap(image_src);
                        image_new.Save(path_root + file_name, ImageFormat.Bmp);

                        if (image_src != null) image_src.Dispose();
                    }
                    else if (file_format == 2)
                    {
                        Image image_src = Module1.LoadImage(file_path);

                        image_new = new Bitmap(image_src);
                        image_new.Save(path_root + file_name, ImageFormat.Jpeg);

                        if (image_src != null) image_src.Dispose();

                    }
                    else if (file_format == 3)
                    {
                        // For format 3 the rectangle is the whole image, so Clone makes a full
                        // copy; for format 4 it may be the trimmed area.
                        image_new = image_original.Clone(new Rectangle(x, y, width, height), image_original.PixelFormat);
                        image_new.Save(path_root + file_name, ImageFormat.Png);

                    }
                    else if (file_format == 4)
                    {
                        image_new = image_original.Clone(new Rectangle(x, y, width, height), image_original.PixelFormat);
                        image_new.Save(path_root + file_name, ImageFormat.Png);

                    }

                    if (image_original != null) image_original.Dispose();
                    if (image_new != null) image_new.Dispose();
                }

                // 画面を更新する
                RefreshImageList();
            }
        }

        // 画像を削除
        private void button_Delete_Click(object sender, EventArgs e)
        {
            // Records and rows share indices, so each row's record is deleted using that row's
            // index before the row is removed.
            DataEditor pMaster = ((DataEditor)this.Owner);

            if (listView_Image.SelectedItems.Count > 0)
            {
                string path_root = pMaster.GetAssetDirectory() + "Image" + Path.DirectorySeparatorChar;

                // index_min records the first selected position so the selection can land near
                // where the deleted rows were.
                int index_min = listView_Image.Items.Count;
                foreach (ListViewItem it in listView_Image.SelectedItems)
                {
                    if (index_min > it.Index) index_min = it.Index;

                    // 画像データを削除
                    pMaster.DeleteImageData(it.Index);

                    // 画像リストから削除
                    it.Remove();

                    // 画像ファイルを削除
                    System.IO.File.Delete(path_root + it.Text);
                }

                // アイテム選択をすべて解除
                listView_Image.SelectedItems.Clear();

                // 残っているアイテムを選択する
                if (listView_Image.Items.Count > 0)
                {
                    // When the deleted rows were at the end, the new last row is selected:
                    // deleting rows 3 and 4 of five leaves three rows, and index_min 3 is not less
                    // than 3, so row 2 is chosen.
                    if (listView_Image.Items.Count <= index_min)
                    {
                        listView_Image.Items[listView_Image.Items.Count - 1].Selected = true;
                        listView_Image.Items[listView_Image.Items.Count - 1].Focused = true;
                    }
                    else
                    {
                        listView_Image.Items[index_min].Selected = true;
                        listView_Image.Items[index_min].Focused = true;
                    }
                }

                return;
            }
        }

        // アイテム選択
        private void listView_Image_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete is enabled only while something is selected; the preview is refreshed on
            // every selection change.
            if (listView_Image.SelectedItems.Count > 0) button_Delete.Enabled = true;
            else button_Delete.Enabled = false;

            RefreshPreview();
        }

        // 列ヘッダクリック
        private void listView_Image_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Only the first column sorts; the owner reorders its records and the list is rebuilt
            // to keep row and record indices matched.
            if (e.Column == 0)
            {
                DataEditor pMaster = ((DataEditor)this.Owner);

                // アイテムをソートする
                pMaster.SortImageList();

                // 一覧を更新
                RefreshImageList();
            }
        }

        // レイアウトが変更された
        private void listView_Image_Layout(object sender, LayoutEventArgs e)
        {
            // In the Win32 ShowScrollBar call, bar 0 is the horizontal bar and a show value of 0
            // hides it.
            ShowScrollBar(this.listView_Image.Handle, 0, 0);
        }

        [System.Runtime.InteropServices.DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int ShowScrollBar(IntPtr handle, int wBar, int bShow);

        // フォーム終了
        private void ImageEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing by any route runs this, handing the owner the edited list and then freeing
            // the canvas.
            DataEditor pMaster = ((DataEditor)this.Owner); 

            // DataEditorに変更を知らせる
            pMaster.SaveImageList();

            // 画像を解放
            Release();
        }

        // 倍率 ドロップダウンが変更
        private void ddlist_Zoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-renders the current selection at the new scale.
            RefreshPreview();
        }
        //**************** メンバ変数 ************
        Bitmap m_canvas;
        //**************** メンバ変数 ************
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_NotFound;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.ComboBox ddlist_Zoom;
        private MyListView listView_Image;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button button_Delete;
        private System.Windows.Forms.Button button_Register;
        private System.Windows.Forms.Button button_Done;
        private System.ComponentModel.Container components = null;
    }
}
