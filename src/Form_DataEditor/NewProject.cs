/*
 * Collects a set name and a target folder. Each change to the name rewrites the folder box as the
 * current folder plus the name, so a hand edit of the folder holds only until the name changes
 * again. OK refuses an empty name. The caller reads the folder split in two: the parent folder and
 * the set's folder name.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Form_DataEditor
{
   /// <summary>
   /// Asks for the new set's name and the folder that will hold it. The folder box follows the
   /// name (current folder + name) until the user edits it.
   /// </summary>
   public class NewProject : Form
   {
      public TextBox textBox_SetName;
      public TextBox textBox_Directory;
      private Label label1;
      private Label label2;
      private Button button_OK;
      private Button button_Cancel;
      private string m_current_dir = "";

      public NewProject()
      {
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         this.label1 = new System.Windows.Forms.Label();
         this.textBox_SetName = new System.Windows.Forms.TextBox();
         this.label2 = new System.Windows.Forms.Label();
         this.textBox_Directory = new System.Windows.Forms.TextBox();
         this.button_OK = new System.Windows.Forms.Button();
         this.button_Cancel = new System.Windows.Forms.Button();
         this.SuspendLayout();
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(12, 15);
         this.label1.Text = "素材集名";
         this.textBox_SetName.Location = new System.Drawing.Point(80, 12);
         this.textBox_SetName.MaxLength = 16;
         this.textBox_SetName.Size = new System.Drawing.Size(380, 19);
         this.textBox_SetName.TextChanged += new System.EventHandler(this.textBox_SetName_TextChanged);
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(12, 44);
         this.label2.Text = "保存先";
         this.textBox_Directory.Location = new System.Drawing.Point(80, 41);
         this.textBox_Directory.Size = new System.Drawing.Size(380, 19);
         this.button_OK.Location = new System.Drawing.Point(304, 74);
         this.button_OK.Size = new System.Drawing.Size(75, 23);
         this.button_OK.Text = "OK";
         this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
         this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.button_Cancel.Location = new System.Drawing.Point(385, 74);
         this.button_Cancel.Size = new System.Drawing.Size(75, 23);
         this.button_Cancel.Text = "キャンセル";
         this.AcceptButton = this.button_OK;
         this.CancelButton = this.button_Cancel;
         this.ClientSize = new System.Drawing.Size(472, 109);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.textBox_SetName);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.textBox_Directory);
         this.Controls.Add(this.button_OK);
         this.Controls.Add(this.button_Cancel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "新規作成";
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      /// <summary>
      /// The name is appended by plain concatenation, so dir needs a trailing separator for the
      /// result to be a folder inside it.
      /// </summary>
      public void SetCurrentDir(string dir)
      {
         m_current_dir = dir;
      }

      // 素材集のフォルダを置くフォルダ（区切り文字で終わる）
      public string GetDTSDirectory()
      {
         // Trimming first keeps a trailing separator from emptying the name. Example:
         // "C:\sets\Alpha\" is trimmed to "C:\sets\Alpha", which gives "C:\sets\" here and "Alpha"
         // from GetDTSName.
         return Path.GetDirectoryName(this.textBox_Directory.Text.TrimEnd(Path.DirectorySeparatorChar)) + Path.DirectorySeparatorChar;
      }

      // 素材集のフォルダ名
      public string GetDTSName()
      {
         return Path.GetFileName(this.textBox_Directory.Text.TrimEnd(Path.DirectorySeparatorChar));
      }

      private void textBox_SetName_TextChanged(object sender, EventArgs e)
      {
         this.textBox_Directory.Text = m_current_dir + this.textBox_SetName.Text;
      }

      private void button_OK_Click(object sender, EventArgs e)
      {
         if (this.textBox_SetName.Text == "")
         {
            MessageBox.Show("素材集名を入力してください。", "素材集名の未入力", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
         }
         this.DialogResult = DialogResult.OK;
         this.Close();
      }
   }
}
