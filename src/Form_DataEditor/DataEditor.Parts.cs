/*
 * Handles the scene-template and parts editing controls of the DataEditor form. Scenes live in
 * listView_Template, parallel to m_template_list by index; the selected scene's parts for the
 * chosen region appear as rows in dataGridView_Parts, whose column 0 holds each part's ID as hex
 * text that is mapped back to a parts_list index. Grid edits are checked in CellValidating, then
 * copied into the selected template's parts in CellValueChanged. The m_new_row_flag field makes
 * RowEnter do nothing while a row is being added programmatically, so AddParts refreshes the
 * editor itself. The color-slot clicks set num_PartsColorNum, and a Shift-click fills that slot
 * from the slot before it.
 */
namespace Form_DataEditor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class DataEditor : Form
    {
        /// <summary>
        /// Adds a new scene with the first unused name "シーン" plus a number. When
        /// m_sc_add_default_flag is 1, it also fills the scene with a fixed default set of parts.
        /// It then selects the scene and starts editing its label.
        /// </summary>
        private void button_AddTemplate_Click(object sender, EventArgs e)
        {
            // index is assigned only inside the default-parts branch; search_num is the numeric
            // suffix being tried.
            int index, search_num = 1;
            string default_name;
            // Rescans every item for each candidate name and stops at the first number no item
            // uses. For example, with "シーン1" and "シーン3" present, the loop tries 1, finds it taken,
            // then settles on "シーン2".
            while (true)
            {
                default_name = "シーン" + search_num;
                bool valid_flag = true;
                IEnumerator enumerator = this.listView_Template.Items.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (((ListViewItem) enumerator.Current).Text == default_name)
                    {
                        search_num++;
                        valid_flag = false;
                        break;
                    }
                }
                if (valid_flag)
                {
                    break;
                }
            }
            // The list item is added before AddTemplateData, so both collections grow together and
            // keep their indexes aligned.
            ListViewItem item = this.listView_Template.Items.Add(default_name);
            this.AddTemplateData(default_name);
            item.Checked = true;
            // Builds 27 default parts. Each literal part index from 0 to 26 must equal the
            // position of its AddPartsData call, so inserting or reordering a call means
            // renumbering every later index.
            if (this.m_sc_add_default_flag == 1)
            {
                // Treats the last entry of m_template_list as the template that AddTemplateData
                // just added.
                index = this.m_template_list.Count - 1;
                // Parts that also get thumbnail settings keep the ID that AddPartsData returns;
                // the thumbnail calls use the same slot number as the part's index.
                UInt32 part_id = AddPartsData(index, "身体1");
                SetPartsEnabled(index, 0, true);
                SetPartsRegionID(index, 0, 635413537u);
                SetPartsDrawPriority1(index, 0, 10000);

                SetThumbnailPartsID(index, 0, part_id);
                SetThumbnailPartsRegionID(index, 0, 635413537);
                SetThumbnailPartsPartNumber(index, 0, 0);
                SetThumbnailPartsColorNumber(index, 0, 0);

                AddPartsData(index, "胸部1");
                SetPartsEnabled(index, 1, false);
                SetPartsRegionID(index, 1, 1601080375u);
                SetPartsDrawPriority1(index, 1, 12000);

                AddPartsData(index, "下腹部1");
                SetPartsEnabled(index, 2, false);
                SetPartsRegionID(index, 2, 441459355u);
                SetPartsDrawPriority1(index, 2, 11000);

                AddPartsData(index, "体毛1");
                SetPartsEnabled(index, 3, false);
                SetPartsRegionID(index, 3, 47476721u);
                SetPartsDrawPriority1(index, 3, 13000);

                UInt32 eye_id = AddPartsData(index, "目1");
                SetPartsEnabled(index, 4, true);
                SetPartsRegionID(index, 4, 953458959u);
                SetPartsDrawPriority1(index, 4, 19000);

                SetThumbnailPartsID(index, 4, eye_id);
                SetThumbnailPartsRegionID(index, 4, 953458959);
                SetThumbnailPartsPartNumber(index, 4, 0);
                SetThumbnailPartsColorNumber(index, 4, 0);

                UInt32 eyebrow_id = AddPartsData(index, "眉毛1");
                SetPartsEnabled(index, 5, true);
                SetPartsRegionID(index, 5, 3883447097u);
                SetPartsDrawPriority1(index, 5, 26000);

                SetThumbnailPartsID(index, 5, eyebrow_id);
                // The negative literal has the same 32-bit pattern as 3883447097u, the region ID
                // passed just above. The thumbnail calls for parts 6, 7, 8 and 12 follow the same
                // pattern.
                SetThumbnailPartsRegionID(index, 5, -411520199);
                SetThumbnailPartsPartNumber(index, 5, 0);
                SetThumbnailPartsColorNumber(index, 5, 0);

                UInt32 mouth_id = AddPartsData(index, "口1");
                SetPartsEnabled(index, 6, true);
                SetPartsRegionID(index, 6, 3564757382u);
                SetPartsDrawPriority1(index, 6, 18000);

                SetThumbnailPartsID(index, 6, mouth_id);
                SetThumbnailPartsRegionID(index, 6, -730209914);
                SetThumbnailPartsPartNumber(index, 6, 0);
                SetThumbnailPartsColorNumber(index, 6, 0);

                UInt32 cheek_id = AddPartsData(index, "頬1");
                SetPartsEnabled(index, 7, true);
                SetPartsRegionID(index, 7, 2852649275u);
                SetPartsDrawPriority1(index, 7, 17000);

                SetThumbnailPartsID(index, 7, cheek_id);
                SetThumbnailPartsRegionID(index, 7, -1442318021);
                SetThumbnailPartsPartNumber(index, 7, 0);
                SetThumbnailPartsColorNumber(index, 7, 0);

                UInt32 front_hair_id = AddPartsData(index, "前髪1");
                SetPartsEnabled(index, 8, true);
                SetPartsRegionID(index, 8, 2596622060u);
                SetPartsDrawPriority1(index, 8, 25000);

                SetThumbnailPartsID(index, 8, front_hair_id);
                SetThumbnailPartsRegionID(index, 8, -1698345236);
                SetThumbnailPartsPartNumber(index, 8, 0);
                SetThumbnailPartsColorNumber(index, 8, 0);

                UInt32 back_hair_id = AddPartsData(index, "後ろ髪1");
                SetPartsEnabled(index, 9, true);
                SetPartsRegionID(index, 9, 1782044325u);
                SetPartsDrawPriority1(index, 9, 5000);

                SetThumbnailPartsID(index, 9, back_hair_id);
                SetThumbnailPartsRegionID(index, 9, 1782044325);
                SetThumbnailPartsPartNumber(index, 9, 0);
                SetThumbnailPartsColorNumber(index, 9, 0);

                // Part 10 is enabled by default but gets no thumbnail entry.
                AddPartsData(index, "髪その他1");
                SetPartsEnabled(index, 10, true);
                SetPartsRegionID(index, 10, 1215557914u);
                SetPartsDrawPriority1(index, 10, 24000);

                UInt32 clothes_top_id = AddPartsData(index, "服（上）1");
                SetPartsEnabled(index, 11, true);
                SetPartsRegionID(index, 11, 1983365125u);
                SetPartsDrawPriority1(index, 11, 22000);

                SetThumbnailPartsID(index, 11, clothes_top_id);
                SetThumbnailPartsRegionID(index, 11, 1983365125);
                SetThumbnailPartsPartNumber(index, 11, 0);
                SetThumbnailPartsColorNumber(index, 11, 0);

                UInt32 clothes_bottom_id = AddPartsData(index, "服（下）1");
                SetPartsEnabled(index, 12, true);
                SetPartsRegionID(index, 12, 3264301026u);
                SetPartsDrawPriority1(index, 12, 21000);

                SetThumbnailPartsID(index, 12, clothes_bottom_id);
                SetThumbnailPartsRegionID(index, 12, -1030666270);
                SetThumbnailPartsPartNumber(index, 12, 0);
                SetThumbnailPartsColorNumber(index, 12, 0);

                AddPartsData(index, "下着（上）1");
                SetPartsEnabled(index, 13, false);
                SetPartsRegionID(index, 13, 2401561008u);
                // The hex draw priorities here and below are 0x3e80 = 16000, 0x3a98 = 15000,
                // 0x6978 = 27000, 0x59d8 = 23000, 0x7530 = 30000, 0x3e8 = 1000, 0x186a0 = 100000
                // and 0x15f90 = 90000. The hex indexes 0x13 to 0x1a are parts 19 to 26.
                SetPartsDrawPriority1(index, 13, 0x3e80);

                AddPartsData(index, "下着（下）1");
                SetPartsEnabled(index, 14, false);
                SetPartsRegionID(index, 14, 4204201530u);
                SetPartsDrawPriority1(index, 14, 0x3a98);

                AddPartsData(index, "装飾（頭）1");
                SetPartsEnabled(index, 15, false);
                SetPartsRegionID(index, 15, 2960580996u);
                SetPartsDrawPriority1(index, 15, 0x6978);

                AddPartsData(index, "装飾（体）1");
                SetPartsEnabled(index, 16, false);
                SetPartsRegionID(index, 16, 3710428931u);
                SetPartsDrawPriority1(index, 16, 14000);

                AddPartsData(index, "装飾（手）1");
                SetPartsEnabled(index, 17, false);
                SetPartsRegionID(index, 17, 4091996073u);
                SetPartsDrawPriority1(index, 17, 14000);

                AddPartsData(index, "装飾（足）1");
                SetPartsEnabled(index, 18, false);
                SetPartsRegionID(index, 18, 2819079288u);
                SetPartsDrawPriority1(index, 18, 14000);

                AddPartsData(index, "装飾（その他）1");
                SetPartsEnabled(index, 0x13, false);
                SetPartsRegionID(index, 0x13, 815264198u);
                SetPartsDrawPriority1(index, 0x13, 0x59d8);

                AddPartsData(index, "液体・気体1");
                SetPartsEnabled(index, 20, false);
                SetPartsRegionID(index, 20, 219262794u);
                SetPartsDrawPriority1(index, 20, 14000);

                AddPartsData(index, "追加パーツ1");
                SetPartsEnabled(index, 0x15, false);
                SetPartsRegionID(index, 0x15, 2137580338u);
                SetPartsDrawPriority1(index, 0x15, 0x7530);

                // Within the defaults, the background part has the lowest draw priority (1000) and
                // the foreground part has the highest (100000).
                AddPartsData(index, "背景1");
                SetPartsEnabled(index, 0x16, false);
                SetPartsRegionID(index, 0x16, 2653679971u);
                SetPartsDrawPriority1(index, 0x16, 0x3e8);

                AddPartsData(index, "前景1");
                SetPartsEnabled(index, 0x17, false);
                SetPartsRegionID(index, 0x17, 254255437u);
                SetPartsDrawPriority1(index, 0x17, 0x186a0);

                AddPartsData(index, "イラスト1");
                SetPartsEnabled(index, 0x18, false);
                SetPartsRegionID(index, 0x18, 1523891304u);
                SetPartsDrawPriority1(index, 0x18, 80000);

                AddPartsData(index, "効果線1");
                SetPartsEnabled(index, 0x19, false);
                SetPartsRegionID(index, 0x19, 1164819872u);
                SetPartsDrawPriority1(index, 0x19, 70000);

                AddPartsData(index, "描き文字1");
                SetPartsEnabled(index, 0x1a, false);
                SetPartsRegionID(index, 0x1a, 3389603102u);
                SetPartsDrawPriority1(index, 0x1a, 0x15f90);
            }
            // The list gets focus and its old selection is cleared so that only the new item is
            // selected. BeginEdit requires LabelEdit to be enabled on the list view.
            this.listView_Template.Focus();
            if (this.listView_Template.SelectedItems.Count > 0)
            {
                this.listView_Template.SelectedItems[0].Selected = false;
            }
            item.Selected = true;
            item.BeginEdit();
        }

        /// <summary>
        /// Deletes the selected scene, but only when exactly one is selected. It asks for
        /// confirmation only if the scene already holds parts.
        /// </summary>
        private void button_DeleteTemplate_Click(object sender, EventArgs e)
        {
            if (this.listView_Template.SelectedItems.Count == 1)
            {
                // The index is saved before removal, so the neighbouring item can be selected
                // afterwards.
                int index = this.listView_Template.SelectedItems[0].Index;
                if ((this.m_template_list[this.listView_Template.SelectedItems[0].Index].parts_list.Count <= 0) || (MessageBox.Show("削除を行うとシーンに含まれるパーツデータも全て消去されます。\nシーンの削除を実行しますか？", "シーンの削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes))
                {
                    // The parts list is cleared, then the template is removed. Next the list item
                    // is removed, which keeps m_template_list and the list view aligned by index.
                    this.m_template_list[this.listView_Template.SelectedItems[0].Index].parts_list.Clear();
                    this.m_template_list.RemoveAt(this.listView_Template.SelectedItems[0].Index);
                    this.listView_Template.SelectedItems[0].Remove();
                    this.listView_Template.Focus();
                    // Selects the item above the deleted one. If the first scene was deleted, it
                    // selects the new first scene and clears the parts grid. If no scenes remain,
                    // neither branch runs.
                    if (index > 0)
                    {
                        this.listView_Template.Items[index - 1].Selected = true;
                    }
                    else if (this.listView_Template.Items.Count > 0)
                    {
                        this.listView_Template.Items[0].Selected = true;
                        this.dataGridView_Parts.Rows.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the context-menu thumbnail handler, so the button and the menu share one
        /// code path.
        /// </summary>
        private void button_Thumbnail_Click(object sender, EventArgs e)
        {
            this.ctxTemplate_Thumbnail_Click(sender, e);
        }

        /// <summary>
        /// Rebuilds the parts grid when another region is chosen. This needs a selected scene, and
        /// it shows the colour icons of row 0 or disables the part editor when the region has no
        /// parts.
        /// </summary>
        private void listBox_Region_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.listView_Template.SelectedItems.Count > 0) && (this.listBox_Region.SelectedIndex >= 0))
            {
                this.dataGridView_Parts.ClearSelection();
                this.RefreshPartsList(0);
                if (this.dataGridView_Parts.Rows.Count > 0)
                {
                    this.RefreshColorIcons(0);
                    this.RefreshColorIconLabels(0);
                }
                else
                {
                    this.PartsEditEnabled(false);
                }
            }
        }

        /// <summary>
        /// Maps a grid row to an index in the selected template's parts_list. It returns -1 unless
        /// exactly one scene and a region are selected.
        /// </summary>
        private int GetPartsIndexFromPartsList(int row_index)
        {
            int index_from_id;
            if (this.listView_Template.SelectedItems.Count != 1)
            {
                return -1;
            }
            if (this.listBox_Region.SelectedIndex >= 0)
            {
                // Column 0 stores the part ID as hex text written with "X8". For example,
                // "0000001F" parses to 31, which GetPartsIndexByID then finds.
                UInt32 parts_id = Convert.ToUInt32(this.dataGridView_Parts.Rows[row_index].Cells[0].Value.ToString(), 0x10);
                index_from_id = this.GetPartsIndexByID(this.listView_Template.SelectedItems[0].Index, parts_id);
            }
            else
            {
                index_from_id = -1;
            }
            return index_from_id;
        }

        private void dataGridView_Parts_Enter(object sender, EventArgs e)
        {
            this.m_parts_list_focused = true;
        }

        /// <summary>
        /// Updates the delete button, part-number menu and editor for the entered row. It does
        /// nothing while m_new_row_flag is true, that is, during button_AddParts_Click.
        /// </summary>
        private void dataGridView_Parts_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            bool valid_flag = true;

            if (this.m_new_row_flag != valid_flag)
            {
                if (this.m_parts_list_focused == valid_flag)
                {
                    this.m_parts_list_focused = false;
                }
                // With several rows selected, deleting stays possible but single-part editing is
                // turned off.
                if (this.dataGridView_Parts.SelectedRows.Count > 1)
                {
                    this.button_DeleteParts.Enabled = valid_flag;
                    this.menu_PartNumber.Enabled = valid_flag;
                    this.PartsEditEnabled(false);
                }
                else
                {
                    // m_row_enter_flag is true only while the editor and previews are refreshed
                    // for the entered row.
                    this.m_row_enter_flag = valid_flag;
                    if (e.RowIndex >= 0)
                    {
                        this.button_DeleteParts.Enabled = valid_flag;
                        this.menu_PartNumber.Enabled = valid_flag;
                        this.RefreshPartsEditor(e.RowIndex);
                        this.RefreshPartsPreview(1);
                        this.RefreshColorIcons(e.RowIndex);
                        this.RefreshColorIconLabels(e.RowIndex);
                    }
                    else
                    {
                        this.button_DeleteParts.Enabled = false;
                        this.menu_PartNumber.Enabled = false;
                        this.PartsEditEnabled(false);
                    }
                    this.m_row_enter_flag = false;
                }
            }
        }

        /// <summary>
        /// Copies an edited cell into the matching field of the selected template's part, found by
        /// the hex ID in column 0. The mapping is: 1 enabled, 2 name, 3 part number, 4 scope, 5
        /// move type, 6 layer count, 7 draw priority 1, 8 draw priority 2.
        /// </summary>
        private void dataGridView_Parts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Holds the value 1 that the layer-number control is forced to when a part has a
            // single layer.
            int part_template_id = 1;
            if (((e.ColumnIndex >= 0) && (e.RowIndex >= 0)) && (this.listView_Template.SelectedItems.Count == 1))
            {
                int index;
                string parts_value = "";
                // A null cell is treated as an empty string.
                if (this.dataGridView_Parts[e.ColumnIndex, e.RowIndex].Value != null)
                {
                    parts_value = dataGridView_Parts[e.ColumnIndex, e.RowIndex].Value.ToString();
                }
                index = this.listView_Template.SelectedItems[0].Index;
                UInt32 part_id = Convert.ToUInt32(this.dataGridView_Parts[0, e.RowIndex].Value.ToString(), 0x10);
                int index_from_id = this.GetPartsIndexByID(index, part_id);
                if (this.dataGridView_Parts.Columns[e.ColumnIndex].Index == 1)
                {
                    // Check-box columns arrive as "True"/"False" text, so only the exact text
                    // "True" counts as set.
                    this.m_template_list[index].parts_list[index_from_id].enabled = parts_value == "True";
                }
                else if (this.dataGridView_Parts.Columns[e.ColumnIndex].Index == 2)
                {
                    this.m_template_list[index].parts_list[index_from_id].parts_name = parts_value;
                }
                else if (this.dataGridView_Parts.Columns[e.ColumnIndex].Index == 3)
                {
                    int parts_num;
                    // Convert.ToInt32 is used without a guard; CellValidating rejects non-integer
                    // text for the part number and both draw-priority columns before a value gets
                    // here.
                    parts_num = System.Convert.ToInt32(parts_value);
                    this.m_template_list[index].parts_list[index_from_id].part_number = parts_num;
                }
                else if (this.dataGridView_Parts.Columns[e.ColumnIndex].Index == 4)
                {
                    int scope_type = 0;
                    scope_type = (parts_value == "True") ? 1 : 0;
                    this.m_template_list[index].parts_list[index_from_id].scope = scope_type;
                }
                else if (this.dataGridView_Parts.Columns[e.ColumnIndex].Index == 5)
                {
                    int move_type = 0;
                    move_type = (parts_value == "True") ? 1 : 0;
                    this.m_template_list[index].parts_list[index_from_id].move_type = move_type;
                }
                else if (this.dataGridView_Parts.Columns[e.ColumnIndex].Index == 6)
                {
                    int layer_num;
                    layer_num = System.Convert.ToInt32(parts_value);
                    this.m_template_list[index].parts_list[index_from_id].layer_num = layer_num;
                    // A one-layer part pins num_PartsLayerNum to 1 and locks it. Any other count
                    // unlocks it.
                    if (layer_num == 1)
                    {
                        decimal no_layer_num = (decimal)part_template_id;
                        this.num_PartsLayerNum.Value = no_layer_num;
                        this.num_PartsLayerNum.Enabled = false;
                    }
                    else
                    {
                        this.num_PartsLayerNum.Enabled = true;
                    }
                }
                else if (this.dataGridView_Parts.Columns[e.ColumnIndex].Index == 7)
                {
                    int dp1;
                    dp1 = System.Convert.ToInt32(parts_value);
                    this.m_template_list[index].parts_list[index_from_id].draw_priority1 = dp1;
                }
                else if (this.dataGridView_Parts.Columns[e.ColumnIndex].Index == 8)
                {
                    int dp2;
                    dp2 = System.Convert.ToInt32(parts_value);
                    this.m_template_list[index].parts_list[index_from_id].draw_priority2 = dp2;
                }
            }
        }

        /// <summary>
        /// Rejects bad edits before they are committed. It skips the new-row placeholder and any
        /// cell whose text did not change. Each rejection shows a message, calls CancelEdit to drop
        /// the typed text, and sets e.Cancel so the cell is not left.
        /// </summary>
        private void dataGridView_Parts_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            bool valid_flag = true;
            DataGridView dataGridView_Check = (DataGridView)sender;
            if ((e.RowIndex != dataGridView_Check.NewRowIndex) && (e.FormattedValue.ToString() != dataGridView_Check[e.ColumnIndex, e.RowIndex].FormattedValue.ToString()))
            {
                if (dataGridView_Check.Columns[e.ColumnIndex].Name == "Column_PartsName")
                {
                    if (e.FormattedValue.ToString() == "")
                    {
                        MessageBox.Show("パーツ名を入力してください。", "パーツ名の未入力", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dataGridView_Check.CancelEdit();
                        e.Cancel = true;
                    }
                    else
                    {
                        // A name passes only if the regex does not match and IsUnicode returns
                        // false. The case-insensitive regex matches control characters and
                        // <>:"/\|?*%, device names such as CON or COM1 (alone or followed by a
                        // dot), and a trailing dot or space. For example, "con.png" and "face."
                        // are rejected, while "icon" passes because the device-name part is
                        // anchored to the start.
                        if (!new Regex(@"[\x00-\x1f<>:""/\\|?*%]" + "|^(CON|PRN|AUX|NUL|COM[0-9]|LPT[0-9]|CLOCK\\$)(\\.|$)" + "|[\\. ]$", RegexOptions.IgnoreCase).IsMatch(e.FormattedValue.ToString()) && this.IsUnicode(e.FormattedValue.ToString()) != valid_flag)
                        {
                            // The duplicate scan covers every row, including the edited one. This
                            // cannot match the row's own old name, because unchanged text was
                            // already skipped above.
                            foreach (DataGridViewRow row in this.dataGridView_Parts.Rows)
                            {
                                if (row.Cells[2].Value.ToString() == e.FormattedValue.ToString())
                                {
                                    MessageBox.Show("そのパーツ名は既に使用されています。", "パーツ名の重複", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView_Check.CancelEdit();
                                    e.Cancel = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("ファイル名に使用できない文字がパーツ名に使われています。", "不正なパーツ名", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            dataGridView_Check.CancelEdit();
                            e.Cancel = true;
                        }
                    }
                }
                else
                {
                    if (dataGridView_Check.Columns[e.ColumnIndex].Name == "Column_PartNumber")
                    {
                        int num;
                        // TryParse also fails on values outside Int32 range, so "3000000000" is
                        // rejected the same way as "12a".
                        if (!Int32.TryParse(e.FormattedValue.ToString(), out num))
                        {
                            MessageBox.Show("数値を入力してください。", "不正な値", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            dataGridView_Check.CancelEdit();
                            e.Cancel = true;
                        }
                    }
                    else if ((dataGridView_Check.Columns[e.ColumnIndex].Name == "Column_DP1") || (dataGridView_Check.Columns[e.ColumnIndex].Name == "Column_DP2"))
                    {
                        int num;
                        if (!Int32.TryParse(e.FormattedValue.ToString(), out num))
                        {
                            MessageBox.Show("数値を入力してください。", "不正な値", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            dataGridView_Check.CancelEdit();
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens a combo-box column's drop-down on the first click. Without this, one click would
        /// only enter the cell and a second would open the list.
        /// </summary>
        private void dataGridView_Parts_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex >= 0) && ((e.ColumnIndex >= 0) && this.dataGridView_Parts.Columns[e.ColumnIndex].GetType().Equals(typeof(DataGridViewComboBoxColumn))))
            {
                // BeginEdit creates the editing control that the cast on the next line relies on.
                this.dataGridView_Parts.BeginEdit(false);
                ((DataGridViewComboBoxEditingControl)this.dataGridView_Parts.EditingControl).DroppedDown = true;
            }
        }

        /// <summary>
        /// Columns 1, 4 and 5 are the check-box columns. EndEdit commits the toggle at once, so
        /// CellValueChanged runs on the click instead of when the cell is left.
        /// </summary>
        private void dataGridView_Parts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (((e.ColumnIndex == 1) || (e.ColumnIndex == 4)) || (e.ColumnIndex == 5))
            {
                this.dataGridView_Parts.EndEdit();
            }
        }

        /// <summary>
        /// Adds a part to the selected scene under the chosen region. It names the part from the
        /// region name plus the first unused number in grid column 2, and creates the grid row and
        /// the part data with matching values.
        /// </summary>
        private void button_AddParts_Click(object sender, EventArgs e)
        {
            bool valid_flag = true;
            if ((this.listView_Template.SelectedItems.Count == 1) && (this.listBox_Region.SelectedIndex >= 0))
            {
                // The region ID is looked up at SelectedIndex + 1, one past the list box position.
                // The same offset is used for tag_id below.
                string name = this.GetRegionName((UInt32)this.GetRegionID(this.listBox_Region.SelectedIndex + 1));
                int search_num = 1;
                string parts_name;
                while (true)
                {
                    parts_name = name + search_num;
                    bool used_flag = true;
                    IEnumerator enumerator = ((IEnumerable) this.dataGridView_Parts.Rows).GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        if (((DataGridViewRow) enumerator.Current).Cells[2].Value.ToString() == parts_name)
                        {
                            search_num++;
                            used_flag = false;
                            break;
                        }
                    }
                    if (used_flag == valid_flag)
                    {
                        break;
                    }
                }
                UInt32 parts_id = this.GeneratePartsID();
                int tag_id = GetRegionID(this.listBox_Region.SelectedIndex + 1);
                int dp1 = GetDefaultDrawPriority(tag_id);
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(this.dataGridView_Parts);
                // The ID is written as eight uppercase hex digits, the form
                // GetPartsIndexFromPartsList parses back. The defaults are: enabled, part number
                // 0, scope and move off, one layer, the region's default draw priority 1, and draw
                // priority 2 of 0.
                row.Cells[0].Value = parts_id.ToString("X8");
                row.Cells[1].Value = valid_flag;
                row.Cells[2].Value = parts_name;
                row.Cells[3].Value = "0";
                row.Cells[4].Value = false;
                row.Cells[5].Value = false;
                row.Cells[6].Value = "1";
                row.Cells[7].Value = dp1.ToString();
                row.Cells[8].Value = "0";
                // m_new_row_flag stays true across Rows.Add and the CurrentCell change, so
                // RowEnter does nothing during them. The editor is refreshed explicitly after
                // AddPartsData has created the data.
                this.m_new_row_flag = valid_flag;
                this.dataGridView_Parts.Rows.Add(row);
                int index = this.dataGridView_Parts.Rows.Count - 1;
                this.dataGridView_Parts.Focus();
                this.dataGridView_Parts.ClearSelection();
                // Puts the cursor on the name cell of the new last row.
                this.dataGridView_Parts.CurrentCell = this.dataGridView_Parts.Rows[index].Cells[2];
                this.AddPartsData(this.listView_Template.SelectedItems[0].Index, parts_id, parts_name, tag_id, dp1, valid_flag);
                this.PartsEditEnabled(valid_flag);
                this.RefreshPartsEditor(index);
                this.RefreshColorIcons(index);
                this.m_new_row_flag = false;
            }
        }

        /// <summary>
        /// Deletes every selected part from both the template data and the grid, then selects a
        /// nearby row.
        /// </summary>
        private void button_DeleteParts_Click(object sender, EventArgs e)
        {
            if (this.dataGridView_Parts.SelectedRows.Count > 0)
            {
                // del_index starts above every row index and ends as the smallest selected index.
                int del_index = this.dataGridView_Parts.Rows.Count;
                IEnumerator enumerator = this.dataGridView_Parts.SelectedRows.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    DataGridViewRow current = (DataGridViewRow) enumerator.Current;
                    // The parts index is read from the row before it is removed, because the
                    // lookup reads the row's ID cell.
                    int parts_index = this.GetPartsIndexFromPartsList(current.Index);
                    if (del_index > current.Index)
                    {
                        del_index = current.Index;
                    }
                    this.DeletePartsData(this.listView_Template.SelectedItems[0].Index, parts_index);
                    this.dataGridView_Parts.Rows.Remove(current);
                }
                this.dataGridView_Parts.Focus();
                this.dataGridView_Parts.ClearSelection();
                if (this.dataGridView_Parts.Rows.Count > 0)
                {
                    // Selects the row that moved into the first deleted position, or the last row
                    // if that position is past the end. For example, deleting rows 3 and 4 of 5
                    // gives del_index 3 with 3 rows left, so row 2 is selected.
                    if (this.dataGridView_Parts.Rows.Count <= del_index)
                    {
                        this.dataGridView_Parts.Rows[this.dataGridView_Parts.Rows.Count - 1].Selected = true;
                    }
                    else
                    {
                        this.dataGridView_Parts.Rows[del_index].Selected = true;
                    }
                }
                else
                {
                    this.button_DeleteParts.Enabled = false;
                    this.menu_PartNumber.Enabled = false;
                    this.PartsEditEnabled(false);
                }
            }
        }

        /// <summary>
        /// Slot 1 only sets colour number 0; unlike the other slots, it has no Shift-click copy.
        /// </summary>
        private void pictureBox_C1_Click(object sender, EventArgs e)
        {
            int index = 0;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
        }

        /// <summary>
        /// Sets colour number 1. A Shift-click also fills this slot from the previous one through
        /// pictureBox_CN_DoubleClick. Slots 3 to 16 below do the same for colour numbers 2 to 15.
        /// </summary>
        private void pictureBox_C2_Click(object sender, EventArgs e)
        {
            int index = 1;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C3_Click(object sender, EventArgs e)
        {
            int index = 2;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C4_Click(object sender, EventArgs e)
        {
            int index = 3;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C5_Click(object sender, EventArgs e)
        {
            int index = 4;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C6_Click(object sender, EventArgs e)
        {
            int index = 5;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C7_Click(object sender, EventArgs e)
        {
            int index = 6;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C8_Click(object sender, EventArgs e)
        {
            int index = 7;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C9_Click(object sender, EventArgs e)
        {
            int index = 8;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C10_Click(object sender, EventArgs e)
        {
            int index = 9;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C11_Click(object sender, EventArgs e)
        {
            int index = 10;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C12_Click(object sender, EventArgs e)
        {
            int index = 11;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C13_Click(object sender, EventArgs e)
        {
            int index = 12;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C14_Click(object sender, EventArgs e)
        {
            int index = 13;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C15_Click(object sender, EventArgs e)
        {
            int index = 14;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C16_Click(object sender, EventArgs e)
        {
            int index = 15;
            decimal color_num = (decimal)index;
            this.num_PartsColorNum.Value = color_num;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
            {
                this.pictureBox_CN_DoubleClick(sender, e);
            }
        }

        private void pictureBox_C1_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills the current colour slot of the selected part with the image that follows, in the
        /// image list, the image of the previous slot. It uses image1_id or image2_id depending on
        /// the layer number. For example, if color_num is 3, layer 1 is chosen and image1_id[2] is
        /// at image index 5, then image1_id[3] becomes GetImageID(6).
        /// </summary>
        private void pictureBox_CN_DoubleClick(object sender, EventArgs e)
        {
            int index;
            int cn_minus_index;
            int color_num = Convert.ToInt32(this.num_PartsColorNum.Value);
            int layer_num = Convert.ToInt32(this.num_PartsLayerNum.Value);
            // Requires a selected grid row; the refresh calls at the end use CurrentRow instead.
            index = this.GetPartsIndexFromPartsList(this.dataGridView_Parts.SelectedRows[0].Index);
            // Colour number 0 has no previous slot, so nothing happens.
            if ((color_num - 1) >= 0)
            {
                cn_minus_index = 0;
                if (layer_num == 1)
                {
                    UInt32 image_id;
                    image_id = this.m_template_list[this.listView_Template.SelectedItems[0].Index].parts_list[index].image1_id[color_num - 1];
                    // It stops if the previous slot has no image, or if that image is already the
                    // last in the list.
                    if (image_id <= 0)
                    {
                        return;
                    }
                    cn_minus_index = this.GetImageIndex(image_id);
                    if ((cn_minus_index + 1) >= this.GetImageListSize())
                    {
                        return;
                    }
                    this.m_template_list[this.listView_Template.SelectedItems[0].Index].parts_list[index].image1_id[color_num] = this.GetImageID(cn_minus_index + 1);
                }
                else if (layer_num == 2)
                {
                    UInt32 image_id;
                    image_id = this.m_template_list[this.listView_Template.SelectedItems[0].Index].parts_list[index].image2_id[color_num - 1];
                    if (image_id <= 0)
                    {
                        return;
                    }
                    cn_minus_index = this.GetImageIndex(image_id);
                    if ((cn_minus_index + 1) >= this.GetImageListSize())
                    {
                        return;
                    }
                    this.m_template_list[this.listView_Template.SelectedItems[0].Index].parts_list[index].image2_id[color_num] = this.GetImageID(cn_minus_index + 1);
                }
                // m_edit_image_list_flag stays true only while the loop sets the check marks,
                // leaving just the newly assigned image checked.
                this.m_edit_image_list_flag = true;
                IEnumerator enumerator = this.listView_Image.Items.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    ListViewItem current = (ListViewItem) enumerator.Current;
                    if (current.Index == (cn_minus_index + 1))
                    {
                        current.Checked = true;
                    }
                    else
                    {
                        current.Checked = false;
                    }
                }
                this.m_edit_image_list_flag = false;
                this.RefreshColorIconLabels(this.dataGridView_Parts.CurrentRow.Index);
                this.RefreshColorIcons(this.dataGridView_Parts.CurrentRow.Index);
                this.RefreshPartsPreview(1);
            }
        }
    }
}
