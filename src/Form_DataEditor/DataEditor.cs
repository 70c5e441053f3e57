/*
 * Holds the state of a Windows Forms editor window. It declares the controls of its menus,
 * toolbar, two context menus, a parts grid with its columns, template and image lists, and sixteen
 * numbered picture boxes with matching labels. It also declares an imported Win32 scroll bar call
 * and the editor's own fields: asset metadata strings, template and image lists, an sParts value
 * with an enabled flag, and several edit flags. The only logic is DisposeComponents, which
 * releases the component container when one exists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataFormat;
using System.Runtime.InteropServices;
using System.Collections.Generic;


namespace Form_DataEditor
{
	public partial class DataEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Raw pointer to a CINISetting, so this declaration needs the project compiled with unsafe
		/// code allowed. The garbage collector neither tracks nor keeps alive what it points to, so
		/// the target must stay valid, whether unmanaged or pinned, for as long as the form
		/// dereferences it.
		/// </summary>
		internal unsafe CINISetting* pINISetting;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem menu_ts_File;
		private System.Windows.Forms.ToolStripMenuItem menu_New;
		private System.Windows.Forms.ToolStripMenuItem menu_Open;
		private System.Windows.Forms.ToolStripMenuItem menu_Export;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem menu_Quit;
		private System.Windows.Forms.ToolStripMenuItem menu_ts_Edit;
		private System.Windows.Forms.ToolStripMenuItem menu_ts_View;
		private System.Windows.Forms.ToolStripMenuItem menu_ts_Tool;
		private System.Windows.Forms.ToolStripMenuItem menu_AssetSetting;
		private System.Windows.Forms.ToolStripMenuItem menu_ts_Help;
		private System.Windows.Forms.ToolStripMenuItem menu_ShowHelp;
		private System.Windows.Forms.ToolStripMenuItem menu_Version;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStrip_New;
		private System.Windows.Forms.ToolStripButton toolStrip_Open;
		private System.Windows.Forms.ToolStripButton toolStrip_Export;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStrip_AssetSetting;
		private System.Windows.Forms.ToolStripButton toolStrip_ImageManager;
		private System.Windows.Forms.ToolStripButton toolStrip_Save;
		private System.Windows.Forms.ToolStripMenuItem menu_Save;
		private System.Windows.Forms.ContextMenuStrip context_Template;
		private System.Windows.Forms.ToolStripMenuItem ctxTemplate_Add;
		private System.Windows.Forms.ToolStripMenuItem ctxTemplate_Delete;
		private System.Windows.Forms.ToolStripMenuItem ctxTemplate_Rename;
		private System.Windows.Forms.ToolStripMenuItem ctxTemplate_Tag;
		private System.Windows.Forms.ToolStripMenuItem menu_ImageManager;
		private System.Windows.Forms.GroupBox groupBox1;
		private MyDataGridView dataGridView_Parts;
		/// <summary>
		/// Unlike the other controls this list box is public, so code outside the form can reach it
		/// directly.
		/// </summary>
		public System.Windows.Forms.ListBox listBox_Region;
		private System.Windows.Forms.Button button_DeleteParts;
		private System.Windows.Forms.Button button_AddParts;
		private System.Windows.Forms.GroupBox groupBox2;
		private MyListView listView_Template;
		private System.Windows.Forms.ColumnHeader columnHeader5;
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
		private System.Windows.Forms.Label label_C16;
		private System.Windows.Forms.Label label_C15;
		private System.Windows.Forms.Label label_C14;
		private System.Windows.Forms.Label label_C13;
		private System.Windows.Forms.Label label_C12;
		private System.Windows.Forms.Label label_C11;
		private System.Windows.Forms.Label label_C10;
		private System.Windows.Forms.Label label_C9;
		private System.Windows.Forms.Label label_C8;
		private System.Windows.Forms.Label label_C7;
		private System.Windows.Forms.Label label_C6;
		private System.Windows.Forms.Label label_C5;
		private System.Windows.Forms.Label label_C4;
		private System.Windows.Forms.Label label_C3;
		private System.Windows.Forms.Label label_C2;
		private System.Windows.Forms.Label label_C1;
		private System.Windows.Forms.PictureBox pictureBox_PartsPreview;
		private MyListView listView_Image;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.NumericUpDown num_PartsLayerNum;
		private System.Windows.Forms.NumericUpDown num_PartsColorNum;
		private System.Windows.Forms.Button button_Color_Setting;
		private System.Windows.Forms.Button button_DeleteTemplate;
		private System.Windows.Forms.Button button_AddTemplate;
		private System.Windows.Forms.ToolStripMenuItem ctxTemplate_Thumbnail;
		private System.Windows.Forms.ContextMenuStrip context_Parts;
		private System.Windows.Forms.ToolStripMenuItem ctxParts_Add;
		private System.Windows.Forms.ToolStripMenuItem ctxParts_Delete;
		private System.Windows.Forms.ToolStripMenuItem ctxParts_Copy;
		private System.Windows.Forms.ToolStripMenuItem ctxParts_Paste;
		private System.Windows.Forms.ToolStripMenuItem ctxParts_PasteEach;
		private System.Windows.Forms.ToolStripMenuItem ctxParts_PastePartNum;
		private System.Windows.Forms.ToolStripMenuItem ctxParts_PasteLayerNum;
		private System.Windows.Forms.ToolStripMenuItem ctxParts_PasteDP;
		private System.Windows.Forms.ToolStripMenuItem ctxParts_PasteColorSettings;
		private System.Windows.Forms.ToolStripMenuItem ctxParts_PasteImageSettings;
		private System.Windows.Forms.Button button_Thumbnail;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_ID;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Column_Enabled;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_PartsName;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_PartNumber;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Column_Scope;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Column_Move;
		private System.Windows.Forms.DataGridViewComboBoxColumn Column_Layer;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_DP1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_DP2;
		private System.Windows.Forms.ToolStripMenuItem ctxTemplate_Duplicate;
		private System.Windows.Forms.ToolStripMenuItem menu_PartNumber;
		private System.Windows.Forms.ToolStripMenuItem menu_RandomizePartNumber;
		private System.Windows.Forms.ToolStripMenuItem menu_Option;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStrip_Option;

		/// <summary>
		/// Win32 ShowScrollBar: handle is a window handle such as a control's Handle. wBar selects
		/// the horizontal (0), vertical (1), control (2) or both (3) bars. A nonzero bShow shows
		/// the bar and zero hides it. The result is nonzero on success. CharSet.Auto has no effect
		/// because no string is passed.
		/// </summary>
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern int ShowScrollBar(IntPtr handle, int wBar, int bShow);

		/// <summary>
		/// Container for components that need disposal; DisposeComponents releases it and, through
		/// it, the components registered in it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		//ここからオリジナルメンバーと関数
		Random			m_rnd;

		/// <summary>
		/// Bitmap, like the Pen and Brush below, wraps a GDI+ handle. Replacing one of these
		/// without calling Dispose on the old instance leaves its handle alive until finalization.
		/// </summary>
		Bitmap			m_canvas_parts;
		Bitmap[]		m_bmp_icon_list;

		/// <summary>
		/// Array fields start as null, so indexing either one before it is assigned throws
		/// NullReferenceException.
		/// </summary>
		PictureBox[]	m_color_picturebox_list;
		Label[]			m_color_label_list;


		Pen				m_pen_frame;
		Brush			m_brush_cursor;

		string			m_root_dir;
		string			m_asset_dir;

		//アセットに吐き出すデータ
		string			m_project_name;
		/// <summary>
		/// Starts at 0 until assigned, like the other int fields here.
		/// </summary>
		int				m_asset_priority;
		string			m_asset_id;
		string			m_asset_name;
		string			m_asset_label;
		string			m_asset_version;
		string			m_asset_creator_name;
		string			m_asset_editor_name;
		string			m_asset_description;
		string			m_asset_tos;
		string			m_asset_key_code;
		/// <summary>
		/// Null until assigned, so reading an element before then throws rather than returning
		/// false.
		/// </summary>
		bool[]			m_asset_protect_flag;

		/// <summary>
		/// Both lists start as null and must be constructed before Add or Count is used.
		/// </summary>
		List<sTemplate>	m_template_list;
		List<sImage>	m_image_list;

		/// <summary>
		/// Paired with m_parts_clipboard_data; as a bool field it starts false.
		/// </summary>
		bool			m_parts_clipboard_enabled;
		sParts			m_parts_clipboard_data;

		string			m_last_parts_name;
		/// <summary>
		/// These bool flags all start false until code sets them.
		/// </summary>
		bool			m_row_enter_flag;
		bool			m_new_row_flag;
		bool			m_template_add_flag;
		bool			m_edit_image_list_flag;
		bool			m_check_image_list_flag;

		bool			m_parts_list_focused;

		bool			m_image_list_enabled;

		string			m_im_last_directory;

		/// <summary>
		/// Declared as int rather than bool, so any stored value is possible, not only 0 or 1; it
		/// starts at 0.
		/// </summary>
		int				m_im_trim_flag;

		/// <summary>
		/// Both start at 0 until assigned.
		/// </summary>
		int				m_sc_add_default_flag;
		int				m_sc_default_parts;

		private void DisposeComponents()
		{
			// The null check covers a form whose container was never created; calling Dispose on a
			// null field would throw NullReferenceException.
			if( components != null ){
				components.Dispose();
			}
		}
	}
}
