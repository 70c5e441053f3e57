/*
 * Handles the main editor form's parts controls, menus, toolbar and context menus, reading and
 * writing the templates in m_template_list. Templates are addressed by their position in
 * listView_Template, which is used as the same position in m_template_list. The layer and color
 * number controls pick one slot of a part's image1_id or image2_id, and the one checked item in
 * listView_Image shows or sets that slot's image id. m_edit_image_list_flag and
 * m_check_image_list_flag are raised around programmatic list changes so that the list's own
 * handlers skip them. Part settings are copied from one row into m_parts_clipboard_data and pasted
 * onto every selected row.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;

namespace Form_DataEditor
{
    public partial class DataEditor : Form
    {
        /// <summary>
        /// Shows which image the selected part uses for the newly chosen color slot. The handler
        /// reads the id from image1_id or image2_id, depending on the layer control. GetImageIndex
        /// maps that id to a listView_Image position, and that item is checked and focused; a
        /// negative result unchecks every item instead. Nothing happens while the grid is empty or
        /// m_row_enter_flag is set. It also does nothing unless exactly one template and at least
        /// one part row are selected.
        /// </summary>
        private void num_PartsColorNum_ValueChanged(object sender, EventArgs e)     //色数ナンバー
        {
            bool FLAG_TRUE = true;
            int LAYER_1 = 1;
            int LAYER_2 = 2;
            if (dataGridView_Parts.Rows.Count > 0 && m_row_enter_flag != FLAG_TRUE)
            {
                // The converted value is used directly as an array index into image1_id or
                // image2_id, so a value outside those arrays throws IndexOutOfRangeException.
                int color_number = Convert.ToInt32(num_PartsColorNum.Value);
                if (listView_Template.SelectedItems.Count == 1 && dataGridView_Parts.SelectedRows.Count > 0)    //リスト番号参照型なので存在しないものはあってはいけない
                {
                    int template_index = listView_Template.SelectedItems[0].Index;
                    // Grid row positions are passed through GetPartsIndexFromPartsList rather than
                    // used as parts_list indexes directly.
                    int parts_index = GetPartsIndexFromPartsList(dataGridView_Parts.CurrentRow.Index);  
                    RefreshColorIcons(dataGridView_Parts.SelectedRows[0].Index);    //丸ごと参照型であり、色は変わらないことがある。アイコン変えなきゃ分からない


                    // The selection is cleared first, so no earlier selected item stays
                    // highlighted next to the item checked below.
                    listView_Image.SelectedItems.Clear();
                    if (num_PartsLayerNum.Value == LAYER_1)
                    {
                        uint[] now_image1_id = m_template_list[template_index].parts_list[parts_index].image1_id;
                        // A negative return means no item in listView_Image matches the stored id,
                        // and the else branch below handles that case.
                        int display_image_index = GetImageIndex(now_image1_id[color_number]);       //リスト番号の参照が必要。

                        if (display_image_index >= 0)
                        {
                            // The Items.Count guard avoids indexing an empty list; otherwise
                            // display_image_index is taken to be a valid position.
                            if (listView_Image.Items.Count > 0)
                            {
                                // Checked is set here without raising m_edit_image_list_flag. If
                                // this changes the check state, listView_Image_ItemChecked treats
                                // it like a user check: it selects this item, unchecks the others
                                // and writes the id for this position back into the current slot.
                                listView_Image.Items[display_image_index].Checked = true;
                                listView_Image.Items[display_image_index].Focused = true;
                            }
                        }
                        else
                        {
                            // With the flag raised, listView_Image_ItemChecked ignores each
                            // uncheck. Clearing the boxes therefore only updates the display and
                            // does not write 0 into the part's slot.
                            m_edit_image_list_flag = true;
                            foreach (ListViewItem item in listView_Image.Items)
                            {
                                item.Checked = false;
                            }
                            m_edit_image_list_flag = false;
                        }
                    }
                    else if (num_PartsLayerNum.Value == LAYER_2)
                    {
                        // Layer 2 repeats the layer 1 steps on image2_id. A layer value other than
                        // 1 or 2 leaves the image list untouched and only refreshes the preview.
                        uint[] now_image2_id = m_template_list[template_index].parts_list[parts_index].image2_id;
                        int display_image_index = GetImageIndex(now_image2_id[color_number]);       //リスト番号の参照が必要。

                        if (display_image_index >= 0)
                        {
                            if (listView_Image.Items.Count > 0)
                            {
                                listView_Image.Items[display_image_index].Checked = true;
                                listView_Image.Items[display_image_index].Focused = true;
                            }
                        }
                        else
                        {
                            m_edit_image_list_flag = true;
                            foreach (ListViewItem item in listView_Image.Items)
                            {
                                item.Checked = false;
                            }
                            m_edit_image_list_flag = false;
                        }
                    }

                    // RefreshPartsPreview gets 1 here, as in the other handlers of this file that
                    // follow a change of layer, color or stored image; only
                    // listView_Image_SelectedIndexChanged passes 0.
                    RefreshPartsPreview(1);
                }
            }
        }

        /// <summary>
        /// Does the same lookup as the color handler, but is driven by a change of layer: it picks
        /// image1_id or image2_id from the new layer value and checks the list item for the image
        /// in the current color slot. Unlike the color handler, it does not call RefreshColorIcons,
        /// and it refreshes the color icon labels after the preview.
        /// </summary>
        private void num_PartsLayerNum_ValueChanged(object sender, EventArgs e)     //レイヤーナンバー
        {
            bool FLAG_TRUE = true;
            if (dataGridView_Parts.Rows.Count > 0 && m_row_enter_flag != FLAG_TRUE)
            {
                int color_number = Convert.ToInt32(num_PartsColorNum.Value);
                int layer_number = Convert.ToInt32(num_PartsLayerNum.Value);
                if (listView_Template.SelectedItems.Count == 1 && dataGridView_Parts.SelectedRows.Count > 0)    //リスト番号参照型なので存在しないものはあってはいけない
                {
                    int template_index = listView_Template.SelectedItems[0].Index;
                    int parts_index = GetPartsIndexFromPartsList(dataGridView_Parts.CurrentRow.Index);  
                    if (layer_number == 1)
                    {
                        // Here the selection is cleared only inside a layer branch, so for a layer
                        // value other than 1 or 2 the previous selection stays.
                        listView_Image.SelectedItems.Clear();
                        uint[] now_image1_id = m_template_list[template_index].parts_list[parts_index].image1_id;
                        int display_image_index = GetImageIndex(now_image1_id[color_number]);       //リスト番号の参照が必要。

                        if (display_image_index >= 0)
                        {
                            if (listView_Image.Items.Count > 0)
                            {
                                listView_Image.Items[display_image_index].Checked = true;
                                listView_Image.Items[display_image_index].Focused = true;
                            }
                        }
                        else
                        {
                            m_edit_image_list_flag = true;
                            foreach (ListViewItem item in listView_Image.Items)
                            {
                                item.Checked = false;
                            }
                            m_edit_image_list_flag = false;
                        }
                    }
                    else if (layer_number == 2)
                    {
                        listView_Image.SelectedItems.Clear();
                        uint[] now_image2_id = m_template_list[template_index].parts_list[parts_index].image2_id;
                        int display_image_index = GetImageIndex(now_image2_id[color_number]);       //リスト番号の参照が必要。

                        if (display_image_index >= 0)
                        {
                            if (listView_Image.Items.Count > 0)
                            {
                                listView_Image.Items[display_image_index].Checked = true;
                                listView_Image.Items[display_image_index].Focused = true;
                            }
                        }
                        else
                        {
                            m_edit_image_list_flag = true;
                            foreach (ListViewItem item in listView_Image.Items)
                            {
                                item.Checked = false;
                            }
                            m_edit_image_list_flag = false;
                        }
                    }

                    RefreshPartsPreview(1);                                         //イメージはわからんので更新しておく

                    if (!m_row_enter_flag)
                    {
                        // RefreshColorIconLabels is given the grid's current row position, not a
                        // parts_list index.
                        RefreshColorIconLabels(dataGridView_Parts.CurrentRow.Index); //パーツ色数表示ラベルの表示を更新
                    }

                }

            }
        }

        /// <summary>
        /// Opens ColorEditor modally for the one selected part, passing the template index, the
        /// part index and num_PartsColorNum's value through SetIconNum. Color icons are redrawn
        /// only when the dialog returns OK, so a cancelled dialog leaves the grid icons as they
        /// were.
        /// </summary>
        private void button_Color_Setting_Click(object sender, EventArgs e)
        {
            if (listView_Template.SelectedItems.Count == 1 && dataGridView_Parts.SelectedRows.Count == 1
                && listView_Template.SelectedItems[0].Index >= 0 && dataGridView_Parts.SelectedRows[0].Index >= 0)
            {
                ColorEditor color_dialog = new ColorEditor();
                // Setting Owner makes the dialog an owned form of this editor, so it stays above
                // the editor and can reach it through its Owner property.
                color_dialog.Owner = this;

                int template_index = listView_Template.SelectedItems[0].Index;
                int parts_index = GetPartsIndexFromPartsList(dataGridView_Parts.SelectedRows[0].Index);
                color_dialog.SetTemplateIndex(template_index);
                color_dialog.SetPartsIndex(parts_index);
                Decimal icon_num = num_PartsColorNum.Value;
                color_dialog.SetIconNum(icon_num);

                if (color_dialog.ShowDialog() == DialogResult.OK)
                {
                    RefreshColorIcons(dataGridView_Parts.SelectedRows[0].Index);
                }
            }

        }

        /// <summary>
        /// Refreshes only the preview when the selection in the image list changes.
        /// listView_Image_ItemChecked raises m_check_image_list_flag while it moves the selection,
        /// so its own selection change does not trigger a preview here.
        /// </summary>
        private void listView_Image_SelectedIndexChanged(object sender, EventArgs e)    //イメージエリアでリストを選択した際に実行される
        {
            bool FLAG_TRUE = true;
            if (m_check_image_list_flag != FLAG_TRUE && listView_Image.Items.Count > 0)
            {
                RefreshPartsPreview(0);                                                     //イメージ番号も何も書き換えずにプレビューだけ更新
            }
        }

        /// <summary>
        /// Keeps listView_Image a single-choice list bound to the current slot, which is the
        /// layer's image array at the color number. Unchecking stores 0 in that slot. Checking an
        /// item unchecks all the others, selects it and stores GetImageID of its position. Example:
        /// with layer 2 and color 5, checking item 3 writes GetImageID(3) into image2_id[5], then
        /// refreshes the preview and, outside row entry, the color icon labels. Changes made while
        /// m_edit_image_list_flag is raised are ignored.
        /// </summary>
        private void listView_Image_ItemChecked(object sender, ItemCheckedEventArgs e)   //イメージエリアでリストのチェックが変更された際に実行される
        {
            bool FLAG_TRUE = true;
            if (m_edit_image_list_flag != FLAG_TRUE)
            {
                // While the image list is disabled, every checkbox change ends with the item
                // unchecked. The flag is raised so that this revert does not re-enter the handler.
                if (!m_image_list_enabled)      //完全にBUGだけど、有り得るので留めておく
                {
                    m_edit_image_list_flag = true;
                    e.Item.Checked = false;
                    m_edit_image_list_flag = false;
                }
                else 
                {
                    //まずチェックが外れてるやつ。チェックないやつのチェックを外しても何も起こらない
                    if (!e.Item.Checked)
                    {
                        //チェックが外れたら"なし"にする
                        int parts_index = GetPartsIndexFromPartsList(dataGridView_Parts.SelectedRows[0].Index);  
                        // This branch reads SelectedRows[0] and SelectedItems[0] without count
                        // checks, so it expects a selected part row and a selected template.
                        int color_number = Convert.ToInt32(num_PartsColorNum.Value);
                        int layer_number = Convert.ToInt32(num_PartsLayerNum.Value);
                        int template_index = listView_Template.SelectedItems[0].Index;

                        // Layer values other than 1 or 2 store nothing, but the preview and labels
                        // are still refreshed.
                        if (layer_number == 1)
                        {
                            m_template_list[template_index].parts_list[parts_index].image1_id[color_number] = 0;
                        }
                        else if (layer_number == 2)
                        {
                            m_template_list[template_index].parts_list[parts_index].image2_id[color_number] = 0;
                        }

                        RefreshPartsPreview(1);

                        if (!m_row_enter_flag)
                        {
                            RefreshColorIconLabels(dataGridView_Parts.CurrentRow.Index); //パーツ色数表示ラベルの表示を更新
                        }
                    }
                    //残りのパターンは何かにいれた時になる。
                    else if (dataGridView_Parts.Rows.Count > 0)
                    {
                        // m_check_image_list_flag stops listView_Image_SelectedIndexChanged from
                        // refreshing the preview for the selection change made here; the preview
                        // is refreshed after the id is stored.
                        m_check_image_list_flag = true;
                        listView_Image.SelectedItems.Clear();
                        listView_Image.Items[e.Item.Index].Selected = true;
                        listView_Image.Items[e.Item.Index].Focused = true;
                        m_check_image_list_flag = false;

                        m_edit_image_list_flag = true;                              //チェックボックス制御中は無限ループを起こすから防止
                        foreach (ListViewItem item in listView_Image.Items)     //チェックボックスは他のやつが外れる
                        {
                            if (item.Index != e.Item.Index)
                            {
                                item.Checked = false;                               //選択は、解除される可能性があるならそもそもチェックなんてつけられない。
                            }
                        }
                        // Because the flag is still raised, unchecking the other items above does
                        // not run the unchecked branch. That branch would store 0 and refresh the
                        // preview once for each previously checked item before the new id is
                        // written. The flag is lowered only after the write and the refreshes.
                        if (dataGridView_Parts.SelectedRows.Count == 1)
                        {
                            int image_index;
                            // Only a negative position changes here: position 0 stays 0, and any
                            // position from 1 up is used as is, so item 4 gives image_index 4.
                            if(e.Item.Index < 1)
                            {
                                image_index = 0;
                            }else
                            {
                                image_index = e.Item.Index;
                            }

                            int parts_index = GetPartsIndexFromPartsList(dataGridView_Parts.SelectedRows[0].Index);  
                            int color_number = Convert.ToInt32(num_PartsColorNum.Value);
                            int layer_number = Convert.ToInt32(num_PartsLayerNum.Value);
                            int template_index = listView_Template.SelectedItems[0].Index;

                            if (layer_number == 1)
                            {
                                // GetImageID turns the checked item's list position into the id
                                // stored in the slot, while the color and layer handlers use
                                // GetImageIndex to go from a stored id to a position.
                                m_template_list[template_index].parts_list[parts_index].image1_id[color_number] = GetImageID(image_index);
                            }
                            else if (layer_number == 2)
                            {
                                m_template_list[template_index].parts_list[parts_index].image2_id[color_number] = GetImageID(image_index);
                            }

                            RefreshPartsPreview(1);

                            if (!m_row_enter_flag)
                            {
                                RefreshColorIconLabels(dataGridView_Parts.CurrentRow.Index); //パーツ色数表示ラベルの表示を更新
                            }
                        }

                        m_edit_image_list_flag = false;                                                                 //チェックボックス制御中は無限ループを起こすから防止

                    }
                }
            }
        }

        /// <summary>
        /// Starts a move drag of the dragged template item only for the left mouse button; other
        /// buttons start no drag.
        /// </summary>
        private void listView_Template_ItemDrag(object sender, ItemDragEventArgs e)     //テンプレートの並び替え
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                listView_Template.DoDragDrop((ListViewItem)e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Accepts every drag that enters the template list as a move, whatever data it carries.
        /// </summary>
        private void listView_Template_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void listView_Template_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {

        }

        private void listView_Image_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {

        }

        #region menu
        /// <summary>
        /// Creates a new project. The NewProject dialog opens with a default set name and a folder
        /// under the current working directory. On OK, the editor data is reset and the root
        /// folder, asset folder and asset identity are set from the dialog. The folders are then
        /// created and the project is saved once before editing is enabled.
        /// </summary>
        private void menu_New_Click(object sender, EventArgs e)
        {
            NewProject projectdialog = new NewProject();
            // This is the default set name, and the directory text below is built from it when the
            // dialog opens.
            projectdialog.textBox_SetName.Text = "新規素材集";
            // The default target folder is the working directory plus the set name. For a name "A"
            // this gives "<cwd>/A" (a backslash on Windows).
            projectdialog.textBox_Directory.Text = Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar + projectdialog.textBox_SetName.Text;
            // SetCurrentDir receives the working directory with a trailing separator added.
            projectdialog.SetCurrentDir(Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar);

            if (projectdialog.ShowDialog() == DialogResult.OK)
            {
                // ResetData runs first, so the fields assigned after it hold the new project's
                // values whatever the reset does to them.
                ResetData();

                m_root_dir = projectdialog.GetDTSDirectory();
                // m_root_dir is joined to the name without adding a separator, so GetDTSDirectory
                // must return a path that ends in a directory separator.
                m_asset_dir = m_root_dir + projectdialog.GetDTSName() + System.IO.Path.DirectorySeparatorChar;

                uint assetid32 = GenerateAssetID();
                // X8 formats the 32-bit id as eight upper-case hex digits with leading zeros; for
                // example, 255 becomes 000000FF.
                m_asset_id = assetid32.ToString("X8");
                // The project name, asset name and asset label all start as the set name typed in
                // the dialog.
                m_project_name = projectdialog.textBox_SetName.Text;

                m_asset_name = projectdialog.textBox_SetName.Text;
                m_asset_label = projectdialog.textBox_SetName.Text;

                // The folders are created before menu_Save_Click is called with the same sender
                // and arguments. EditorEnabled(true) runs only after that save returns.
                CreateFolders();

                menu_Save_Click(sender, e);

                EditorEnabled(true);
            }
        }

        /// <summary>
        /// Opens the asset information dialog modally, with this form as owner; nothing is
        /// refreshed here after it closes.
        /// </summary>
        private void menu_AssetSetting_Click(object sender, EventArgs e)
        {
            EditAssetInfo assetdialog = new EditAssetInfo();
            assetdialog.Owner = this;
            assetdialog.ShowDialog();
        }
        /// <summary>
        /// After the image manager closes, the image list is rebuilt. When a template, a region and
        /// exactly one part row are selected, the parts editor is then refreshed for the current
        /// row, so its shown images follow the rebuilt list.
        /// </summary>
        private void menu_ImageManager_Click(object sender, EventArgs e)
        {
            ImageEditor imagedialog = new ImageEditor();
            imagedialog.Owner = this;
            imagedialog.ShowDialog();

            RefreshImageList();

            if (listView_Template.SelectedItems.Count == 1 && listBox_Region.SelectedIndex >= 0
                && dataGridView_Parts.SelectedRows.Count == 1)
            {
                RefreshPartsEditor(dataGridView_Parts.CurrentRow.Index);
            }
        }

        /// <summary>
        /// Opens the editor options dialog modally with this form as owner; nothing is re-read here
        /// after it closes.
        /// </summary>
        private void menu_Option_Click(object sender, EventArgs e)
        {
            EditorOption dialog = new EditorOption();
            dialog.Owner = this;
            dialog.ShowDialog();
        }

        /// <summary>
        /// Close raises the form's closing events, so any closing handler still runs when the
        /// editor is quit from this menu item.
        /// </summary>
        private void menu_Quit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region option menu
        /// <summary>
        /// Gives each selected grid row a random part number that no part in the selected
        /// template's parts_list uses, and writes it to cell 3 of the row. Draws repeat until a
        /// free number turns up; if none does within int.MaxValue draws, the cell gets the string
        /// 0. Example: with existing part numbers 5 and 12, a draw of 12 is rejected and the next
        /// draw, say 40, is written.
        /// </summary>
        private void menu_RandomizePartNumber_Click(object sender, EventArgs e)
        {
            bool enable = false;
            bool FLAG_TRUE = true;
            if (listView_Template.SelectedItems.Count == 1)
            {
                int template_index = listView_Template.SelectedItems[0].Index;
                foreach (DataGridViewRow row in dataGridView_Parts.SelectedRows)
                {
                    for (int try_max = 0; try_max < int.MaxValue; ++try_max) //割と泥臭い総あたり作戦
                    {
                        int part_number = Math.Abs(m_rnd.Next());//-が入るとまずい

                        // enable is reset before each draw is checked, so a rejection from an
                        // earlier draw or an earlier row does not carry over.
                        enable = true; //見つからなかったら0が入るだけで、その値で探しているわけではないので負の値にはならない
                        foreach(sParts item in m_template_list[template_index].parts_list)
                        {
                            if(item.part_number == part_number)
                            {
                                enable = false;
                                break;
                            }
                        }

                        if (enable == FLAG_TRUE)
                        {
                            row.Cells[3].Value = part_number;
                            break;
                        }
                    }
                    // enable is false here only when every draw for this row was rejected.
                    if(!enable)
                    {
                        row.Cells[3].Value = "0";
                    }

                }
            }
        }

        #endregion

        #region notsupport menu
        /// <summary>
        /// The manual file is opened by a relative path, so it resolves against the current working
        /// directory, which menu_New_Click also uses as its default base folder.
        /// </summary>
        private void menu_ShowHelp_Click(object sender, EventArgs e)
        {
            Process.Start("HOKUSAIユーザーマニュアル.html");
        }

        /// <summary>
        /// Shows the version dialog modally, owned by this form.
        /// </summary>
        private void menu_Version_Click(object sender, EventArgs e)
        {
            VersionDialog verdialog = new VersionDialog();
            verdialog.Owner = this;
            verdialog.ShowDialog();
        }
        #endregion

        #region toolstrip

        /// <summary>
        /// Each toolbar button forwards to its menu handler with the same sender and arguments, so
        /// the toolbar and the menu run the same code.
        /// </summary>
        private void toolStrip_New_Click(object sender, EventArgs e)
        {
            menu_New_Click(sender, e);
        }

        private void toolStrip_Open_Click(object sender, EventArgs e)
        {
            menu_Open_Click(sender, e);
        }

        private void toolStrip_Save_Click(object sender, EventArgs e)
        {
            menu_Save_Click(sender, e);
        }

        private void toolStrip_Export_Click(object sender, EventArgs e)
        {
            menu_Export_Click(sender, e);
        }

        private void toolStrip_AssetSetting_Click(object sender, EventArgs e)
        {
            menu_AssetSetting_Click(sender, e);
        }

        private void toolStrip_ImageManager_Click(object sender, EventArgs e)
        {
            menu_ImageManager_Click(sender, e);
        }

        private void toolStrip_Option_Click(object sender, EventArgs e)
        {
            menu_Option_Click(sender, e);
        }
        #endregion

        #region context
        /// <summary>
        /// Sets the template context menu items from the selection count. No selection disables all
        /// five items, one selected template enables all of them, and a multiple selection leaves
        /// only Delete enabled. The Add item is not changed here.
        /// </summary>
        private void context_Template_Opening(object sender, CancelEventArgs e)
        {
            if (listView_Template.SelectedItems.Count <= 0)
            {
                ctxTemplate_Delete.Enabled = false;
                ctxTemplate_Duplicate.Enabled = false;
                ctxTemplate_Rename.Enabled = false;
                ctxTemplate_Thumbnail.Enabled = false;
                ctxTemplate_Tag.Enabled = false;
            }
            else if (listView_Template.SelectedItems.Count == 1)
            {
                ctxTemplate_Delete.Enabled = true;
                ctxTemplate_Duplicate.Enabled = true;
                ctxTemplate_Rename.Enabled = true;
                ctxTemplate_Thumbnail.Enabled = true;
                ctxTemplate_Tag.Enabled = true;
            }
            else //複数選択
            {
                ctxTemplate_Delete.Enabled = true;
                ctxTemplate_Duplicate.Enabled = false;
                ctxTemplate_Rename.Enabled = false;
                ctxTemplate_Thumbnail.Enabled = false;
                ctxTemplate_Tag.Enabled = false;
            }
        }

        /// <summary>
        /// Uses the add button's code, so adding from the context menu behaves like the button.
        /// </summary>
        private void ctxTemplate_Add_Click(object sender, EventArgs e)
        {
            button_AddTemplate_Click(sender, e);
        }

        /// <summary>
        /// Inserts a copy of the selected template right after it in listView_Template and at the
        /// same position in m_template_list. The copy gets a new template id, a name made unique by
        /// a counter and new ids for every part. It also takes the source's enabled flag, ten tags,
        /// sixteen thumbnail entries and all part settings. m_template_add_flag stays raised from
        /// the first step to the last.
        /// </summary>
        private void ctxTemplate_Duplicate_Click(object sender, EventArgs e) //名前のカウントのほかは追加の手順となんら変わらないはずなので、流用している
        {
            bool FLAG_TRUE = true;
            m_template_add_flag = true;
            // SelectedItems[0] is read without a count check, so a selected template is expected;
            // the context menu enables Duplicate only when exactly one template is selected.
            int template_index = listView_Template.SelectedItems[0].Index;
            sTemplate new_tmpl = new sTemplate();
            sTemplate copy_tmpl = m_template_list[template_index];

            new_tmpl.id = GenerateTemplateID();

            bool hit_flag = true;
            string name_body;
            string name_new;
            int name_cnt = 1;
            // Finds the smallest counter n from 1 upward for which the source name's first ten
            // characters plus (n) match no template name. Example: for Face with Face(1) present,
            // n = 1 is rejected and n = 2 is free, so the copy is named Face(2). A
            // twelve-character name keeps only its first ten characters before the counter.
            while (true)
            {
                hit_flag = true;
                name_body = copy_tmpl.template_name;
                if (name_body.Length > 10) { name_body = name_body.Substring(0, 10); }
                name_new = name_body + "(" + name_cnt + ")";
                foreach (sTemplate item in m_template_list)
                {
                    // Inside this loop hit_flag only goes from true to false, so a single matching
                    // name is enough to reject the candidate.
                    hit_flag = item.template_name == name_new ? false : hit_flag;
                }
                if (hit_flag == FLAG_TRUE)
                {
                    break;
                }
                name_cnt++;
            }
            
            new_tmpl.template_name = name_new;
            // The list item is inserted before the template is added to m_template_list at the
            // same index, so until that insert the list has one more entry than m_template_list.
            ListViewItem _listViewItem = listView_Template.Items.Insert(template_index + 1, name_new); //本当は追加するのだけど

            new_tmpl.enabled = copy_tmpl.enabled;
            for (int i = 0; i < 10; ++i)
            {
                // Tags and thumbnail entries are copied slot by slot, for ten and sixteen slots
                // respectively.
                new_tmpl.template_tag[i] = copy_tmpl.template_tag[i];
            }
            for (int i = 0; i < 16; ++i)
            {
                sPartsInfo partsInfo = copy_tmpl.thumbnail_parts[i];
                new_tmpl.thumbnail_parts[i].id = partsInfo.id;
                new_tmpl.thumbnail_parts[i].region_id = partsInfo.region_id;
                new_tmpl.thumbnail_parts[i].part_number = partsInfo.part_number;
                new_tmpl.thumbnail_parts[i].color_number = partsInfo.color_number;
            }

            foreach (sParts copy_parts in copy_tmpl.parts_list)
            {
                sParts new_parts = new sParts();

                // Each copied part gets a fresh id from GeneratePartsID, while its name, region,
                // part number and all other settings are copied from the source part.
                new_parts.id = GeneratePartsID();

                for (int i = 0; i < 16; ++i)
                {
                    sPartsInfo partsInfo = new_tmpl.thumbnail_parts[i];
                    if(partsInfo.id == copy_parts.id)
                    {
                        partsInfo.id = new_parts.id;
                    }
                }

                new_parts.parts_name = copy_parts.parts_name;
                new_parts.region_id = copy_parts.region_id;
                new_parts.part_number = copy_parts.part_number;

                new_parts.layer_num = copy_parts.layer_num;
                new_parts.scope = copy_parts.scope;
                new_parts.move_type = copy_parts.move_type;
                new_parts.rotation_type = copy_parts.rotation_type;
                new_parts.scaling_type = copy_parts.scaling_type;
                new_parts.enabled = copy_parts.enabled;
                new_parts.default_color_num = copy_parts.default_color_num;
                new_parts.draw_priority1 = copy_parts.draw_priority1;
                new_parts.draw_priority2 = copy_parts.draw_priority2;



                // Copies all 32 color icon and image slots of the source part.
                for (int i = 0; i < 32; ++i)
                {
                    new_parts.color_icon_type[i] = copy_parts.color_icon_type[i];
                    new_parts.color_icon_color1[i] = copy_parts.color_icon_color1[i];
                    new_parts.color_icon_color2[i] = copy_parts.color_icon_color2[i];
                    new_parts.image1_id[i] = copy_parts.image1_id[i];
                    new_parts.image2_id[i] = copy_parts.image2_id[i];
                }

                new_tmpl.parts_list.Add(new_parts);
            }
            // Inserting at template_index + 1 puts the copy right after the source, at the same
            // position as the list item inserted above.
            m_template_list.Insert(template_index + 1, new_tmpl);
            // The new list item takes the checked state of the selected item, which is still the
            // source template.
            _listViewItem.Checked = listView_Template.SelectedItems[0].Checked;

            m_template_add_flag = false;
        }

        /// <summary>
        /// Uses the delete button's code, which this menu item offers for single and multiple
        /// selections alike.
        /// </summary>
        private void ctxTemplate_Delete_Click(object sender, EventArgs e)
        {
            button_DeleteTemplate_Click(sender, e);
        }

        /// <summary>
        /// Starts in-place editing of the focused template item's label.
        /// </summary>
        private void ctxTemplate_Rename_Click(object sender, EventArgs e)
        {
            listView_Template.FocusedItem.BeginEdit();
        }

        /// <summary>
        /// Opens the thumbnail editor modally for the one selected template, passing its index;
        /// nothing is refreshed here after the dialog closes.
        /// </summary>
        private void ctxTemplate_Thumbnail_Click(object sender, EventArgs e)
        {
            if (listView_Template.SelectedItems.Count == 1 && listView_Template.SelectedItems[0].Index >= 0)
            {
                ThumbnailEditor dialog = new ThumbnailEditor();
                dialog.Owner = this;

                int template_index = listView_Template.SelectedItems[0].Index;
                dialog.SetTemplateIndex(template_index);

                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the tag editor modally for the one selected template, passing its index; nothing
        /// is refreshed here after the dialog closes.
        /// </summary>
        private void ctxTemplate_Tag_Click(object sender, EventArgs e)
        {
            if (listView_Template.SelectedItems.Count == 1 && listView_Template.SelectedItems[0].Index >= 0)
            {
                TagEditor dialog = new TagEditor();
                int template_index = listView_Template.SelectedItems[0].Index;
                dialog.SetTemplateIndex(template_index);
                dialog.Owner = this;
                dialog.ShowDialog();
            }
        }


        /// <summary>
        /// With no selected part rows, Copy, Paste, PasteEach and Delete are disabled. With a
        /// selection, Copy and Delete are enabled, and the two paste items are enabled once
        /// m_parts_clipboard_enabled is true. Otherwise the paste items keep whatever state they
        /// had before.
        /// </summary>
        private void context_Parts_Opening(object sender, CancelEventArgs e)        //パーツ枠のコンテキストを開いた時のイベント
        {
            bool FLAG_TRUE = true;
            if (dataGridView_Parts.SelectedRows.Count <= 0)
            {
                ctxParts_Copy.Enabled = false;
                ctxParts_Paste.Enabled = false;
                ctxParts_PasteEach.Enabled = false;
                ctxParts_Delete.Enabled = false;
            }
            else
            {
                ctxParts_Copy.Enabled = true;
                if (m_parts_clipboard_enabled == FLAG_TRUE)
                { 
                    ctxParts_Paste.Enabled = true;
                    ctxParts_PasteEach.Enabled = true;
                }
                ctxParts_Delete.Enabled = true;
            }
        }

        /// <summary>
        /// Uses the add-part button's code.
        /// </summary>
        private void ctxParts_Add_Click(object sender, EventArgs e)
        {
            button_AddParts_Click(sender, e);
        }
        /// <summary>
        /// Copies every field of the one selected part into m_parts_clipboard_data, including its
        /// id, name and region and all 32 color and image slots. The part is found by the id in
        /// cell 0 of the row, read as hexadecimal: a cell showing 1A2B gives id 6699.
        /// </summary>
        private void ctxParts_Copy_Click(object sender, EventArgs e)
        {
            if (dataGridView_Parts.Rows.Count > 0 && listView_Template.SelectedItems.Count == 1 && dataGridView_Parts.SelectedRows.Count == 1)
            {
                m_parts_clipboard_enabled = true;
                int template_index = listView_Template.SelectedItems[0].Index;

                uint partsID = Convert.ToUInt32(dataGridView_Parts.SelectedRows[0].Cells[0].Value.ToString(), 16);
                sParts parts = FindParts(template_index, partsID);

                if (parts != null)
                {
                    m_parts_clipboard_data.id = parts.id;
                    m_parts_clipboard_data.parts_name = parts.parts_name;
                    m_parts_clipboard_data.region_id = parts.region_id;
                    m_parts_clipboard_data.part_number = parts.part_number;

                    m_parts_clipboard_data.layer_num = parts.layer_num;
                    m_parts_clipboard_data.scope = parts.scope;
                    m_parts_clipboard_data.move_type = parts.move_type;
                    m_parts_clipboard_data.rotation_type = parts.rotation_type;
                    m_parts_clipboard_data.scaling_type = parts.scaling_type;
                    m_parts_clipboard_data.enabled = parts.enabled;
                    m_parts_clipboard_data.default_color_num = parts.default_color_num;
                    m_parts_clipboard_data.draw_priority1 = parts.draw_priority1;
                    m_parts_clipboard_data.draw_priority2 = parts.draw_priority2;

                    for (int j = 0; j < 32; ++j)
                    {
                        m_parts_clipboard_data.color_icon_type[j] = parts.color_icon_type[j];
                        m_parts_clipboard_data.color_icon_color1[j] = parts.color_icon_color1[j];
                        m_parts_clipboard_data.color_icon_color2[j] = parts.color_icon_color2[j];
                        m_parts_clipboard_data.image1_id[j] = parts.image1_id[j];
                        m_parts_clipboard_data.image2_id[j] = parts.image2_id[j];
                    }
                }
            }
        }
        /// <summary>
        /// Writes the clipboard part's settings onto every selected part row. These are the part
        /// number, layer, scope, the move, rotation and scaling types, the enabled flag, the
        /// default color number, both draw priorities and all 32 color icon and image slots. Each
        /// target keeps its own id, name and region. Afterwards the grid is rebuilt around the
        /// first selected row, and that row's color icons and labels are redrawn.
        /// </summary>
        private void ctxParts_Paste_Click(object sender, EventArgs e)
        {
            if (m_parts_clipboard_enabled && dataGridView_Parts.Rows.Count > 0 && listView_Template.SelectedItems.Count == 1)
            {
                int template_index;
                int parts_index;
                int parts_default;
                int layer_default;
                int dp_1_default;
                int dp_2_default;
                int movetype_default;
                int rotation_default;
                int scaling_default;
                int scope_default;

                foreach (DataGridViewRow row in dataGridView_Parts.SelectedRows)
                {
                    template_index = listView_Template.SelectedItems[0].Index;
                    // Each row is located through GetPartsIndexByID from the hexadecimal id in
                    // cell 0, so the paste does not rely on grid positions lining up with
                    // parts_list.
                    uint parts_id = Convert.ToUInt32(row.Cells[0].Value.ToString(), 16);
                    parts_index = GetPartsIndexByID(template_index, parts_id);

                    parts_default = m_parts_clipboard_data.part_number;
                    layer_default = m_parts_clipboard_data.layer_num;
                    dp_1_default = m_parts_clipboard_data.draw_priority1;
                    dp_2_default = m_parts_clipboard_data.draw_priority2;
                    movetype_default = m_parts_clipboard_data.move_type;
                    rotation_default = m_parts_clipboard_data.rotation_type;
                    scaling_default = m_parts_clipboard_data.scaling_type;
                    scope_default = m_parts_clipboard_data.scope;
                    m_template_list[template_index].parts_list[parts_index].part_number = parts_default;
                    m_template_list[template_index].parts_list[parts_index].layer_num = layer_default;
                    m_template_list[template_index].parts_list[parts_index].scope = scope_default;
                    m_template_list[template_index].parts_list[parts_index].move_type = movetype_default;
                    m_template_list[template_index].parts_list[parts_index].rotation_type = rotation_default;
                    m_template_list[template_index].parts_list[parts_index].scaling_type = scaling_default;
                    m_template_list[template_index].parts_list[parts_index].enabled = m_parts_clipboard_data.enabled; //boolだから型変換なし
                    m_template_list[template_index].parts_list[parts_index].default_color_num = m_parts_clipboard_data.default_color_num;
                    m_template_list[template_index].parts_list[parts_index].draw_priority1 = dp_1_default;
                    m_template_list[template_index].parts_list[parts_index].draw_priority2 = dp_2_default;
                    for (int j = 0; j < 32; ++j)
                    {
                        int[] _color_icon_type = m_parts_clipboard_data.color_icon_type;
                        m_template_list[template_index].parts_list[parts_index].color_icon_type[j] = _color_icon_type[j];

                        sColor[] _color1 = m_parts_clipboard_data.color_icon_color1;
                        m_template_list[template_index].parts_list[parts_index].color_icon_color1[j] = _color1[j];

                        sColor[] _color2 = m_parts_clipboard_data.color_icon_color2;
                        m_template_list[template_index].parts_list[parts_index].color_icon_color2[j] = _color2[j];

                        uint[] _imageid1 = m_parts_clipboard_data.image1_id;
                        m_template_list[template_index].parts_list[parts_index].image1_id[j] = _imageid1[j];

                        uint[] _imageid2 = m_parts_clipboard_data.image2_id;
                        m_template_list[template_index].parts_list[parts_index].image2_id[j] = _imageid2[j];

                    }

                }

                int selected_system_row_index;

                // SelectedRows[0] is read after the loop, and the refreshes below run once, for
                // that row only.
                selected_system_row_index = dataGridView_Parts.SelectedRows[0].Index;
                RefreshPartsList(selected_system_row_index);



                RefreshColorIcons(selected_system_row_index);
                RefreshColorIconLabels(selected_system_row_index);
            }
        }

        /// <summary>
        /// Pastes only the clipboard part number onto each selected part, then rebuilds the grid
        /// around the first selected row.
        /// </summary>
        private void ctxParts_PastePartNum_Click(object sender, EventArgs e) {
            if (m_parts_clipboard_enabled && dataGridView_Parts.Rows.Count > 0 && listView_Template.SelectedItems.Count == 1)
            {
                int template_index;
                int parts_index;
                int parts_default;
                foreach (DataGridViewRow row in dataGridView_Parts.SelectedRows)
                {
                    template_index = listView_Template.SelectedItems[0].Index;
                    uint parts_id = Convert.ToUInt32(row.Cells[0].Value.ToString(), 16);
                    parts_index = GetPartsIndexByID(template_index, parts_id);

                    parts_default = m_parts_clipboard_data.part_number;
                    m_template_list[template_index].parts_list[parts_index].part_number = parts_default;
                }

                int selected_system_row_index;

                selected_system_row_index = dataGridView_Parts.SelectedRows[0].Index;
                RefreshPartsList(selected_system_row_index);
            }
        }

        /// <summary>
        /// Pastes only the clipboard layer number onto each selected part, then rebuilds the grid
        /// around the first selected row.
        /// </summary>
        private void ctxParts_PasteLayerNum_Click(object sender, EventArgs e) {
            if (m_parts_clipboard_enabled && dataGridView_Parts.Rows.Count > 0 && listView_Template.SelectedItems.Count == 1)
            {
                int template_index;
                int parts_index;
                int layer_default;
                foreach (DataGridViewRow row in dataGridView_Parts.SelectedRows)
                {
                    template_index = listView_Template.SelectedItems[0].Index;
                    uint parts_id = Convert.ToUInt32(row.Cells[0].Value.ToString(), 16);
                    parts_index = GetPartsIndexByID(template_index, parts_id);

                    layer_default = m_parts_clipboard_data.layer_num;
                    m_template_list[template_index].parts_list[parts_index].layer_num = layer_default;
                }

                int selected_system_row_index;

                selected_system_row_index = dataGridView_Parts.SelectedRows[0].Index;
                RefreshPartsList(selected_system_row_index);
            }
        }

        /// <summary>
        /// Pastes both clipboard draw priorities onto each selected part, then rebuilds the grid
        /// around the first selected row.
        /// </summary>
        private void ctxParts_PasteDP_Click(object sender, EventArgs e){
            if (m_parts_clipboard_enabled && dataGridView_Parts.Rows.Count > 0 && listView_Template.SelectedItems.Count == 1)
            {
                int template_index;
                int parts_index;
                int dp_1_default;
                int dp_2_default;
                foreach (DataGridViewRow row in dataGridView_Parts.SelectedRows)
                {
                    template_index = listView_Template.SelectedItems[0].Index;
                    uint parts_id = Convert.ToUInt32(row.Cells[0].Value.ToString(), 16);
                    parts_index = GetPartsIndexByID(template_index, parts_id);

                    dp_1_default = m_parts_clipboard_data.draw_priority1;
                    dp_2_default = m_parts_clipboard_data.draw_priority2;
                    m_template_list[template_index].parts_list[parts_index].draw_priority1 = dp_1_default;
                    m_template_list[template_index].parts_list[parts_index].draw_priority2 = dp_2_default;
                }

                int selected_system_row_index;

                selected_system_row_index = dataGridView_Parts.SelectedRows[0].Index;
                RefreshPartsList(selected_system_row_index);
            }
        }

        /// <summary>
        /// Pastes the 32 color icon types and both icon colors onto each selected part and leaves
        /// its image1_id and image2_id unchanged. It then rebuilds the grid and redraws the color
        /// icons of the first selected row.
        /// </summary>
        private void ctxParts_PasteColorSettings_Click(object sender, EventArgs e) {
            if (m_parts_clipboard_enabled && dataGridView_Parts.Rows.Count > 0 && listView_Template.SelectedItems.Count == 1)
            {
                int j;
                int template_index;
                int parts_index;
                foreach (DataGridViewRow row in dataGridView_Parts.SelectedRows)
                {
                    template_index = listView_Template.SelectedItems[0].Index;
                    uint parts_id = Convert.ToUInt32(row.Cells[0].Value.ToString(), 16);
                    parts_index = GetPartsIndexByID(template_index, parts_id);

                    for (j = 0; j < 32; ++j)
                    {
                        int[] _color_icon_type = m_parts_clipboard_data.color_icon_type;
                        m_template_list[template_index].parts_list[parts_index].color_icon_type[j] = _color_icon_type[j];

                        sColor[] _color1 = m_parts_clipboard_data.color_icon_color1;
                        m_template_list[template_index].parts_list[parts_index].color_icon_color1[j] = _color1[j];

                        sColor[] _color2 = m_parts_clipboard_data.color_icon_color2;
                        m_template_list[template_index].parts_list[parts_index].color_icon_color2[j] = _color2[j];
                    }

                }
                int selected_system_row_index;

                selected_system_row_index = dataGridView_Parts.SelectedRows[0].Index;
                RefreshPartsList(selected_system_row_index);
                RefreshColorIcons(selected_system_row_index);
            }
        }


        #endregion
    }
}
