/*
 * Lets the user register up to 16 parts of one template for a thumbnail, pick a color for each,
 * and see a half-scale composite preview. All data is read from and written to the owning
 * DataEditor form. Shown loads the template's thumbnail slots into m_parts_info_list, drops slots
 * whose part no longer exists, builds the parts list for the selected region and draws the
 * preview. Checking, unchecking and color clicks change only the in-memory slots and redraw the
 * icons and preview. Only the OK button copies the slots back, so Cancel leaves the owner
 * unchanged. Call SetTemplateIndex before showing the dialog, or template 0 is used for every
 * owner call.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
/// <summary>
/// サムネイル設定ダイアログ
/// </summary>
namespace Form_DataEditor
{
    public partial class ThumbnailEditor : Form
    {
        // パーツの色数
        private const int kMaxPartsColorNum = 16;
        // サムネイルに登録できるパーツ数
        private const int kRegisterPartsMaxNum = 16;
        // 登録パーツ１つあたりの画像数
        private const int kRegisterPartsImageNum = 2;
        // 色アイコンのサイズ
        private const int kColorIconSize = 40;
        // サムネイル画像のサイズ
        private const int kThumbnailImageWidth = 800;
        /// <summary>
        /// 800 by 600 matches panel1, the visible preview area; the preview bitmap is rebuilt at
        /// this size on every refresh.
        /// </summary>
        private const int kThumbnailImageHeight = 600;
        // サムネイル描画の縮小率
        private const double kThumbnailScaleRate = 0.5;
        // 描画優先度なし
        private const int kImageDrawPriorityNone = 0;
        // 色アイコンの種類
        private const int kPartsColicIconTypeSolid = 0;
        /// <summary>
        /// Type 1 draws a sub-color disc with a smaller main-color disc inside it; type 0 above is
        /// a single main-color disc.
        /// </summary>
        private const int kPartsColicIconTypeCenter = 1;
        /// <summary>
        /// Type 2 draws a full main-color disc and covers its right half with the sub color; any
        /// other type value gets no fill, only the frame and any highlight.
        /// </summary>
        private const int kPartsColicIconTypeHalf = 2;

        /// <summary>
        /// One slot per registerable part, and id 0 marks an empty slot. Slots are found by id, or
        /// by region_id plus part_number when a part is replaced. Fields are changed through
        /// foreach variables, which compiles only because sPartsInfo is a reference type, so those
        /// changes reach the array.
        /// </summary>
        private sPartsInfo[] m_parts_info_list;
        /// <summary>
        /// Two draw entries per slot: slot p fills indexes 2p and 2p+1, so slot 3 fills 6 and 7, 32
        /// entries in all. The array is sorted after each refill, so this pairing holds only while
        /// it is being refilled.
        /// </summary>
        private sImageInfo[] m_image_path_list;
        /// <summary>
        /// Holds C1 through C16 in order, so array index i shows color number i, the same
        /// zero-based number the click handlers pass to ColorSelect.
        /// </summary>
        private PictureBox[] m_color_picturebox_list;
        /// <summary>
        /// Icon bitmaps owned by the form and shown by the matching picture boxes; each one is
        /// disposed before it is replaced.
        /// </summary>
        private Bitmap[] m_color_icon;
        /// <summary>
        /// Replaced on every preview refresh, and the old bitmap is disposed first.
        /// </summary>
        private Bitmap m_image_preview;
        /// <summary>
        /// A 2-pixel black outline drawn around every color icon, whether it is filled or empty.
        /// </summary>
        private Pen m_pen_frame;
        /// <summary>
        /// Fills the highlight disc behind the icon of the part's current color.
        /// </summary>
        private Brush m_brush_cursor;
        /// <summary>
        /// Template whose parts and thumbnail slots this dialog edits; every owner call is keyed by
        /// it.
        /// </summary>
        private int m_template_index;
        /// <summary>
        /// Owner-side part index of the selected list item, or -1 before any part is selected;
        /// RefreshColorIcons draws nothing while it is negative.
        /// </summary>
        private int m_selected_parts_index;
        /// <summary>
        /// True while RefreshPartsList rebuilds the list, so the check marks it sets from the slots
        /// are not taken as user edits by listView_Parts_ItemChecked.
        /// </summary>
        private bool m_refresh_parts_list_flag;
        /// <summary>
        /// True while listView_Parts_ItemChecked changes check marks itself, so the nested
        /// ItemChecked events this causes return at once.
        /// </summary>
        private bool m_edit_parts_list_flag;

        // ListViewスクロールバー非表示
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int ShowScrollBar(IntPtr handle, int wBar, int bShow);
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ThumbnailEditor()
        {
            // If any step fails, the half-built form is disposed before the exception is rethrown,
            // which releases the controls and GDI objects already created.
            try
            {
                InitializeComponent();
                // 色リストピクチャーボックス格納
                m_color_picturebox_list = new PictureBox[kMaxPartsColorNum]
                {
                    pictureBox_C1,
                    pictureBox_C2,
                    pictureBox_C3,
                    pictureBox_C4,
                    pictureBox_C5,
                    pictureBox_C6,
                    pictureBox_C7,
                    pictureBox_C8,
                    pictureBox_C9,
                    pictureBox_C10,
                    pictureBox_C11,
                    pictureBox_C12,
                    pictureBox_C13,
                    pictureBox_C14,
                    pictureBox_C15,
                    pictureBox_C16
                };
                // 色アイコン配列の作成
                m_color_icon = new Bitmap[kMaxPartsColorNum];
                // プレビュー画像の作成
                m_image_preview = new Bitmap(400, 300);
                // ペンの作成
                m_pen_frame = new Pen(Color.FromArgb(255, 0, 0, 0), 2);
                // ブラシの作成
                m_brush_cursor = new SolidBrush(SystemColors.Highlight);
                // 登録パーツ配列の初期化
                m_parts_info_list = new sPartsInfo[kRegisterPartsMaxNum];
                // Each slot gets its own object up front, so later code can read and write fields
                // without null checks.
                for (int i = 0; i < kRegisterPartsMaxNum; i++)
                {
                    m_parts_info_list[i] = new sPartsInfo();
                }
                // 描画する画像リストの初期化
                m_image_path_list = new sImageInfo[kRegisterPartsMaxNum * kRegisterPartsImageNum];
                // 16 slots times 2 images gives 32 entries.
                for (int i = 0; i < (kRegisterPartsMaxNum * kRegisterPartsImageNum); i++)
                {
                    m_image_path_list[i] = new sImageInfo();
                }
                m_template_index = 0;
                // -1 means no part is selected yet.
                m_selected_parts_index = -1;
                m_refresh_parts_list_flag = false;
                m_edit_parts_list_flag = false;
            }
            catch
            {
                Dispose();
                throw;
            }
        }
        /// <summary>
        /// テンプレートのインデックス番号
        /// </summary>
        /// <param name="index"></param>
        public void SetTemplateIndex(int index)
        {
            // Only stores the index. Nothing is reloaded, so a call made after the dialog is shown
            // does not refresh the lists or the preview.
            m_template_index = index;
        }
        /// <summary>
        /// 登録されているパーツの削除をチェック
        /// </summary>
        private void CheckPartsInfoList()
        {
            // The owner must be a DataEditor; every handler repeats this cast.
            DataEditor form = (DataEditor)Owner;
            foreach (var info in m_parts_info_list)
            {
                uint parts_id = info.id;
                // Empty slots, with id 0, are skipped.
                if (parts_id != 0)
                {
                    int index = form.GetPartsIndexByID(m_template_index, parts_id);
                    // A negative index means the part is no longer in the template. The whole slot
                    // is cleared to empty, and OK would write it back that way.
                    if (index < 0)
                    {
                        info.id = 0;
                        info.region_id = 0;
                        info.part_number = 0;
                        info.color_number = 0;
                    }
                }
            }
        }
        /// <summary>
        /// パーツリストの更新
        /// </summary>
        private void RefreshPartsList()
        {
            // With no region selected, the list is left unchanged.
            if (listBox_Region.SelectedIndex >= 0)
            {
                DataEditor form = (DataEditor)Owner;
                int list_size = form.GetPartsListSize(m_template_index);
                // List positions are zero-based, but GetRegionID is called with position + 1, so
                // the first entry asks for region 1.
                int region_id = form.GetRegionID(listBox_Region.SelectedIndex + 1);
                // Set before Clear and Add, so every ItemChecked these raise, including the
                // Checked assignments below, is ignored by the check handler.
                m_refresh_parts_list_flag = true;
                listView_Parts.Items.Clear();
                for (int p = 0; p < list_size; p++)
                {
                    // Only parts of the selected region are listed, in the owner's order.
                    if (form.GetPartsRegionID(m_template_index, p) == (uint)region_id)
                    {
                        var item = listView_Parts.Items.Add(form.GetPartsName(m_template_index, p));
                        int part_number = form.GetPartsPartNumber(m_template_index, p);
                        item.SubItems.Add(part_number.ToString());
                        uint parts_id = form.GetPartsID(m_template_index, p);
                        // The ID column stores the id as eight hex digits, so 255 becomes
                        // 000000FF. The column is 0 wide, and the handlers parse this text back
                        // with base 16.
                        item.SubItems.Add(parts_id.ToString("X8"));
                        // The item is checked when any slot holds this id.
                        foreach (var info in m_parts_info_list)
                        {
                            if (info.id == parts_id)
                            {
                                item.Checked = true;
                            }
                        }
                    }
                }
                m_refresh_parts_list_flag = false;
            }
        }
        /// <summary>
        /// 色アイコンの更新
        /// </summary>
        private void RefreshColorIcons()
        {
            // Does nothing until a part has been selected.
            if (m_selected_parts_index >= 0)
            {
                DataEditor form = (DataEditor)Owner;
                int color_num = 0;
                // Needs a selected item; the part id is read back from its hidden hex column.
                uint id = Convert.ToUInt32(listView_Parts.SelectedItems[0].SubItems[2].Text, 16);
                // Takes the color of the slot registered for this id. When the part is not
                // registered, color_num stays 0 and the first icon gets the highlight.
                foreach (var info in m_parts_info_list)
                {
                    if (info.id == id)
                    {
                        color_num = info.color_number;
                    }
                }
                // Builds one icon for each color number from 0 to 15. Each uses the owner's main
                // color, sub color and icon type for the selected part.
                for (int i = 0; i < kMaxPartsColorNum; i++)
                {
                    sColor main = form.GetPartsColorIconColor1(m_template_index, m_selected_parts_index, i);
                    sColor sub = form.GetPartsColorIconColor2(m_template_index, m_selected_parts_index, i);
                    int type = form.GetPartsColorIconType(m_template_index, m_selected_parts_index, i);
                    // The previous icon is disposed here; its picture box gets the new bitmap at
                    // the end of this iteration.
                    if (m_color_icon[i] != null)
                    {
                        m_color_icon[i].Dispose();
                    }
                    m_color_icon[i] = new Bitmap(kColorIconSize, kColorIconSize);
                    Graphics gt = Graphics.FromImage(m_color_icon[i]);
                    Brush brush_main = new SolidBrush(Color.FromArgb(main.R, main.G, main.B));
                    Brush brush_sub = new SolidBrush(Color.FromArgb(sub.R, sub.G, sub.B));
                    gt.InterpolationMode = InterpolationMode.Bilinear;
                    gt.SmoothingMode = SmoothingMode.AntiAlias;
                    // The 38-pixel highlight disc is drawn first, so it shows as a ring about 3
                    // pixels wide around the 32-pixel icon disc drawn over it.
                    if (color_num == i)
                    {
                        gt.FillEllipse(m_brush_cursor, 1, 1, 38, 38);
                    }
                    if (type == kPartsColicIconTypeSolid)
                    {
                        gt.FillEllipse(brush_main, 4, 4, 32, 32);
                    }
                    else if (type == kPartsColicIconTypeCenter)
                    {
                        gt.FillEllipse(brush_sub, 4, 4, 32, 32);
                        // The inner disc is inset 4 more pixels per side, which leaves a 4-pixel
                        // sub-color ring.
                        gt.FillEllipse(brush_main, 8, 8, 24, 24);
                    }
                    else if (type == kPartsColicIconTypeHalf)
                    {
                        gt.FillEllipse(brush_main, 4, 4, 32, 32);
                        // GDI+ angles run clockwise from the right, so starting at -90 (the top)
                        // and sweeping 180 degrees covers the right half.
                        gt.FillPie(brush_sub, 4, 4, 32, 32, -90, 180);

                    }
                    // The frame is drawn last so it lies on top of every fill.
                    gt.DrawEllipse(m_pen_frame, 4, 4, 32, 32);
                    if (brush_main != null)
                    {
                        brush_main.Dispose();
                    }
                    if (brush_sub != null)
                    {
                        brush_sub.Dispose();
                    }
                    if (gt != null)
                    {
                        gt.Dispose();
                    }
                    m_color_picturebox_list[i].Image = m_color_icon[i];
                    // Enabled so a click on the icon reaches ColorSelect.
                    m_color_picturebox_list[i].Enabled = true;
                }
            }
        }
        /// <summary>
        /// 色アイコンのクリア
        /// </summary>
        private void ClearColorIcons()
        {
            // Draws each icon as an empty frame and disables its picture box, so no color can be
            // picked while no registered part is selected.
            for (int i = 0; i < kMaxPartsColorNum; i++)
            {
                if (m_color_icon[i] != null)
                {
                    m_color_icon[i].Dispose();
                }
                m_color_icon[i] = new Bitmap(kColorIconSize, kColorIconSize);
                Graphics gt = Graphics.FromImage(m_color_icon[i]);
                gt.InterpolationMode = InterpolationMode.Bilinear;
                gt.SmoothingMode = SmoothingMode.AntiAlias;
                
                gt.DrawEllipse(m_pen_frame, 4, 4, 32, 32);
                if (gt != null)
                {
                    gt.Dispose();
                }
                m_color_picturebox_list[i].Image = m_color_icon[i];
                m_color_picturebox_list[i].Enabled = false;
            }
        }
        /// <summary>
        /// プレビュー表示の更新
        /// </summary>
        private void RefreshThumbnailPreView()
        {
            DataEditor form = (DataEditor)Owner;
            int arrayindex = 0;
            int index;
            // Refills both draw entries of every slot in slot order before sorting.
            for (int p = 0; p < kRegisterPartsMaxNum; p++)
            {
                index = form.GetPartsIndexByID(m_template_index, m_parts_info_list[p].id);
                // Empty slots, and slots whose part cannot be found, get a blank pair of entries:
                // an empty path, which the draw loop skips, and priority kImageDrawPriorityNone.
                if (index < 0)
                {
                    m_image_path_list[arrayindex + 0].draw_priority = kImageDrawPriorityNone;
                    m_image_path_list[arrayindex + 0].path = "";
                    m_image_path_list[arrayindex + 0].x = 0;
                    m_image_path_list[arrayindex + 0].y = 0;
                    m_image_path_list[arrayindex + 0].width = 0;
                    m_image_path_list[arrayindex + 0].height = 0;

                    m_image_path_list[arrayindex + 1].draw_priority = kImageDrawPriorityNone;
                    m_image_path_list[arrayindex + 1].path = "";
                    m_image_path_list[arrayindex + 1].x = 0;
                    m_image_path_list[arrayindex + 1].y = 0;
                    m_image_path_list[arrayindex + 1].width = 0;
                    m_image_path_list[arrayindex + 1].height = 0;
                    
                }
                else
                {
                    // First image of the part. Its draw priority comes from the part, and its
                    // image id is picked by the slot's color number. The path and placement of
                    // that image then come from the owner's image table.
                    int p1 = form.GetPartsDrawPriority1(m_template_index, index);
                    uint p1id = form.GetPartsImage1ID(m_template_index, index, m_parts_info_list[p].color_number);
                    int p1index = form.GetImageIndex(p1id);
                    string p1path = form.GetImagePath(p1index);
                    int p1x = form.GetImageX(p1index);
                    int p1y = form.GetImageY(p1index);
                    int p1w = form.GetImageWidth(p1index);
                    int p1h = form.GetImageHeight(p1index);
                    m_image_path_list[arrayindex + 0].draw_priority = p1;
                    m_image_path_list[arrayindex + 0].path = p1path;
                    m_image_path_list[arrayindex + 0].x = p1x;
                    m_image_path_list[arrayindex + 0].y = p1y;
                    m_image_path_list[arrayindex + 0].width = p1w;
                    m_image_path_list[arrayindex + 0].height = p1h;

                    // Second image of the same part, looked up the same way with the second
                    // priority and the second image id.
                    int p2 = form.GetPartsDrawPriority2(m_template_index, index);
                    uint p2id = form.GetPartsImage2ID(m_template_index, index, m_parts_info_list[p].color_number);
                    int p2index = form.GetImageIndex(p2id);
                    string p2path = form.GetImagePath(p2index);
                    int p2x = form.GetImageX(p2index);
                    int p2y = form.GetImageY(p2index);
                    int p2w = form.GetImageWidth(p2index);
                    int p2h = form.GetImageHeight(p2index);
                    m_image_path_list[arrayindex + 1].draw_priority = p2;
                    m_image_path_list[arrayindex + 1].path = p2path;
                    m_image_path_list[arrayindex + 1].x = p2x;
                    m_image_path_list[arrayindex + 1].y = p2y;
                    m_image_path_list[arrayindex + 1].width = p2w;
                    m_image_path_list[arrayindex + 1].height = p2h;
                }
                // Advances two entries per slot, so slot p writes entries 2p and 2p+1.
                arrayindex += kRegisterPartsImageNum;
            }
            // 優先順位に従って配列をソートする=重ねる順番
            ComparesImageInfo iComparer = new ComparesImageInfo();
            // Sorts all 32 entries with ComparesImageInfo. The loop below draws in array order, so
            // later entries are painted over earlier ones.
            Array.Sort(m_image_path_list, 0, (kRegisterPartsMaxNum * kRegisterPartsImageNum), iComparer);
            // Image paths are relative to an Image subfolder of the asset directory, joined with
            // the platform's directory separator.
            string dir = form.GetAssetDirectory() + ("Image" + Path.DirectorySeparatorChar);
            if (m_image_preview != null)
            {
                m_image_preview.Dispose();
            }
            // A fresh bitmap on every refresh, so parts removed from the slots vanish; the
            // auto-sizing picture box fits itself to it.
            m_image_preview = new Bitmap(kThumbnailImageWidth, kThumbnailImageHeight);
            pictureBox_ImagePreview.Image = m_image_preview;
            Graphics g = Graphics.FromImage(m_image_preview);
            g.InterpolationMode = InterpolationMode.Bilinear;
            foreach (var image in m_image_path_list)
            {
                // Skips blank entries, and also files that do not exist on disk.
                if (image.path != "")
                {
                    string path = dir + image.path;
                    int x = image.x;
                    int y = image.y;
                    int w = image.width;
                    int h = image.height;
                    if (File.Exists(path) == true)
                    {
                        // Each file is loaded, drawn and disposed per entry, so no image is kept
                        // between refreshes.
                        Image m_image = Module1.LoadImage(path);
                        // Position and size are halved and truncated to int. For example, x 201, y
                        // 100, width 300 and height 500 draws at (100, 50) with size 150 by 250.
                        g.DrawImage(m_image, (int)(x * kThumbnailScaleRate), (int)(y * kThumbnailScaleRate), (int)(w * kThumbnailScaleRate), (int)(h * kThumbnailScaleRate));
                        if (m_image != null)
                        {
                            m_image.Dispose();
                        }
                        Bitmap bm = m_image_preview;
                        pictureBox_ImagePreview.Image = bm;
                    }
                }
            }
            if (g != null)
            {
                g.Dispose();
            }
        }
        /// <summary>
        /// ダイアログが表示されたら実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThumbnailEditor_Shown(object sender, EventArgs e)
        {
            DataEditor form = (DataEditor)Owner;

            // Selecting the first region raises listBox_Region_SelectedIndexChanged, which builds
            // the list before the slots below are loaded. RefreshPartsList runs again afterwards
            // so the check marks match the loaded slots.
            listBox_Region.SelectedIndex = 0;
            // Copies all 16 thumbnail slots of the template from the owner.
            for (int i = 0; i < kRegisterPartsMaxNum; i++)
            {
                m_parts_info_list[i].id = form.GetThumbnailPartsID(m_template_index, i);
                m_parts_info_list[i].region_id = form.GetThumbnailPartsRegionID(m_template_index, i);
                m_parts_info_list[i].part_number = form.GetThumbnailPartsPartNumber(m_template_index, i);
                m_parts_info_list[i].color_number = form.GetThumbnailPartsColorNumber(m_template_index, i);
            }
            // Stale slots are cleared before the list is built, so parts removed from the template
            // are neither checked nor drawn.
            CheckPartsInfoList();
            RefreshPartsList();
            if (listView_Parts.Items.Count > 0)
            {
                // Selecting the first item raises listView_Parts_SelectedIndexChanged, which shows
                // its color icons if it is checked.
                listView_Parts.Items[0].Selected = true;
                listView_Parts.Focus();
            }
            RefreshThumbnailPreView();
        }
        /// <summary>
        /// OKボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // Writes back every slot, empty ones included, so slots cleared in this dialog are
            // cleared in the owner too.
            DataEditor form = (DataEditor)Owner;
            for (int i = 0; i < kRegisterPartsMaxNum; i++)
            {
                form.SetThumbnailPartsID(m_template_index, i, m_parts_info_list[i].id);
                form.SetThumbnailPartsRegionID(m_template_index, i, m_parts_info_list[i].region_id);
                form.SetThumbnailPartsPartNumber(m_template_index, i, m_parts_info_list[i].part_number);
                form.SetThumbnailPartsColorNumber(m_template_index, i, m_parts_info_list[i].color_number);
            }
            // The OK button has no DialogResult of its own, so the result is set here after the
            // copy; the Cancel button closes with Cancel and writes nothing.
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 部位セレクタ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox_Region_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection first lets listView_Parts_SelectedIndexChanged empty the
            // color icons before the list changes.
            listView_Parts.SelectedItems.Clear();
            RefreshPartsList();
            if (listView_Parts.Items.Count > 0)
            {
                // Selects the first part of the new region automatically; an empty region leaves
                // nothing selected.
                listView_Parts.Items[0].Selected = true;
            }
        }
        /// <summary>
        /// パーツ選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_Parts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows no colors when no item, or more than one, is selected.
            if (listView_Parts.SelectedItems.Count != 1)
            {
                ClearColorIcons();
                return;
            }
            if (listView_Parts.SelectedItems[0].Index < 0)
            {
                ClearColorIcons();
                return;
            }
            DataEditor form = (DataEditor)Owner;
            uint parts_id = Convert.ToUInt32(listView_Parts.SelectedItems[0].SubItems[2].Text, 16);
            // Stores the owner-side index, which RefreshColorIcons uses to read the colors.
            m_selected_parts_index = form.GetPartsIndexByID(m_template_index, parts_id);
            // Only checked, that is registered, parts show selectable colors.
            if (listView_Parts.SelectedItems[0].Checked == true)
            {
                RefreshColorIcons();
            }
            else
            {
                ClearColorIcons();
            }
        }
        /// <summary>
        /// パーツチェックされた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_Parts_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Ignores events raised by a list rebuild or by this handler's own check changes.
            if ((m_refresh_parts_list_flag == true) || (m_edit_parts_list_flag == true))
            {
                return;
            }
            // Set before anything below changes a check mark; every exit path clears it again.
            m_edit_parts_list_flag = true;
            DataEditor form = (DataEditor)Owner;
            uint parts_id = Convert.ToUInt32(e.Item.SubItems[2].Text, 16);
            // The selected region together with the part number column names the slot this part
            // competes for.
            int region_id = form.GetRegionID(listBox_Region.SelectedIndex + 1);
            int part_number = Convert.ToInt32(e.Item.SubItems[1].Text);
            if (e.Item.Checked == true)
            {
                // A thumbnail holds at most one part per region and part number, so a slot with
                // the same pair is searched for first.
                for (int i = 0; i < kRegisterPartsMaxNum; i++)
                {
                    sPartsInfo info = m_parts_info_list[i];
                    if ((info.region_id == region_id) && (info.part_number == part_number))
                    {
                        uint old_id = info.id;
                        // A different part already in that slot is replaced. The slot takes the
                        // new id with color 0, and the icons and preview are redrawn.
                        if (old_id != parts_id)
                        {
                            uint pid = old_id;
                            info.id = parts_id;
                            m_parts_info_list[i].color_number = 0;
                            if ((listView_Parts.SelectedItems.Count > 0) && (e.Item.Index == listView_Parts.SelectedItems[0].Index))
                            {
                                RefreshColorIcons();
                            }
                            RefreshThumbnailPreView();

                            // Unchecks the replaced part's list item, found by its hex id. The
                            // nested ItemChecked returns at once because the edit flag is still
                            // set, so the slot just filled is not cleared.
                            foreach (ListViewItem item in listView_Parts.Items)
                            {
                                if (Convert.ToUInt32(item.SubItems[2].Text, 16) == pid)
                                {
                                    item.Checked = false;
                                    m_edit_parts_list_flag = false;
                                    return;
                                }
                            }
                            m_edit_parts_list_flag = false;
                            return;
                        }
                        // The same id is already registered, so nothing changes.
                        m_edit_parts_list_flag = false;
                        return;
                    }
                }
                
                // No slot holds this pair yet, so the first empty slot (id 0) is used.
                for (int i = 0; i < kRegisterPartsMaxNum; i++)
                {
                    if (m_parts_info_list[i].id == 0)
                    {
                        m_parts_info_list[i].id = parts_id;
                        m_parts_info_list[i].region_id = region_id;
                        m_parts_info_list[i].part_number = part_number;
                        m_parts_info_list[i].color_number = 0;
                        if ((listView_Parts.SelectedItems.Count > 0) && (e.Item.Index == listView_Parts.SelectedItems[0].Index))
                        {
                            RefreshColorIcons();
                        }
                        m_edit_parts_list_flag = false;
                        RefreshThumbnailPreView();
                        return;
                    }
                }
                // All 16 slots are taken. The check is undone while the flag still suppresses the
                // handler, and a warning reports the limit.
                e.Item.Checked = false;
                string text = "サムネイルに使用できるパーツは最大" + kRegisterPartsMaxNum.ToString() + "個までです。";
                string cap = "登録パーツ上限";
                MessageBox.Show(text, cap, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_edit_parts_list_flag = false;
            }
            else
            {
                // Unchecking clears only the slot that matches this exact id, region and part
                // number; if none matches, nothing changes.
                for (int i = 0; i < kRegisterPartsMaxNum; i++)
                {
                    sPartsInfo info = m_parts_info_list[i];
                    if ((info.region_id == region_id) && (info.part_number == part_number) && (info.id == parts_id))
                    {
                        m_parts_info_list[i].id = 0;
                        m_parts_info_list[i].region_id = 0;
                        m_parts_info_list[i].part_number = 0;
                        m_parts_info_list[i].color_number = 0;
                        // The icons are emptied only when the unchecked item is also the selected
                        // one.
                        if ((listView_Parts.SelectedItems.Count > 0) && (e.Item.Index == listView_Parts.SelectedItems[0].Index))
                        {
                            ClearColorIcons();
                        }
                        m_edit_parts_list_flag = false;
                        RefreshThumbnailPreView();
                        return;
                    }
                }
                m_edit_parts_list_flag = false;
            }
        }
        /// <summary>
        /// 色選択処理
        /// </summary>
        /// <param name="color_num"></param>
        private void ColorSelect(int color_num)
        {
            // Needs a region and exactly one selected part.
            if (listBox_Region.SelectedIndex < 0)
            {
                return;
            }
            if (listView_Parts.SelectedItems.Count != 1)
            {
                return;
            }
            ListViewItem item = listView_Parts.SelectedItems[0];
            DataEditor form = (DataEditor)Owner;
            uint id = Convert.ToUInt32(item.SubItems[2].Text, 16);
            // Every slot holding the selected id takes the new color number; if the part is not
            // registered, no slot changes.
            for (int i = 0; i < kRegisterPartsMaxNum; i++)
            {
                sPartsInfo info = m_parts_info_list[i];
                if (info.id == id)
                {
                    info.color_number = color_num;
                }
            }
            // Redraws the icons to move the highlight, and the preview to show the images of the
            // new color.
            RefreshColorIcons();
            RefreshThumbnailPreView();
        }
        /// <summary>
        /// 色１が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C1_Click(object sender, EventArgs e)
        {
            // C1 maps to color number 0; each of these handlers passes its picture box number
            // minus one.
            ColorSelect(0);
        }
        /// <summary>
        /// 色２が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C2_Click(object sender, EventArgs e)
        {
            ColorSelect(1);
        }
        /// <summary>
        /// 色３が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C3_Click(object sender, EventArgs e)
        {
            ColorSelect(2);
        }
        /// <summary>
        /// 色４が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C4_Click(object sender, EventArgs e)
        {
            ColorSelect(3);
        }
        /// <summary>
        /// 色５が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C5_Click(object sender, EventArgs e)
        {
            ColorSelect(4);
        }
        /// <summary>
        /// 色６が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C6_Click(object sender, EventArgs e)
        {
            ColorSelect(5);
        }
        /// <summary>
        /// 色７が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C7_Click(object sender, EventArgs e)
        {
            ColorSelect(6);
        }
        /// <summary>
        /// 色８が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C8_Click(object sender, EventArgs e)
        {
            ColorSelect(7);
        }
        /// <summary>
        /// 色９が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C9_Click(object sender, EventArgs e)
        {
            ColorSelect(8);
        }
        /// <summary>
        /// 色１０が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C10_Click(object sender, EventArgs e)
        {
            ColorSelect(9);
        }
        /// <summary>
        /// 色１１が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C11_Click(object sender, EventArgs e)
        {
            ColorSelect(10);
        }
        /// <summary>
        /// 色１２が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C12_Click(object sender, EventArgs e)
        {
            ColorSelect(11);
        }
        /// <summary>
        /// 色１３が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C13_Click(object sender, EventArgs e)
        {
            ColorSelect(12);
        }
        /// <summary>
        /// 色１４が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C14_Click(object sender, EventArgs e)
        {
            ColorSelect(13);
        }
        /// <summary>
        /// 色１５が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C15_Click(object sender, EventArgs e)
        {
            ColorSelect(14);
        }
        /// <summary>
        /// 色１６が押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_C16_Click(object sender, EventArgs e)
        {
            // C16 passes 15, the highest index that m_color_icon and m_color_picturebox_list hold.
            ColorSelect(15);
        }
        /// <summary>
        /// パーツリスト折り返しのスクロールバー非表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_Parts_Layout(object sender, LayoutEventArgs e)
        {
            // Bar 0 is the Win32 SB_HORZ bar, and a bShow of 0 hides it. This runs on every layout
            // pass so the horizontal bar stays hidden after each re-layout.
            ShowScrollBar(listView_Parts.Handle, 0, 0);
        }
    }
}
