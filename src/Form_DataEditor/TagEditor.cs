/*
 * Holds ten tag boxes for the scene chosen with SetTemplateIndex, which must be called before the
 * dialog is shown. On Shown, each box is filled from the owning DataEditor's tag for that scene.
 * OK writes all ten back in order. Owner must be a DataEditor.
 */
using System;
using System.Windows.Forms;

namespace Form_DataEditor
{
   /// <summary>
   /// Edits the ten tags of one scene. OK writes them back; Cancel writes nothing.
   /// </summary>
   public class TagEditor : Form
   {
      public TextBox[] textBox_Tag;
      private Button button_OK;
      private Button button_Cancel;
      private int m_template_index;

      public TagEditor()
      {
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         this.textBox_Tag = new System.Windows.Forms.TextBox[10];
         this.button_OK = new System.Windows.Forms.Button();
         this.button_Cancel = new System.Windows.Forms.Button();
         this.SuspendLayout();
         for (int i = 0; i < 10; i++)
         {
            Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, 15 + i * 26);
            label.Text = "タグ" + (i + 1);
            this.textBox_Tag[i] = new System.Windows.Forms.TextBox();
            this.textBox_Tag[i].Location = new System.Drawing.Point(60, 12 + i * 26);
            this.textBox_Tag[i].Size = new System.Drawing.Size(240, 19);
            this.Controls.Add(label);
            this.Controls.Add(this.textBox_Tag[i]);
         }
         this.button_OK.Location = new System.Drawing.Point(144, 274);
         this.button_OK.Size = new System.Drawing.Size(75, 23);
         this.button_OK.Text = "OK";
         this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
         this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.button_Cancel.Location = new System.Drawing.Point(225, 274);
         this.button_Cancel.Size = new System.Drawing.Size(75, 23);
         this.button_Cancel.Text = "キャンセル";
         this.AcceptButton = this.button_OK;
         this.CancelButton = this.button_Cancel;
         this.ClientSize = new System.Drawing.Size(312, 309);
         this.Controls.Add(this.button_OK);
         this.Controls.Add(this.button_Cancel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "タグ設定";
         this.Shown += new System.EventHandler(this.TagEditor_Shown);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      public void SetTemplateIndex(int index)
      {
         m_template_index = index;
      }

      private void TagEditor_Shown(object sender, EventArgs e)
      {
         DataEditor owner = (DataEditor)this.Owner;
         for (int i = 0; i < 10; i++)
         {
            this.textBox_Tag[i].Text = owner.GetTemplateTag(m_template_index, i);
         }
      }

      private void button_OK_Click(object sender, EventArgs e)
      {
         DataEditor owner = (DataEditor)this.Owner;
         // All ten tags are written back, including unchanged and empty ones.
         for (int i = 0; i < 10; i++)
         {
            owner.SetTemplateTag(m_template_index, i, this.textBox_Tag[i].Text);
         }
         this.DialogResult = DialogResult.OK;
         this.Close();
      }
   }
}
