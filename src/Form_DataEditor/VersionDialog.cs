/*
 * On Shown, the label shows the owner window's title and, on the next line, the text of the
 * DataEditor's version label. OK closes the dialog. Owner must be a DataEditor.
 */
using System;
using System.Windows.Forms;

namespace Form_DataEditor
{
   /// <summary>
   /// The program's name and version, as the main window holds them.
   /// </summary>
   public class VersionDialog : Form
   {
      public Label label_Version;
      private Button button_OK;

      public VersionDialog()
      {
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         this.label_Version = new System.Windows.Forms.Label();
         this.button_OK = new System.Windows.Forms.Button();
         this.SuspendLayout();
         this.label_Version.Location = new System.Drawing.Point(12, 12);
         this.label_Version.Size = new System.Drawing.Size(296, 40);
         this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.button_OK.Location = new System.Drawing.Point(233, 60);
         this.button_OK.Size = new System.Drawing.Size(75, 23);
         this.button_OK.Text = "OK";
         this.AcceptButton = this.button_OK;
         this.ClientSize = new System.Drawing.Size(320, 95);
         this.Controls.Add(this.label_Version);
         this.Controls.Add(this.button_OK);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "バージョン情報";
         this.Shown += new System.EventHandler(this.VersionDialog_Shown);
         this.ResumeLayout(false);
      }

      private void VersionDialog_Shown(object sender, EventArgs e)
      {
         DataEditor owner = (DataEditor)this.Owner;
         this.label_Version.Text = owner.Text + "\n" + owner.GetVersionText();
      }
   }
}
