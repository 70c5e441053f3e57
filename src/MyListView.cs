/*
 * Swallows message 8 so the base ListView never handles it, and passes every other message
 * through.
 */
using System.Windows.Forms;

namespace Form_DataEditor
{
    public class MyListView : ListView
    {
        protected override void WndProc(ref Message m)
        {
			// 8 = WM_KILLFOCUS
			if(m.Msg==8){
				//No Operation
			}else{
            	base.WndProc(ref m);
			}
        }
    }
}
