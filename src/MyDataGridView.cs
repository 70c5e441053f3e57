/*
 * ProcessDataGridViewKey routes F2 to ProcessF2Key, which runs the base F2 handling first and then
 * selects all the text in a visible text box editor.
 */
using System.Windows.Forms;

namespace Form_DataEditor
{
public class MyDataGridView : DataGridView
{
    protected bool ProcessF2Key( Keys keyData)
    {
		bool ret;

        // リスト全選択
        ret=base.ProcessF2Key(keyData);
		if(this.EditingControl!=null){
			if(this.EditingControl.Visible){
				// This is an exact type match, so a control derived from this editor class is left
				// without a selection.
				if(this.EditingControl.GetType()==typeof(DataGridViewTextBoxEditingControl)){
					((DataGridViewTextBoxEditingControl)this.EditingControl).SelectAll();
				}
			}
		}

		return	ret;
    }

    protected override bool ProcessDataGridViewKey( KeyEventArgs e )
    {
		if(e.KeyCode==Keys.F2){
        	bool ret = ProcessF2Key(e.KeyCode);
        	return ret;
		}else{
        	bool ret = base.ProcessDataGridViewKey(e);
        	return ret;
		}
    }
}
}
