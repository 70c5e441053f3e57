/*
 * Sets up the main editor window and its project file handling. The constructor builds the form's
 * lists and drawing objects, loads the settings record from the settings file, copies its folder
 * and flags into the form's own fields, and turns editing off until a project is created or
 * opened. Save gathers the asset fields and the scene and image lists into a ProjectData and
 * writes it as XML into the set's folder. Open reads such a file back and replays it through the
 * form's setters. Export saves first, then packs the set's folder into an archive beside it. The
 * flag setters keep the form fields and the settings record in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using DataFormat;

namespace Form_DataEditor
{
    public partial class DataEditor : Form
    {
        public unsafe DataEditor()
        {
            InitializeComponent();
            m_template_list = new List<sTemplate>();
            m_image_list = new List<sImage>();
            // The 16 colour boxes and 16 labels are kept in arrays so that index i addresses slot
            // i; Release walks the same 16 slots.
            m_color_picturebox_list = new PictureBox[16] {
                pictureBox_C1, pictureBox_C2, pictureBox_C3, pictureBox_C4, pictureBox_C5, pictureBox_C6, pictureBox_C7, pictureBox_C8,
                pictureBox_C9, pictureBox_C10, pictureBox_C11, pictureBox_C12, pictureBox_C13, pictureBox_C14, pictureBox_C15, pictureBox_C16 };
            m_color_label_list = new Label[16] {
                label_C1, label_C2, label_C3, label_C4, label_C5, label_C6, label_C7, label_C8,
                label_C9, label_C10, label_C11, label_C12, label_C13, label_C14, label_C15, label_C16 };
            // Icon bitmaps start as null entries, and Release disposes only the ones that are not
            // null.
            m_bmp_icon_list = new Bitmap[16];
            m_rnd = new Random();
            m_pen_frame = new Pen(Color.Black, 2f);
            m_brush_cursor = new SolidBrush(SystemColors.Highlight);
            m_parts_clipboard_data = new sParts();

            // 設定を読み込む
            pINISetting = (CINISetting*)Module1.@new((uint)sizeof(CINISetting));
            // LoadSetting first zeroes the whole record, so a missing or partial settings file
            // leaves both flags at 0 and the folder empty; the form fields below start from those
            // values.
            Module1.LoadSetting(pINISetting);
            m_im_last_directory = Module1.GetIMLastDirectory(pINISetting);
            m_im_trim_flag = pINISetting->m_im_trim_flag;
            m_sc_add_default_flag = pINISetting->m_sc_add_default_flag;
            m_sc_default_parts = pINISetting->m_sc_default_parts;

            ResetData();
            // 新規作成か開くまで編集不可
            EditorEnabled(false);
        }

        /// <summary>
        /// Each Image property is set to null before its bitmap is disposed, so no control is left
        /// holding a disposed bitmap.
        /// </summary>
        private unsafe void Release()
        {
            pictureBox_PartsPreview.Image = null;
            if (m_canvas_parts != null)
            {
                m_canvas_parts.Dispose();
            }
            for (int i = 0; i < 16; i++)
            {
                m_color_picturebox_list[i].Image = null;
                if (m_bmp_icon_list[i] != null)
                {
                    m_bmp_icon_list[i].Dispose();
                }
            }
            m_pen_frame.Dispose();
            m_brush_cursor.Dispose();
            // The pointer is nulled after the record is handed to Module1.delete. SetIMTrimFlag
            // and SetSCAddDefaultFlag write through this pointer, so they must not run after
            // Release.
            Module1.delete(pINISetting);
            pINISetting = null;
        }

        /// <summary>
        /// Writes both the form's copy and the settings record, so a later SaveSetting on
        /// pINISetting would store the new value.
        /// </summary>
        public unsafe void SetIMTrimFlag(int flag)
        {
            m_im_trim_flag = flag;
            pINISetting->m_im_trim_flag = flag;
        }

        public unsafe void SetSCAddDefaultFlag(int flag)
        {
            m_sc_add_default_flag = flag;
            pINISetting->m_sc_add_default_flag = flag;
        }

        /// <summary>
        /// VersionDialog reads this label text to show the version.
        /// </summary>
        public string GetVersionText()
        {
            return label1.Text;
        }

        // プロジェクトファイル読み込み、読めなければnull
        private static ProjectData ReadProject(string path)
        {
            try
            {
                using (StreamReader reader = new StreamReader(path))
                {
                    return (ProjectData)new XmlSerializer(typeof(ProjectData)).Deserialize(reader);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is UnauthorizedAccessException)
            {
                // IO and access errors, and the InvalidOperationException that XmlSerializer
                // raises for XML it cannot map, become null; the callers treat null as "could not
                // read". Any other exception still propagates.
                return null;
            }
        }

        private void WriteProject(ProjectData data)
        {
            // The path is plain concatenation, so m_asset_dir must end with a separator, as Open
            // sets it. An existing project file is replaced.
            using (StreamWriter writer = new StreamWriter(m_asset_dir + ProjectData.FileName))
            {
                new XmlSerializer(typeof(ProjectData)).Serialize(writer, data);
            }
        }

        // 保存
        private void menu_Save_Click(object sender, EventArgs e)
        {
            // Lists and the protect-flag array are assigned by reference rather than copied. This
            // is enough here because they are serialized at once.
            ProjectData data = new ProjectData();
            data.project_name = m_project_name;
            data.asset_priority = m_asset_priority;
            data.asset_id = m_asset_id;
            data.asset_name = m_asset_name;
            data.asset_label = m_asset_label;
            data.asset_version = m_asset_version;
            data.asset_creator_name = m_asset_creator_name;
            data.asset_editor_name = m_asset_editor_name;
            data.asset_description = m_asset_description;
            data.asset_tos = m_asset_tos;
            data.asset_key_code = m_asset_key_code;
            data.asset_protect_flag = m_asset_protect_flag;
            data.template_list = m_template_list;
            data.image_list = m_image_list;
            WriteProject(data);
        }

        // 画像管理の変更をプロジェクトファイルに反映
        public void SaveImageList()
        {
            // Only image_list is replaced, so the other fields keep the values last saved on disk.
            // If the file cannot be read, a full save of every field from the form is done
            // instead.
            ProjectData data = ReadProject(m_asset_dir + ProjectData.FileName);
            if (data == null)
            {
                menu_Save_Click(this, EventArgs.Empty);
                return;
            }
            data.image_list = m_image_list;
            WriteProject(data);
        }

        // 開く
        private void menu_Open_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // The filter lists only files named exactly project.xml.
            dialog.Filter = "プロジェクトファイル(" + ProjectData.FileName + ")|" + ProjectData.FileName;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            ProjectData data = ReadProject(dialog.FileName);
            if (data == null)
            {
                MessageBox.Show("プロジェクトファイルを読み込めませんでした。", "ファイルを開く", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // ResetData runs only after the file has parsed, so a failed read leaves the current
            // project untouched.
            ResetData();
            // Example: "C:\sets\Alpha\project.xml" gives m_asset_dir "C:\sets\Alpha\" (the folder
            // that is packed) and m_root_dir "C:\sets\" (where Export writes the archive).
            m_asset_dir = Path.GetDirectoryName(dialog.FileName) + Path.DirectorySeparatorChar;
            m_root_dir = Path.GetDirectoryName(Path.GetDirectoryName(dialog.FileName)) + Path.DirectorySeparatorChar;

            SetProjectName(data.project_name);
            SetAssetPriority(data.asset_priority);
            SetAssetID(data.asset_id);
            SetAssetName(data.asset_name);
            SetAssetLabel(data.asset_label);
            SetAssetVersion(data.asset_version);
            SetAssetCreatorName(data.asset_creator_name);
            SetAssetEditorName(data.asset_editor_name);
            SetAssetDescription(data.asset_description);
            SetAssetTOS(data.asset_tos);
            SetAssetKeyCode(data.asset_key_code);
            // CopyTo fills the existing array in place. m_asset_protect_flag must already exist
            // and be at least as long as the file's array, or CopyTo throws.
            data.asset_protect_flag.CopyTo(m_asset_protect_flag, 0);

            // The setters address scene t and part p by index, so this relies on AddTemplateData
            // and AddPartsData appending, which puts file item t at list index t.
            for (int t = 0; t < data.template_list.Count; t++)
            {
                sTemplate temp = data.template_list[t];
                AddTemplateData(temp.template_name);
                SetTemplateID(t, temp.id);
                SetTemplateEnabled(t, temp.enabled);
                for (int i = 0; i < temp.template_tag.Length; i++)
                {
                    SetTemplateTag(t, i, temp.template_tag[i]);
                }
                // Exactly 16 thumbnail slots per scene and 32 colour entries per part are read.
                // The file's arrays need at least that many entries, or the indexing throws.
                for (int i = 0; i < 16; i++)
                {
                    SetThumbnailPartsID(t, i, temp.thumbnail_parts[i].id);
                    SetThumbnailPartsRegionID(t, i, temp.thumbnail_parts[i].region_id);
                    SetThumbnailPartsPartNumber(t, i, temp.thumbnail_parts[i].part_number);
                    SetThumbnailPartsColorNumber(t, i, temp.thumbnail_parts[i].color_number);
                }
                for (int p = 0; p < temp.parts_list.Count; p++)
                {
                    sParts parts = temp.parts_list[p];
                    AddPartsData(t, parts.id, parts.parts_name, (int)parts.region_id, parts.draw_priority1, parts.enabled);
                    SetPartsPartNumber(t, p, parts.part_number);
                    SetPartsLayerNum(t, p, parts.layer_num);
                    SetPartsScope(t, p, parts.scope);
                    SetPartsMoveType(t, p, parts.move_type);
                    SetPartsRotationType(t, p, parts.rotation_type);
                    SetPartsScalingType(t, p, parts.scaling_type);
                    SetPartsDefaultColorNum(t, p, parts.default_color_num);
                    SetPartsDrawPriority2(t, p, parts.draw_priority2);
                    for (int c = 0; c < 32; c++)
                    {
                        SetPartsColorIconType(t, p, c, parts.color_icon_type[c]);
                        SetPartsColorIconColor1(t, p, c, parts.color_icon_color1[c]);
                        SetPartsColorIconColor2(t, p, c, parts.color_icon_color2[c]);
                        SetPartsImage1ID(t, p, c, parts.image1_id[c]);
                        SetPartsImage2ID(t, p, c, parts.image2_id[c]);
                    }
                }
            }
            // Images are added after all scenes, then both lists are refreshed once, and editing
            // is enabled last.
            foreach (sImage image in data.image_list)
            {
                AddImageData(image.id, image.path, image.image_type, image.x, image.y, image.width, image.height);
            }

            RefreshTemplateList();
            RefreshImageList();
            EditorEnabled(true);
        }

        // アセットファイル出力
        private unsafe void menu_Export_Click(object sender, EventArgs e)
        {
            // Saving first makes the project.xml inside the packed folder match the current state.
            menu_Save_Click(sender, e);

            // Example: m_root_dir "C:\sets\" and asset name "Alpha" give "C:\sets\Alpha.dxa",
            // which lies outside the packed folder.
            string output_path = m_root_dir + m_asset_name + ".dxa";
            // EncodeArchiveFolder reads its paths and key in the archive's own encoding
            Encoding ansi = Module1.Ansi;
            int result;
            // Each string is given a "\0" so the callee sees zero-terminated bytes. The fixed
            // statements pin the arrays for the length of the call.
            fixed (byte* output = ansi.GetBytes(output_path + "\0"))
            fixed (byte* folder = ansi.GetBytes(m_asset_dir + "\0"))
            fixed (byte* key = ansi.GetBytes(m_asset_key_code + "\0"))
            {
                result = Module1.EncodeArchiveFolder((sbyte*)output, (sbyte*)folder, true, (sbyte*)key);
            }

            // A negative result is taken as failure; zero or above counts as success.
            if (result < 0)
            {
                MessageBox.Show("アセットファイルの出力に失敗しました。", "アセットファイル出力", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBox.Show("アセットファイルを出力しました。\n" + output_path, "アセットファイル出力", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        // テンプレートの並び替え
        private void listView_Template_DragOver(object sender, DragEventArgs e)
        {
            // Only ListViewItem drags are accepted, and only as a move.
            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void listView_Template_DragDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                return;
            }
            ListViewItem drag_item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            Point point = listView_Template.PointToClient(new Point(e.X, e.Y));
            ListViewItem target_item = listView_Template.GetItemAt(point.X, point.Y);
            // A drop on empty space or on the dragged item itself changes nothing.
            if (target_item == null || target_item.Index == drag_item.Index)
            {
                return;
            }

            // リストとm_template_listのインデックスは揃えておく
            int from = drag_item.Index;
            int to = target_item.Index;
            // 開いている名前編集は並び替えの前に閉じる
            listView_Template.Items.Clear();
            sTemplate temp = m_template_list[from];
            m_template_list.RemoveAt(from);
            m_template_list.Insert(to, temp);
            RefreshTemplateList();
            // This selects the moved item at its new index, which depends on RefreshTemplateList
            // refilling the view in m_template_list order.
            listView_Template.Items[to].Selected = true;
        }
    }
}
