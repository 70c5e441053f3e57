/*
 * Holds context-menu, list-view, grid-layout and disposal handlers for the data editor form.
 * Pasting image settings copies both 32-entry image ID arrays from the stored parts clipboard into
 * every selected part of the selected template, then redraws the parts grid and labels. Column
 * resize handlers pin list-view widths, and disposal releases components before the base form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Form_DataEditor
{
	public partial class DataEditor : Form
	{

		#region Menu Buttons
		// Context Menu - Parts List
		private void ctxParts_PasteImageSettings_Click(System.Object sender, System.EventArgs e)
		{
			// Does nothing unless the clipboard is enabled, the grid has rows and exactly one
			// template is selected.
			if (m_parts_clipboard_enabled && dataGridView_Parts.Rows.Count > 0 && listView_Template.SelectedItems.Count == 1)
			{
				int template_no = listView_Template.SelectedItems[0].Index;
				uint parts_id;
				int parts_menu_index;
				int image_no;

				foreach (DataGridViewRow dataGridViewRow1 in dataGridView_Parts.SelectedRows)
				{
					template_no = listView_Template.SelectedItems[0].Index;
					// The first cell holds the part ID as hex text, e.g. "1A" parses to 26, which
					// is then mapped to that part's index in the template's parts list.
					parts_id = Convert.ToUInt32(dataGridViewRow1.Cells[0].Value.ToString(), 16);
					parts_menu_index = GetPartsIndexByID(template_no, parts_id);

					// Copy over image_id properties
					for (image_no = 0; image_no < 32; image_no++)
					{
						// Both image ID arrays are copied entry by entry, so each target part ends
						// up holding the same 32 values as the clipboard.
						var ParamValue0 = m_parts_clipboard_data.image1_id;
						m_template_list[template_no].parts_list[parts_menu_index].image1_id[image_no] = ParamValue0[image_no];
						var ParamValue1 = m_parts_clipboard_data.image2_id;
						m_template_list[template_no].parts_list[parts_menu_index].image2_id[image_no] = ParamValue1[image_no];
					}
				}

				// The first selected row's index is passed to both refresh calls as the row to
				// show.
				int current_parts_index = dataGridView_Parts.SelectedRows[0].Index;
				// Update the datagridview (parts_list_table)
				RefreshPartsList(current_parts_index);
				// Updated the color and icon labels
				RefreshColorIconLabels(current_parts_index);
			}
		}

		// Context Menu - Parts List
		private void ctxParts_Delete_Click(System.Object sender, System.EventArgs e)
		{
			// Equivalent to button_DeleteParts_Click()
			button_DeleteParts_Click(sender, e);
		}

		#endregion

		private void listView_Template_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
		{
			// Restoring the current width and cancelling stops users from resizing columns.
			e.NewWidth = listView_Template.Columns[e.ColumnIndex].Width;
			e.Cancel = true;
		}

		private void listView_Image_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
		{
			e.NewWidth = listView_Image.Columns[e.ColumnIndex].Width;
			e.Cancel = true;
		}
		private void dataGridView_Parts_Layout(object sender, LayoutEventArgs e)
		{
			// Reapplied on each layout pass, so copying grid cells to the clipboard stays
			// disabled.
			dataGridView_Parts.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// base.Dispose still runs if DisposeComponents throws.
					DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// Without disposing, DisposeComponents is skipped and only the base form's cleanup
				// runs.
				base.Dispose(disposing);
			}
		}
	}

}
