/*
 * Maps region identifiers to display names, two-letter codes and default draw priorities, and
 * searches the image and template lists by id. It also resets project data and rebuilds the form's
 * views from m_template_list and m_image_list: the template list view, the parts grid, the image
 * list, the color-icon pictures and labels, and the parts preview. The parts grid shows the
 * template selected in listView_Template, filtered by the region selected in listBox_Region. The
 * editors then read that grid row and map it back into the template's parts_list.
 * m_template_add_flag and m_edit_image_list_flag / m_check_image_list_flag are set true around
 * programmatic changes to the list views, and listView_Template_ItemChecked tests
 * m_template_add_flag. ResetData restores the defaults and then calls ClearData, which empties
 * every list and resets the UI.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Form_DataEditor
{
    public partial class DataEditor : Form
    {
        //表示名取得
        public string GetRegionName(uint region_id)
        {
			// Checks the id against each known region value in turn and returns the label of the
			// first match. The same ids appear in GetRegionNameS and, as int, in
			// GetDefaultDrawPriority, so a new region must be added to all three tables.
			if(region_id == 635413537){ return "身体"; }
			if(region_id == 1601080375){ return "胸部"; }
			if(region_id == 441459355){ return "下腹部"; }
			if(region_id == 47476721){ return "体毛"; }
			if(region_id == 953458959){ return "目"; }
			if(region_id == 3883447097){ return "眉毛"; }
			if(region_id == 2596622060){ return "前髪"; }
			if(region_id == 1782044325){ return "後ろ髪"; }
			if(region_id == 1215557914){ return "髪その他"; }
			if(region_id == 3564757382){ return "口"; }
			if(region_id == 2852649275){ return "頬"; }
			if(region_id == 1983365125){ return "服（上）"; }
			if(region_id == 3264301026){ return "服（下）"; }
			if(region_id == 2401561008){ return "下着（上）"; }
			if(region_id == 4204201530){ return "下着（下）"; }
			if(region_id == 2960580996){ return "装飾（頭）"; }
			if(region_id == 3710428931){ return "装飾（体）"; }
			if(region_id == 4091996073){ return "装飾（手）"; }
			if(region_id == 2819079288){ return "装飾（足）"; }
			if(region_id == 815264198){ return "装飾（その他）"; }
			if(region_id == 219262794){ return "液体・気体"; }
			if(region_id == 2137580338){ return "追加パーツ"; }
			if(region_id == 2653679971){ return "背景"; }
			if(region_id == 254255437){ return "前景"; }
			if(region_id == 1523891304){ return "イラスト"; }
			if(region_id == 1164819872){ return "効果線"; }
			if(region_id == 3389603102){ return "描き文字"; }
			// 0x00000000
			if(region_id == 0){ return "（未選択）"; }

            // Any nonzero id missing from the table lands here, so every unknown id gets the same
            // label and two unknown ids cannot be told apart by name.
            return "（未定義）";
        }

        //表示名取得
        public string GetRegionNameS(uint region_id)
        {
			// Parallel table to GetRegionName that returns a two-letter code for each of the same
			// ids. Zero maps to "NS" and any other unknown id to "ND", which mirrors the
			// unselected and undefined labels above.
			if(region_id == 635413537){ return "BD"; }
			if(region_id == 1601080375){ return "NP"; }
			if(region_id == 441459355){ return "GE"; }
			if(region_id == 47476721){ return "PU"; }
			if(region_id == 953458959){ return "EY"; }
			if(region_id == 3883447097){ return "BR"; }
			if(region_id == 2596622060){ return "HF"; }
			if(region_id == 1782044325){ return "HB"; }
			if(region_id == 1215557914){ return "HE"; }
			if(region_id == 3564757382){ return "MO"; }
			if(region_id == 2852649275){ return "CK"; }
			if(region_id == 1983365125){ return "WT"; }
			if(region_id == 3264301026){ return "WB"; }
			if(region_id == 2401561008){ return "UT"; }
			if(region_id == 4204201530){ return "UB"; }
			if(region_id == 2960580996){ return "XD"; }
			if(region_id == 3710428931){ return "XB"; }
			if(region_id == 4091996073){ return "XH"; }
			if(region_id == 2819079288){ return "XF"; }
			if(region_id == 815264198){ return "XE"; }
			if(region_id == 219262794){ return "LQ"; }
			if(region_id == 2137580338){ return "AD"; }
			if(region_id == 2653679971){ return "BG"; }
			if(region_id == 254255437){ return "FG"; }
			if(region_id == 1523891304){ return "IL"; }
			if(region_id == 1164819872){ return "EF"; }
			if(region_id == 3389603102){ return "LT"; }
			// 0x00000000
			if(region_id == 0){ return "NS"; }

            // Fallback code for nonzero ids that are not in the table.
            return "ND";

        }

        //デフォルトの描画優先度
        public int GetDefaultDrawPriority(int region_id)
        {
			// The parameter is int, not uint, so ids above int.MaxValue are written as their
			// negative reinterpretations. For example, -411520199 + 4294967296 = 3883447097, which
			// is an id used in GetRegionName. A caller that holds the uint id must cast it to int
			// (unchecked) for those entries to match.
			if(region_id == 635413537){ return 10000; }
			if(region_id == 1601080375){ return 12000; }
			if(region_id == 441459355){ return 11000; }
			if(region_id == 47476721){ return 13000; }
			if(region_id == 953458959){ return 19000; }
			if(region_id == -411520199){ return 26000; }
			if(region_id == -1698345236){ return 25000; }
			if(region_id == 1782044325){ return 5000; }
			if(region_id == 1215557914){ return 24000; }
			if(region_id == -730209914){ return 18000; }
			if(region_id == -1442318021){ return 17000; }
			if(region_id == 1983365125){ return 22000; }
			if(region_id == -1030666270){ return 21000; }
			if(region_id == -1893406288){ return 16000; }
			if(region_id == -90765766){ return 15000; }
			if(region_id == -1334386300){ return 27000; }
			// The ids here and on the next two lines, plus 219262794, all share priority 14000.
			// This method does not order them against each other.
			if(region_id == -584538365){ return 14000; }
			if(region_id == -202971223){ return 14000; }
			if(region_id == -1475888008){ return 14000; }
			if(region_id == 815264198){ return 23000; }
			if(region_id == 219262794){ return 14000; }
			if(region_id == 2137580338){ return 30000; }
			if(region_id == -1641287325){ return 1000; }
			// Listed priorities range from 1000 to 100000, with four entries at 70000 or more.
			if(region_id == 254255437){ return 100000; }
			if(region_id == 1523891304){ return 80000; }
			if(region_id == 1164819872){ return 70000; }
			if(region_id == -905364194){ return 90000; }

            // Zero and every unknown id get 0, which is below the smallest listed priority (1000).
            return 0;
        }

        //Numberからイメージリストのインデックス取得
        public int GetImageIndex(uint image_id)
        {
            // Linear search of m_image_list by id that returns the position of the first match.
            // The outer check keeps the loop from indexing an empty list. Each call costs O(n),
            // and RefreshColorIconLabels makes 16 calls per refresh.
            int count = 0;
            if (count < m_image_list.Count)
            {
                while (true)
                {
                    if (m_image_list[count].id == image_id)
                    {
                        return count;
                    }
                    count++;
                    if (count >= m_image_list.Count)
                    {
                        break;
                    }
                }
            }
            // -1 means no entry has this id. RefreshPartsEditor and RefreshColorIconLabels treat
            // any negative result as "no image assigned".
            return -1;
        }

        //パーツ検索
        public sParts FindParts(int template_num, uint parts_id)
        {
            // Returns null when template_num is negative or at or past m_template_list.Count, or
            // when no part in that template has parts_id. Only the given template is searched, so
            // the same parts id in another template is not found.
            if (template_num >= 0)
            {
                if (template_num < m_template_list.Count)
                {
                    var enumerator = m_template_list[template_num].parts_list.GetEnumerator();
                    if (enumerator.MoveNext())
                    {
                        while (true)
                        {
                            var current = enumerator.Current;
                            if (current.id == parts_id)
                            {
                                // Because null is a valid return, sParts is a reference type. The
                                // caller therefore gets the same object that is held in
                                // parts_list, and changes made through it alter the template data.
                                sParts part;
                                part = current;
                                return part;
                            }
                            if (!(enumerator.MoveNext()))
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return null;
        }

        //コンボボックスを初期化
        private void InitComboBox()
        {

        }

        // データ初期化
        private void ResetData()
        {
            // Project and asset metadata go back to defaults here, before ClearData empties
            // templates, images and the UI.
            m_project_name = "新規素材集";
            m_asset_priority = 0;
            m_asset_dir = "";
            m_asset_id = "00000000";
            m_asset_name = "新規素材集";
            m_asset_label = "新規素材集";
            m_asset_version = "1.0.0";
            m_asset_creator_name = "";
            m_asset_editor_name = "";
            m_asset_description = "";
            m_asset_tos = "";
            m_asset_key_code = "";
            if (m_asset_protect_flag != null)
            {
                m_asset_protect_flag = null;
            }
            // A fresh 64-element array replaces any existing one. The loop leaves every flag
            // false.
            m_asset_protect_flag = new bool[64];
            // 編集禁止
            for (int i = 0; i < 64; i++)
            {
                m_asset_protect_flag[i] = false;
            }
            // 各データ初期化
            ClearData();
        }

        // 各データ初期化
        private void ClearData()
        {
            // パーツデータ初期化
            foreach (sTemplate s in m_template_list)
            {
                // Each template's parts list is emptied before the template list itself. Any other
                // code still holding a template object will therefore see no parts.
                s.parts_list.Clear();
            }
            // テンプレートデータ初期化
            m_template_list.Clear();
            // イメージデータ初期化
            m_image_list.Clear();
            m_last_parts_name = "";
            // Canvas初期化
            if (m_canvas_parts != null)
            {
                // The preview bitmap is disposed here, and the next step removes it from
                // pictureBox_PartsPreview.
                m_canvas_parts.Dispose();
            }
            // UI初期化
            pictureBox_PartsPreview.Image = null;
            listView_Template.Items.Clear();
            dataGridView_Parts.Rows.Clear();
            // m_image_list is already empty at this point, so this call simply empties
            // listView_Image under its update flags.
            RefreshImageList();
            // Assumes m_color_label_list has at least 16 entries, the same count used by
            // ColorIconEnabled and the color-icon refresh methods.
            for (int i = 0; i < 16; i++)
            {
                // ラベル
                m_color_label_list[i].ForeColor = SystemColors.ControlText;
                m_color_label_list[i].BackColor = SystemColors.Control;
            }
            // listBox_Region must hold at least one item, because setting SelectedIndex to 0 on an
            // empty ListBox throws ArgumentOutOfRangeException.
            listBox_Region.SelectedIndex = 0;
            PartsEditEnabled(false);
            ColorIconEnabled(false);
        }

        // AssetDiectoryの初期化
        private void CreateFolders()
        {
            // m_asset_dir is concatenated without a separator, so it must end with one. "assets/"
            // gives "assets/Image", while "assets" would give "assetsImage".
            string img_dir = m_asset_dir + "Image";
            if (!Directory.Exists(img_dir))
            {
                Directory.CreateDirectory(img_dir);
            }
            string parts_dir = m_asset_dir + "Parts";
            if (!Directory.Exists(parts_dir))
            {
                Directory.CreateDirectory(parts_dir);
            }
            string template_dir = m_asset_dir + "Template";
            if (!Directory.Exists(template_dir))
            {
                Directory.CreateDirectory(template_dir);
            }
        }

        // シーンリスト更新
        private void RefreshTemplateList()
        {
            listView_Template.Items.Clear();
            // Setting lvi.Checked raises listView_Template_ItemChecked. The flag makes that
            // handler skip the write-back while items are rebuilt. Items are added in list order,
            // so item index equals template index.
            m_template_add_flag = true;
            foreach (sTemplate temp in m_template_list)
            {
                ListViewItem lvi = listView_Template.Items.Add(temp.template_name);
                lvi.Checked = temp.enabled;
            }
            m_template_add_flag = false;
        }

        // パーツリスト更新
        private void RefreshPartsList(int selected_row)
        {
            // Rows are filled only when a template is selected, that template has parts, and a
            // region is selected. In any other case the grid stays empty and parts editing is
            // turned off.
            dataGridView_Parts.Rows.Clear();
            if (listView_Template.SelectedItems.Count <= 0)
            {
                PartsEditEnabled(false);
            }
            else
            {
                if (m_template_list[listView_Template.SelectedItems[0].Index].parts_list.Count <= 0)
                {
                    PartsEditEnabled(false);
                }
                else
                {
                    if (listBox_Region.SelectedItems.Count <= 0)
                    {
                        PartsEditEnabled(false);
                    }
                    else
                    {
                        // The list box index is shifted by one before the lookup. The result is
                        // cast to uint so it can be compared with parts.region_id.
                        uint region_id = (uint)GetRegionID(listBox_Region.SelectedIndex + 1);
                        foreach (sParts parts in m_template_list[listView_Template.SelectedItems[0].Index].parts_list)
                        {
                            // Parts from other regions are skipped, so a grid row index is
                            // generally not the part's index in parts_list. The editors below
                            // translate row_index through GetPartsIndexFromPartsList for this
                            // reason.
                            if (parts.region_id == region_id)
                            {
                                DataGridViewRow dgv_r = new DataGridViewRow();
                                dgv_r.CreateCells(dataGridView_Parts);
                                // Column 0 shows the id as eight uppercase hex digits; for
                                // example, 255 becomes "000000FF".
                                dgv_r.Cells[0].Value = parts.id.ToString("X8");
                                dgv_r.Cells[1].Value = parts.enabled;
                                dgv_r.Cells[2].Value = parts.parts_name;
                                dgv_r.Cells[3].Value = parts.part_number.ToString();
                                // Only scope 1 shows as checked, so every other value, such as 2,
                                // displays as unchecked. The same applies to move_type in column
                                // 5.
                                if (parts.scope == 1)
                                {
                                    dgv_r.Cells[4].Value = true;
                                }
                                else
                                {
                                    dgv_r.Cells[4].Value = false;
                                }
                                if (parts.move_type == 1)
                                {
                                    dgv_r.Cells[5].Value = true;
                                }
                                else
                                {
                                    dgv_r.Cells[5].Value = false;
                                }
                                dgv_r.Cells[6].Value = parts.layer_num.ToString();
                                dgv_r.Cells[7].Value = parts.draw_priority1.ToString();
                                dgv_r.Cells[8].Value = parts.draw_priority2.ToString();
                                dataGridView_Parts.Rows.Add(dgv_r);
                            }
                        }
                    }
                }
            }
            // The current cell goes to column 2 of the requested row. An out-of-range value is
            // ignored; for example, 0 on an empty grid sets nothing.
            if (selected_row >= 0)
            {
                if (selected_row < dataGridView_Parts.Rows.Count)
                {
                    dataGridView_Parts.CurrentCell = dataGridView_Parts.Rows[selected_row].Cells[2];
                }
            }
        }

        // パーツ編集UI更新
        private void RefreshPartsEditor(int row_index)
        {
            // Both spin boxes are reset before any check, so the disabled paths also leave color 0
            // and layer 1 showing. NumericUpDown throws if these values are outside the controls'
            // ranges.
            int color_num = 0;
            int layer_num = 1;
            num_PartsColorNum.Value = (decimal)color_num;
            num_PartsLayerNum.Value = (decimal)layer_num;
            if (row_index >= 0)
            {
                if (listView_Template.SelectedItems.Count <= 0)
                {
                    PartsEditEnabled(false);
                }
                else
                {
                    if (m_template_list[listView_Template.SelectedItems[0].Index].parts_list.Count <= 0)
                    {
                        PartsEditEnabled(false);
                    }
                    else
                    {
                        int tmp_num = listView_Template.SelectedItems[0].Index;
                        int a_parts_num = GetPartsIndexFromPartsList(row_index);
                        // Guards against both -1 from the lookup and an index that is no longer
                        // valid for the selected template's parts_list.
                        if(a_parts_num >=0 && a_parts_num < m_template_list[listView_Template.SelectedItems[0].Index].parts_list.Count)
                        {
                            PartsEditEnabled(true);
                            listView_Image.SelectedItems.Clear();
                            // Column 6 holds the layer count as text. When it is "1", the layer
                            // spin box is locked at the value 1 set above.
                            if (dataGridView_Parts.Rows[row_index].Cells[6].Value.ToString() == "1")
                            {
                                num_PartsLayerNum.Enabled = false;
                            }
                            else
                            {
                                num_PartsLayerNum.Enabled = true;
                            }
                            listView_Image.SelectedItems.Clear();
                            // Only the color-0 slot of layer 1 decides which image item is
                            // checked. Image-list indexes match listView_Image item indexes
                            // because RefreshImageList adds one item per entry, in order.
                            uint[] array = m_template_list[tmp_num].parts_list[a_parts_num].image1_id;
                            int image_id = GetImageIndex(array[0]);
                            if (image_id >= 0)
                            {
                                if (listView_Image.Items.Count > 0)
                                {
                                    // This path checks the item while m_edit_image_list_flag is
                                    // still false, unlike the uncheck-all path below.
                                    listView_Image.Items[image_id].Checked = true;
                                    listView_Image.Items[image_id].Focused = true;
                                }
                            }
                            else
                            {
                                // The flag stays true while every item is unchecked, so code
                                // testing it can treat these changes as programmatic. The
                                // enumerator loop with a disposing finally block behaves like a
                                // foreach.
                                m_edit_image_list_flag = true;
                                var enumerator = listView_Image.Items.GetEnumerator();
                                try
                                {
                                    while (enumerator.MoveNext())
                                    {
                                        ListViewItem listViewItem = (ListViewItem)enumerator.Current;
                                        listViewItem.Checked = false;
                                    }
                                }
                                finally
                                {
                                    IDisposable disposable = enumerator as IDisposable;
                                    if (disposable != null)
                                    {
                                        disposable.Dispose();
                                    }
                                }
                                m_edit_image_list_flag = false;
                            }
                        }                       
                    }
                }
            }
            else
            {
                PartsEditEnabled(false);
            }
        }
        
        // 選択中のパーツのColorIconのラベル更新
        private void RefreshColorIconLabels(int row_index)
        {
            // A layer spin value of 1 reads image1_id and a value of 2 reads image2_id. This
            // method runs only when exactly one template and one grid row are selected and a
            // current row exists.
            int layer_opa = 1;
            int layer_mul = 2;
            if (listView_Template.SelectedItems.Count == 1)
            {
                if (dataGridView_Parts.SelectedRows.Count == 1)
                {
                    if (dataGridView_Parts.CurrentRow != null)
                    {
                        int tmp_num = listView_Template.SelectedItems[0].Index;
                        int image_id = 0;
                        int a_parts_num = GetPartsIndexFromPartsList(row_index);
                        if(a_parts_num >=0)
                        {
                            // Each of the 16 color slots has its label highlighted when the slot's
                            // image id is found in m_image_list, and shown in normal control
                            // colors otherwise.
                            for (int i = 0; i < 16; i++)
                            {
                                Color fore_color;
                                Color back_color;
                                if (num_PartsLayerNum.Value == (decimal)layer_opa)
                                {
                                    uint[] array = m_template_list[tmp_num].parts_list[a_parts_num].image1_id;
                                    image_id = GetImageIndex(array[i]);
                                }
                                else
                                {
                                    if (num_PartsLayerNum.Value == (decimal)layer_mul)
                                    {
                                        uint[] array = m_template_list[tmp_num].parts_list[a_parts_num].image2_id;
                                        image_id = GetImageIndex(array[i]);
                                    }
                                }
                                // For example, a slot id that is not in m_image_list returns -1
                                // from GetImageIndex, and its label gets the unhighlighted colors.
                                if (image_id < 0)
                                {
                                    fore_color = SystemColors.ControlText;
                                    m_color_label_list[i].ForeColor = fore_color;
                                    back_color = SystemColors.Control;
                                    m_color_label_list[i].BackColor = back_color;
                                }
                                else
                                {
                                    fore_color = SystemColors.HighlightText;
                                    m_color_label_list[i].ForeColor = fore_color;
                                    back_color = SystemColors.Highlight;
                                    m_color_label_list[i].BackColor = back_color;
                                }
                            }
                            
                        }
                    }
                }
            }
        }
        // ColorIcon更新
        private void RefreshColorIcons(int row_index)
        {
            // Each of the 16 slot icons is redrawn into a new 40x40 ARGB bitmap from the part's
            // color_icon_color1/2 and color_icon_type arrays. Guards match RefreshColorIconLabels.
            if (listView_Template.SelectedItems.Count == 1)
            {
                if (dataGridView_Parts.SelectedRows.Count == 1)
                {
                    if (dataGridView_Parts.CurrentRow != null)
                    {
                        int color_num;
                        Graphics g;
                        Brush brush1;
                        Brush brush2;
                        int tmp_num = listView_Template.SelectedItems[0].Index;
                        int a_parts_num = GetPartsIndexFromPartsList(row_index);
                        if(a_parts_num >=0)
                        {
                            for (color_num = 0; color_num < 16; color_num++)
                            {
                                if (m_bmp_icon_list[color_num] != null)
                                {
                                    // The previous icon bitmap is disposed before it is replaced.
                                    // The PictureBox receives the new one only at the end of this
                                    // iteration.
                                    m_bmp_icon_list[color_num].Dispose();
                                }
                                m_bmp_icon_list[color_num] = new Bitmap(40, 40, PixelFormat.Format32bppArgb);
                                
                                sColor color1 = m_template_list[tmp_num].parts_list[a_parts_num].color_icon_color1[color_num];
                                sColor color2 = m_template_list[tmp_num].parts_list[a_parts_num].color_icon_color2[color_num];
                                int icon_type = m_template_list[tmp_num].parts_list[a_parts_num].color_icon_type[color_num];
                                
                                g = Graphics.FromImage(m_bmp_icon_list[color_num]);
                                // Color.FromArgb(r, g, b) creates an opaque color and throws
                                // ArgumentException if any component falls outside 0 to 255.
                                brush1 = new SolidBrush(Color.FromArgb((int)color1.R, (int)color1.G, (int)color1.B));
                                brush2 = new SolidBrush(Color.FromArgb((int)color2.R, (int)color2.G, (int)color2.B));                                
                                
                                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
                                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                                // The slot selected in num_PartsColorNum gets a 38-pixel cursor
                                // disc drawn first, so it shows as a rim around the 32-pixel icon.
                                if (Convert.ToInt32(num_PartsColorNum.Value) == color_num)
                                {
                                    g.FillEllipse(m_brush_cursor, 1, 1, 38, 38);
                                }

                                if (icon_type == 0)
                                {
                                    g.FillEllipse(brush1, 4, 4, 32, 32);
                                }
                                else if (icon_type == 1)
                                {
                                    g.FillEllipse(brush2, 4, 4, 32, 32);
                                    g.FillEllipse(brush1, 8, 8, 24, 24);
                                }
                                else if (icon_type == 2)
                                {
                                    g.FillEllipse(brush1, 4, 4, 32, 32);
                                    g.FillPie(brush2, 4, 4, 32, 32, -90, 180);
                                }

                                g.DrawEllipse(m_pen_frame, 4, 4, 32, 32);
                                if (brush1 != null)
                                {
                                    brush1.Dispose();
                                }
                                if (brush2 != null)
                                {
                                    brush2.Dispose();
                                }
                                if (g != null)
                                {
                                    g.Dispose();
                                }
                                // The bitmap stays owned by m_bmp_icon_list and is disposed at the
                                // start of the next refresh, not by the PictureBox.
                                m_color_picturebox_list[color_num].Image = m_bmp_icon_list[color_num];
                            }
                        }
                    }
                }
            }
        }

        // イメージリスト更新
        private void RefreshImageList()
        {
            // Both image-list flags are held true while the items are rebuilt. Each item's text is
            // the image path, and its index equals the index in m_image_list.
            m_edit_image_list_flag = true;
            m_check_image_list_flag = true;
            listView_Image.Items.Clear();
            foreach (sImage item1 in m_image_list)
            {
                listView_Image.Items.Add(item1.path);
            }
            m_edit_image_list_flag = false;
            m_check_image_list_flag = false;
        }

        // PartsPreview更新
        // mode: 0 画像選択リストの選択が変更された場合, 1: チェックが変更された場合
        private void RefreshPartsPreview(int mode)
        {
            // In mode 0, the method returns without any change unless exactly one item is
            // selected. In mode 1, the loop keeps overwriting the index, so the last checked item
            // wins; with items 2 and 5 checked, item 5 is previewed.
            bool check = true;
            int list_selected_num = -1;

            if (mode == 0)
            {
                if (listView_Image.SelectedItems.Count == 1)
                {
                    list_selected_num = listView_Image.SelectedItems[0].Index;
                }
                else
                {
                    return;
                }
            }
            else
            {
                var enumerator = listView_Image.Items.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ListViewItem listViewItem = (ListViewItem)enumerator.Current;
                        if (listViewItem.Checked == check)
                        {
                            list_selected_num = listViewItem.Index;
                        }
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }

            // If no item applies, the canvas is disposed and the preview is cleared.
            if (list_selected_num < 0)
            {
                if (m_canvas_parts != null)
                {
                    m_canvas_parts.Dispose();
                }
                pictureBox_PartsPreview.Image = null;
            }
            else
            {
                // The path is the asset directory, then the Image folder, then the image's stored
                // path, relative to that folder.
                string image_path = GetAssetDirectory() + "Image" + Path.DirectorySeparatorChar + GetImagePath(list_selected_num);
                int position_x;
                int position_y;
                int height;
                int width;

                position_x = GetImageX(list_selected_num);
                position_y = GetImageY(list_selected_num);
                width = GetImageWidth(list_selected_num);
                height = GetImageHeight(list_selected_num);

                // When the file is missing, nothing is redrawn and the previous preview stays on
                // screen.
                if (File.Exists(image_path) == check)
                {
                    //参照していたBitmapを破棄する
                    if (m_canvas_parts != null){
                        m_canvas_parts.Dispose();
                    }

                    Image image = Module1.OpenImage(image_path);
                    
                    Graphics g;

                    // The image is drawn at quarter scale onto a 400x300 canvas, with values
                    // truncated. For example, x 801, y 400 and size 1600x1200 draw at (200, 100)
                    // with size 400x300.
                    m_canvas_parts = new Bitmap(400, 300);
                    g = Graphics.FromImage(m_canvas_parts);                    
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
                    g.DrawImage(image, (int)((double)position_x * 1.0/4.0), (int)((double)position_y * 1.0 / 4.0), (int)((double)width * 1.0 / 4.0), (int)((double)height * 1.0 / 4.0));
                   
                    // The loaded image is released once it has been drawn. The canvas is kept in
                    // m_canvas_parts until the next preview or ClearData disposes it.
                    if (image != null)
                    {
                        image.Dispose();
                    }
                    if (g != null)
                    {
                        g.Dispose();
                    }

                    pictureBox_PartsPreview.Image = m_canvas_parts;
                }
            }
        }

        // 編集開始・終了
        private void EditorEnabled(bool enabled)
        {
            // Selections are cleared before the toggle, so no template or part stays selected when
            // editing is switched on or off. Parts controls are not changed here.
            listView_Template.SelectedItems.Clear();
            dataGridView_Parts.ClearSelection();
            listView_Image.SelectedItems.Clear();
            menu_Save.Enabled = enabled;
            menu_Export.Enabled = enabled;
            menu_AssetSetting.Enabled = enabled;
            menu_ImageManager.Enabled = enabled;
            toolStrip_Save.Enabled = enabled;
            toolStrip_Export.Enabled = enabled;
            toolStrip_AssetSetting.Enabled = enabled;
            toolStrip_ImageManager.Enabled = enabled;
            listView_Template.Enabled = enabled;
            button_AddTemplate.Enabled = enabled;
        }

        // パーツ編集開始・終了
        private void PartsEditEnabled(bool enabled)
        {
            // Enabling shows the color icons and the color button but leaves num_PartsLayerNum
            // alone, because RefreshPartsEditor decides that separately.
            m_image_list_enabled = enabled;
            ColorIconEnabled(enabled);
            button_Color_Setting.Enabled = enabled;
            if (!enabled)
            {
                // Disabling also clears the preview and unchecks every image under
                // m_edit_image_list_flag.
                num_PartsLayerNum.Enabled = false;
                pictureBox_PartsPreview.Image = null;
                m_edit_image_list_flag = true;
                var enumerator = listView_Image.Items.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ListViewItem listViewItem = (ListViewItem)enumerator.Current;
                        listViewItem.Checked = false;
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                m_edit_image_list_flag = false;
            }
        }

        // ColorIconの表示・非表示
        private void ColorIconEnabled(bool enabled)
        {
            // Enabled and Visible are tied together, so disabled icons and labels are also hidden.
            for (int i = 0; i < 16; i++)
            {
                m_color_picturebox_list[i].Enabled = enabled;
                m_color_picturebox_list[i].Visible = enabled;
                m_color_label_list[i].Enabled = enabled;
                m_color_label_list[i].Visible = enabled;
            }
        }

        private void DataEditor_Shown(object sender, EventArgs e)
        {
            InitComboBox();
            // Selects the first region once the form is shown, so the parts grid has a region
            // filter from the start.
            listBox_Region.SelectedIndex = 0;
        }
        private unsafe void DataEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Settings are saved before Release runs.
            Module1.SaveSetting(pINISetting);
            Release();
        }
        private void listView_Template_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no template selected, the region list, the parts grid and the template delete
            // and thumbnail buttons are disabled together.
            if (listView_Template.SelectedItems.Count <= 0)
            {
                PartsEditEnabled(false);
                listBox_Region.Enabled = false;
                dataGridView_Parts.Enabled = false;
                button_DeleteTemplate.Enabled = false;
                button_Thumbnail.Enabled = false;
            }
            else
            {
                button_DeleteTemplate.Enabled = true;
                button_Thumbnail.Enabled = true;
                context_Template.Items[0].Enabled = true;
                context_Template.Items[1].Enabled = true;
                context_Template.Items[2].Enabled = true;
                context_Template.Items[3].Enabled = true;
                listBox_Region.Enabled = true;
                dataGridView_Parts.Enabled = true;
                // Delete and part-number actions are enabled only if grid rows are already
                // selected before the rebuild below.
                if(dataGridView_Parts.SelectedRows.Count > 0)
                {
                    button_DeleteParts.Enabled = true;
                    menu_PartNumber.Enabled = true;

                }
                button_AddParts.Enabled = true;
                // Rebuilding with 0 makes the first row current when the filtered grid has any
                // rows, so the icons can be drawn for it.
                RefreshPartsList(0);
                if (dataGridView_Parts.CurrentRow != null)
                {
                    RefreshColorIcons(dataGridView_Parts.CurrentRow.Index);
                    RefreshColorIconLabels(dataGridView_Parts.CurrentRow.Index);
                }
                // The template may be selected yet have no parts in the chosen region. In that
                // case parts editing is switched off.
                if (dataGridView_Parts.Rows.Count <= 0)
                {
                    PartsEditEnabled(false);
                }
            }
        }

        private void listView_Template_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            bool on = true;
            // Changes are written back only outside RefreshTemplateList, and only for indexes that
            // still exist in m_template_list.
            if (m_template_add_flag != on)
            {
                int n = e.Item.Index;
                if (n < m_template_list.Count)
                {
                    m_template_list[n].enabled = e.Item.Checked;
                }
            }
        }

        private void listView_Template_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Assumes a selected item during label editing. A null e.Label means the edit was
            // cancelled, and the existing text is passed to SetTemplateName unchanged.
            int selected_index = listView_Template.SelectedItems[0].Index;
            if (selected_index < m_template_list.Count)
            {
                string print_text = listView_Template.SelectedItems[0].Text;
                if (e.Label != null)
                {
                    if (e.Label == "")
                    {
                        MessageBox.Show("シーン名を入力してください。", "シーン名の未入力", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.CancelEdit = true;
                        return;
                    }
                    else
                    {
                        // Names are limited to 16 UTF-16 characters; for example, a 17-character
                        // name is rejected and the edit is cancelled.
                        if (e.Label.Length > 16)
                        {
                            MessageBox.Show("シーン名は" + (16) + "文字以内で入力してください。", "シーン名の字数制限", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            e.CancelEdit = true;
                            return;
                        }
                        else
                        {
                            // e.Item is the edited item's index, so that item is skipped and
                            // keeping its own name is not reported as a duplicate.
                            var enumerator = listView_Template.Items.GetEnumerator();
                            try
                            {
                                while (enumerator.MoveNext())
                                {
                                    ListViewItem listViewItem = (ListViewItem)enumerator.Current;
                                    if (listViewItem.Index != e.Item && listViewItem.Text == e.Label)
                                    {
                                        MessageBox.Show("同名のシーンが既に存在しています。", "シーン名の重複", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        e.CancelEdit = true;
                                        return;
                                    }
                                }
                            }
                            finally
                            {
                                IDisposable disposable = enumerator as IDisposable;
                                if (disposable != null)
                                {
                                    disposable.Dispose();
                                }
                            }
                            // Every invalid file-name character and '%' is replaced with a space,
                            // and the result is compared with the input. Any difference rejects
                            // the name; for example, "a/b" becomes "a b" and is refused, while
                            // plain spaces pass.
                            char[] invalid_chars = Path.GetInvalidFileNameChars();
                            string edit_text = e.Label;
                            int n = 0;
                            if (0 < invalid_chars.Length)
                            {
                                do
                                {
                                    char c = invalid_chars[n];
                                    edit_text = edit_text.Replace(c, ' ');
                                    n = n + 1;
                                }
                                while (n < invalid_chars.Length);
                            }
                            edit_text = edit_text.Replace('%', ' ');
                            if (edit_text != e.Label)
                            {
                                MessageBox.Show("名前に使用できない文字が含まれています。", "禁止文字の使用", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                e.CancelEdit = true;
                                return;
                            }
                            else
                            {
                                print_text = e.Label;
                            }
                        }
                    }
                }
                // Reached for unchanged edits and for accepted names; each rejected edit returns
                // early and never reaches this call.
                SetTemplateName(selected_index, print_text);
            }
        }

        private void listView_Template_KeyUp(object sender, KeyEventArgs e)
        {
            bool on = true;
            ListView sender_list = (ListView)sender;
            // F2 starts a rename only when the list allows label editing and an item has focus.
            if (e.KeyCode == Keys.F2)
            {
                if (sender_list.FocusedItem != null)
                {
                    if (sender_list.LabelEdit == on)
                    {
                        sender_list.FocusedItem.BeginEdit();
                        sender_list.ImeMode = ImeMode.NoControl; // Application側にImeがあると発動できないから
                    }
                }
            }
        }
    }
}
