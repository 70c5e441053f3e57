/*
 * Shows the two option flags as check boxes. On Shown they are read from the owning DataEditor,
 * where 1 means checked. OK writes 1 or 0 back through the owner's setters, which also update its
 * settings record. Cancel only sets DialogResult and writes nothing.
 */
using System;
using System.Windows.Forms;

namespace Form_DataEditor
{
   /// <summary>
   /// The editor's options. OK writes them to the owning DataEditor and its settings object.
   /// </summary>
   public class EditorOption : Form
   {
      public CheckBox checkBox_TrimFlag;
      public CheckBox checkBox_AddDefaultFlag;
      private Button button_OK;
      private Button button_Cancel;

      public EditorOption()
      {
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         this.checkBox_TrimFlag = new System.Windows.Forms.CheckBox();
         this.checkBox_AddDefaultFlag = new System.Windows.Forms.CheckBox();
         this.button_OK = new System.Windows.Forms.Button();
         this.button_Cancel = new System.Windows.Forms.Button();
         this.SuspendLayout();
         this.checkBox_TrimFlag.AutoSize = true;
         this.checkBox_TrimFlag.Location = new System.Drawing.Point(12, 12);
         this.checkBox_TrimFlag.Text = "32bitPNG画像の登録時に透明な余白を取り除く";
         this.checkBox_AddDefaultFlag.AutoSize = true;
         this.checkBox_AddDefaultFlag.Location = new System.Drawing.Point(12, 38);
         this.checkBox_AddDefaultFlag.Text = "シーン追加時にデフォルトのパーツを追加する";
         this.button_OK.Location = new System.Drawing.Point(234, 72);
         this.button_OK.Size = new System.Drawing.Size(75, 23);
         this.button_OK.Text = "OK";
         this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
         this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.button_Cancel.Location = new System.Drawing.Point(315, 72);
         this.button_Cancel.Size = new System.Drawing.Size(75, 23);
         this.button_Cancel.Text = "キャンセル";
         this.AcceptButton = this.button_OK;
         this.CancelButton = this.button_Cancel;
         this.ClientSize = new System.Drawing.Size(402, 107);
         this.Controls.Add(this.checkBox_TrimFlag);
         this.Controls.Add(this.checkBox_AddDefaultFlag);
         this.Controls.Add(this.button_OK);
         this.Controls.Add(this.button_Cancel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "オプション";
         this.Shown += new System.EventHandler(this.EditorOption_Shown);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private void EditorOption_Shown(object sender, EventArgs e)
      {
         // Owner must be a DataEditor when the dialog is shown; otherwise this cast or the calls
         // after it throw.
         DataEditor owner = (DataEditor)this.Owner;
         this.checkBox_TrimFlag.Checked = owner.GetIMTrimFlag() == 1;
         this.checkBox_AddDefaultFlag.Checked = owner.GetSCAddDefaultFlag() == 1;
      }

      private void button_OK_Click(object sender, EventArgs e)
      {
         DataEditor owner = (DataEditor)this.Owner;
         owner.SetIMTrimFlag(this.checkBox_TrimFlag.Checked ? 1 : 0);
         owner.SetSCAddDefaultFlag(this.checkBox_AddDefaultFlag.Checked ? 1 : 0);
         this.DialogResult = DialogResult.OK;
         this.Close();
      }
   }
}
