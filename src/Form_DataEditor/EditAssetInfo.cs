/*
 * Shows an asset's metadata for editing in a fixed-size dialog, with the owning DataEditor form as
 * the only source and destination of the data. When the dialog is shown, it copies each value from
 * the owner through getter calls into the text boxes. On OK, it validates the fields in a fixed
 * order and stops at the first failure. Only when every check passes does it write all values back
 * through the owner's setters and close with DialogResult.OK. The dialog therefore has to be shown
 * with a DataEditor as its Owner, and Cancel closes it without writing anything.
 */
using System;
using System.Windows.Forms;

namespace Form_DataEditor
{
   /// <summary>
   /// A modal editor form. Its public text boxes can also be read by the caller after the dialog
   /// closes.
   /// </summary>
   public class EditAssetInfo : Form
   {


      private PictureBox pictureBox_Preview;
      private PictureBox pictureBox_Overlay;
      public TextBox textBox_AssetVersion;
      private Label label7;
      public TextBox textBox_AssetEditorName;
      private Label label6;
      public TextBox textBox_AssetCreatorName;
      private Label label5;
      public TextBox textBox_AssetID;
      public TextBox textBox_ProjectName;
      private Label label3;
      private Label label1;
      private Button button_Cancel;
      private Button button_OK;
      public TextBox textBox_AssetName;
      private Label label2;
      private Button button_IDEdit;
      private Button button_EditCreatorName;
      private Button button_EditKeyCode;
      public TextBox textBox_AssetDescription;
      private Label label4;
      public TextBox textBox_AssetTOS;
      private Label label8;
      private Button button_EditTOS;
      public TextBox textBox_AssetLabel;
      private Label label9;
      private Button button1;
      /// <summary>
      /// Disposed by Final during Dispose(true), and only when it is non-null.
      /// </summary>
      private System.ComponentModel.Container components;

      /// <summary>
      /// If building the controls throws, the half-built form is disposed before the exception is
      /// rethrown, so partly created controls are not left behind.
      /// </summary>
      public EditAssetInfo()
      {
         try
         {
            InitializeComponent();
         }
         catch
         {
            base.Dispose(true);
            throw;
         }
      }

      /// <summary>
      /// Called only from Dispose(true), inside a try block whose finally still runs base.Dispose.
      /// </summary>
      private void Final()
      {
         if (components != null)
         {
            components.Dispose();
         }
      }

      /// <summary>
      /// Builds and lays out the controls and hooks the OK click and Shown events. The project name
      /// and ID boxes are disabled, so their text comes only from the owner. MaxLength caps typing
      /// at 16 characters for the short fields, 8 for the ID, 500 for the description and 1000 for
      /// the terms text. Cancel carries DialogResult.Cancel, but OK does not, so a failed
      /// validation leaves the form open.
      /// </summary>
      private void InitializeComponent()
      {
         this.pictureBox_Preview = new System.Windows.Forms.PictureBox();
         this.pictureBox_Overlay = new System.Windows.Forms.PictureBox();
         this.textBox_AssetVersion = new System.Windows.Forms.TextBox();
         this.label7 = new System.Windows.Forms.Label();
         this.textBox_AssetEditorName = new System.Windows.Forms.TextBox();
         this.label6 = new System.Windows.Forms.Label();
         this.textBox_AssetCreatorName = new System.Windows.Forms.TextBox();
         this.label5 = new System.Windows.Forms.Label();
         this.textBox_AssetID = new System.Windows.Forms.TextBox();
         this.textBox_ProjectName = new System.Windows.Forms.TextBox();
         this.label3 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.button_Cancel = new System.Windows.Forms.Button();
         this.button_OK = new System.Windows.Forms.Button();
         this.textBox_AssetName = new System.Windows.Forms.TextBox();
         this.label2 = new System.Windows.Forms.Label();
         this.button_IDEdit = new System.Windows.Forms.Button();
         this.button_EditCreatorName = new System.Windows.Forms.Button();
         this.button_EditKeyCode = new System.Windows.Forms.Button();
         this.textBox_AssetDescription = new System.Windows.Forms.TextBox();
         this.label4 = new System.Windows.Forms.Label();
         this.textBox_AssetTOS = new System.Windows.Forms.TextBox();
         this.label8 = new System.Windows.Forms.Label();
         this.button_EditTOS = new System.Windows.Forms.Button();
         this.textBox_AssetLabel = new System.Windows.Forms.TextBox();
         this.label9 = new System.Windows.Forms.Label();
         this.button1 = new System.Windows.Forms.Button();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Overlay)).BeginInit();
         this.SuspendLayout();
         // 
         // pictureBox_Preview
         // 
         this.pictureBox_Preview.BackColor = System.Drawing.Color.Transparent;
         this.pictureBox_Preview.Location = new System.Drawing.Point(0, 0);
         this.pictureBox_Preview.Name = "pictureBox_Preview";
         this.pictureBox_Preview.Size = new System.Drawing.Size(12800, 12800);
         this.pictureBox_Preview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
         this.pictureBox_Preview.TabIndex = 0;
         this.pictureBox_Preview.TabStop = false;
         // 
         // pictureBox_Overlay
         // 
         this.pictureBox_Overlay.BackColor = System.Drawing.Color.Transparent;
         this.pictureBox_Overlay.Location = new System.Drawing.Point(0, 0);
         this.pictureBox_Overlay.Name = "pictureBox_Overlay";
         this.pictureBox_Overlay.Size = new System.Drawing.Size(12800, 12800);
         this.pictureBox_Overlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
         this.pictureBox_Overlay.TabIndex = 1;
         this.pictureBox_Overlay.TabStop = false;
         // 
         // textBox_AssetVersion
         // 
         this.textBox_AssetVersion.Location = new System.Drawing.Point(93, 165);
         this.textBox_AssetVersion.MaxLength = 16;
         this.textBox_AssetVersion.Name = "textBox_AssetVersion";
         this.textBox_AssetVersion.Size = new System.Drawing.Size(152, 19);
         this.textBox_AssetVersion.TabIndex = 11;
         // 
         // label7
         // 
         this.label7.AutoSize = true;
         this.label7.Location = new System.Drawing.Point(19, 169);
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size(52, 12);
         this.label7.TabIndex = 10;
         this.label7.Text = "バージョン:";
         // 
         // textBox_AssetEditorName
         // 
         this.textBox_AssetEditorName.Location = new System.Drawing.Point(93, 237);
         this.textBox_AssetEditorName.MaxLength = 16;
         this.textBox_AssetEditorName.Name = "textBox_AssetEditorName";
         this.textBox_AssetEditorName.Size = new System.Drawing.Size(152, 19);
         this.textBox_AssetEditorName.TabIndex = 16;
         // 
         // label6
         // 
         this.label6.AutoSize = true;
         this.label6.Location = new System.Drawing.Point(19, 241);
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size(43, 12);
         this.label6.TabIndex = 15;
         this.label6.Text = "編集者:";
         // 
         // textBox_AssetCreatorName
         // 
         this.textBox_AssetCreatorName.Location = new System.Drawing.Point(93, 201);
         this.textBox_AssetCreatorName.MaxLength = 16;
         this.textBox_AssetCreatorName.Name = "textBox_AssetCreatorName";
         this.textBox_AssetCreatorName.Size = new System.Drawing.Size(152, 19);
         this.textBox_AssetCreatorName.TabIndex = 13;
         // 
         // label5
         // 
         this.label5.AutoSize = true;
         this.label5.Location = new System.Drawing.Point(19, 205);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(43, 12);
         this.label5.TabIndex = 12;
         this.label5.Text = "作成者:";
         // 
         // textBox_AssetID
         // 
         this.textBox_AssetID.Enabled = false;
         this.textBox_AssetID.Location = new System.Drawing.Point(93, 57);
         this.textBox_AssetID.MaxLength = 8;
         this.textBox_AssetID.Name = "textBox_AssetID";
         this.textBox_AssetID.Size = new System.Drawing.Size(152, 19);
         this.textBox_AssetID.TabIndex = 3;
         // 
         // textBox_ProjectName
         // 
         this.textBox_ProjectName.Enabled = false;
         this.textBox_ProjectName.Location = new System.Drawing.Point(93, 21);
         this.textBox_ProjectName.MaxLength = 16;
         this.textBox_ProjectName.Name = "textBox_ProjectName";
         this.textBox_ProjectName.Size = new System.Drawing.Size(152, 19);
         this.textBox_ProjectName.TabIndex = 1;
         // 
         // label3
         // 
         this.label3.AutoSize = true;
         this.label3.Location = new System.Drawing.Point(19, 61);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(67, 12);
         this.label3.TabIndex = 2;
         this.label3.Text = "素材セットID:";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(19, 25);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(70, 12);
         this.label1.TabIndex = 0;
         this.label1.Text = "プロジェクト名:";
         // 
         // button_Cancel
         // 
         this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.button_Cancel.Location = new System.Drawing.Point(549, 303);
         this.button_Cancel.Name = "button_Cancel";
         this.button_Cancel.Size = new System.Drawing.Size(76, 23);
         this.button_Cancel.TabIndex = 24;
         this.button_Cancel.Text = "キャンセル";
         this.button_Cancel.UseVisualStyleBackColor = true;
         // 
         // button_OK
         // 
         this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.button_OK.Location = new System.Drawing.Point(468, 303);
         this.button_OK.Name = "button_OK";
         this.button_OK.Size = new System.Drawing.Size(76, 23);
         this.button_OK.TabIndex = 23;
         this.button_OK.Text = "OK";
         this.button_OK.UseVisualStyleBackColor = true;
         this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
         // 
         // textBox_AssetName
         // 
         this.textBox_AssetName.Location = new System.Drawing.Point(93, 93);
         this.textBox_AssetName.MaxLength = 16;
         this.textBox_AssetName.Name = "textBox_AssetName";
         this.textBox_AssetName.Size = new System.Drawing.Size(152, 19);
         this.textBox_AssetName.TabIndex = 6;
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(19, 97);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(43, 12);
         this.label2.TabIndex = 5;
         this.label2.Text = "識別名:";
         // 
         // button_IDEdit
         // 
         this.button_IDEdit.Location = new System.Drawing.Point(251, 56);
         this.button_IDEdit.Name = "button_IDEdit";
         this.button_IDEdit.Size = new System.Drawing.Size(42, 23);
         this.button_IDEdit.TabIndex = 4;
         this.button_IDEdit.Text = "変更";
         this.button_IDEdit.UseVisualStyleBackColor = true;
         this.button_IDEdit.Visible = false;
         // 
         // button_EditCreatorName
         // 
         this.button_EditCreatorName.Location = new System.Drawing.Point(251, 199);
         this.button_EditCreatorName.Name = "button_EditCreatorName";
         this.button_EditCreatorName.Size = new System.Drawing.Size(42, 23);
         this.button_EditCreatorName.TabIndex = 14;
         this.button_EditCreatorName.Text = "変更";
         this.button_EditCreatorName.UseVisualStyleBackColor = true;
         this.button_EditCreatorName.Visible = false;
         // 
         // button_EditKeyCode
         // 
         this.button_EditKeyCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.button_EditKeyCode.Location = new System.Drawing.Point(21, 303);
         this.button_EditKeyCode.Name = "button_EditKeyCode";
         this.button_EditKeyCode.Size = new System.Drawing.Size(99, 23);
         this.button_EditKeyCode.TabIndex = 22;
         this.button_EditKeyCode.Text = "パスワード設定";
         this.button_EditKeyCode.UseVisualStyleBackColor = true;
         this.button_EditKeyCode.Visible = false;
         this.button_EditKeyCode.Click += new System.EventHandler(this.button_EditKeyCode_Click);
         // 
         // textBox_AssetDescription
         // 
         this.textBox_AssetDescription.Location = new System.Drawing.Point(330, 49);
         this.textBox_AssetDescription.MaxLength = 500;
         this.textBox_AssetDescription.Multiline = true;
         this.textBox_AssetDescription.Name = "textBox_AssetDescription";
         this.textBox_AssetDescription.Size = new System.Drawing.Size(296, 50);
         this.textBox_AssetDescription.TabIndex = 18;
         // 
         // label4
         // 
         this.label4.AutoSize = true;
         this.label4.Location = new System.Drawing.Point(328, 25);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(31, 12);
         this.label4.TabIndex = 17;
         this.label4.Text = "説明:";
         // 
         // textBox_AssetTOS
         // 
         this.textBox_AssetTOS.Location = new System.Drawing.Point(330, 179);
         this.textBox_AssetTOS.MaxLength = 1000;
         this.textBox_AssetTOS.Multiline = true;
         this.textBox_AssetTOS.Name = "textBox_AssetTOS";
         this.textBox_AssetTOS.Size = new System.Drawing.Size(296, 100);
         this.textBox_AssetTOS.TabIndex = 20;
         // 
         // label8
         // 
         this.label8.AutoSize = true;
         this.label8.Location = new System.Drawing.Point(328, 157);
         this.label8.Name = "label8";
         this.label8.Size = new System.Drawing.Size(55, 12);
         this.label8.TabIndex = 19;
         this.label8.Text = "利用規約:";
         // 
         // button_EditTOS
         // 
         this.button_EditTOS.Location = new System.Drawing.Point(584, 152);
         this.button_EditTOS.Name = "button_EditTOS";
         this.button_EditTOS.Size = new System.Drawing.Size(42, 23);
         this.button_EditTOS.TabIndex = 21;
         this.button_EditTOS.Text = "変更";
         this.button_EditTOS.UseVisualStyleBackColor = true;
         this.button_EditTOS.Visible = false;
         // 
         // textBox_AssetLabel
         // 
         this.textBox_AssetLabel.Location = new System.Drawing.Point(93, 129);
         this.textBox_AssetLabel.MaxLength = 16;
         this.textBox_AssetLabel.Name = "textBox_AssetLabel";
         this.textBox_AssetLabel.Size = new System.Drawing.Size(152, 19);
         this.textBox_AssetLabel.TabIndex = 9;
         // 
         // label9
         // 
         this.label9.AutoSize = true;
         this.label9.Location = new System.Drawing.Point(19, 133);
         this.label9.Name = "label9";
         this.label9.Size = new System.Drawing.Size(43, 12);
         this.label9.TabIndex = 8;
         this.label9.Text = "表示名:";
         // 
         // button1
         // 
         this.button1.Location = new System.Drawing.Point(251, 91);
         this.button1.Name = "button1";
         this.button1.Size = new System.Drawing.Size(42, 23);
         this.button1.TabIndex = 7;
         this.button1.Text = "変更";
         this.button1.UseVisualStyleBackColor = true;
         this.button1.Visible = false;
         // 
         // EditAssetInfo
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(642, 338);
         this.Controls.Add(this.button1);
         this.Controls.Add(this.textBox_AssetLabel);
         this.Controls.Add(this.label9);
         this.Controls.Add(this.button_EditTOS);
         this.Controls.Add(this.textBox_AssetTOS);
         this.Controls.Add(this.label8);
         this.Controls.Add(this.textBox_AssetDescription);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.button_EditKeyCode);
         this.Controls.Add(this.button_EditCreatorName);
         this.Controls.Add(this.button_IDEdit);
         this.Controls.Add(this.textBox_AssetName);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.button_Cancel);
         this.Controls.Add(this.button_OK);
         this.Controls.Add(this.textBox_AssetVersion);
         this.Controls.Add(this.label7);
         this.Controls.Add(this.textBox_AssetEditorName);
         this.Controls.Add(this.label6);
         this.Controls.Add(this.textBox_AssetCreatorName);
         this.Controls.Add(this.label5);
         this.Controls.Add(this.textBox_AssetID);
         this.Controls.Add(this.textBox_ProjectName);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.label1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.Name = "EditAssetInfo";
         this.ShowIcon = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "素材情報編集";
         this.Shown += new System.EventHandler(this.EditAssetInfo_Shown);
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Overlay)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      /// <summary>
      /// Runs each time the dialog is shown, so the boxes are refilled from the owner's current
      /// values. The cast throws if Owner is not a DataEditor.
      /// </summary>
      private void EditAssetInfo_Shown(object sender, EventArgs e)
      {
         DataEditor owner = (DataEditor)this.Owner;
         this.ClearComboBox();
         this.InitComboBox();
         this.textBox_ProjectName.Text = owner.GetProjectName();
         this.textBox_AssetID.Text = owner.GetAssetID();
         this.textBox_AssetName.Text = owner.GetAssetName();
         this.textBox_AssetLabel.Text = owner.GetAssetLabel();
         this.textBox_AssetVersion.Text = owner.GetAssetVersion();
         this.textBox_AssetCreatorName.Text = owner.GetAssetCreatorName();
         this.textBox_AssetEditorName.Text = owner.GetAssetEditorName();
         this.textBox_AssetDescription.Text = owner.GetAssetDescription();
         this.textBox_AssetTOS.Text = owner.GetAssetTOS();
      }

      private void ClearComboBox()
      {
      }

      private void InitComboBox()
      {
      }

      /// <summary>
      /// Returns true only for a non-empty string whose every character is 0-9, a-f or A-F. For
      /// example, "1A2f" gives true, while "12G" and "" give false.
      /// </summary>
      private bool IsHexString(string str)
      {
         if (String.IsNullOrEmpty(str) == true)
         {
            return false;
         }

         for (int i = 0; i < str.Length; i++)
         {
            char c = str[i];
            if (System.Uri.IsHexDigit(c) == false)
            {
               return false;
            }
         }
         return true;
      }

      /// <summary>
      /// Each check shows a warning and returns without closing. For the text fields, every
      /// forbidden substring is removed with Replace and the result is compared with the original.
      /// If anything was removed, the stripped text is written back into the box, so pressing OK
      /// again can succeed. For example, "a/b" becomes "ab".
      /// </summary>
      private void button_OK_Click(object sender, EventArgs e)
      {

         bool unicode = true;

         string[] invalidWord =
         {   "\\",
             "%",
             "|",
             "*",
             "/",
             "%",
             "?",
             "<",
             ">",
             ";",
             ":",
             "\"",
             ","
         };

         var owner = (DataEditor)this.Owner;
         // This check must come first: Convert.ToUInt32 below would throw on non-hex text.
         if (this.IsHexString(this.textBox_AssetID.Text) == false)
         {
            MessageBox.Show("IDは16進数で入力してください。", "不正なID", MessageBoxButtons.OK, MessageBoxIcon.Warning);
         }
         else if (Convert.ToUInt32(this.textBox_AssetID.Text, 16) == 0)
         {
            MessageBox.Show("IDの値が不正です。", "不正なID", MessageBoxButtons.OK, MessageBoxIcon.Warning);
         }
         else if (this.textBox_AssetName.Text == "")
         {
            MessageBox.Show("識別名を入力してください。", "識別名の未入力", MessageBoxButtons.OK, MessageBoxIcon.Warning);
         }
         else
         {
            string target = this.textBox_AssetName.Text;

            //Check Invalid Word
            for (int i = 0; i < invalidWord.Length; i++)
            {
               string a_find = invalidWord[i];
               target = target.Replace(a_find, "");
            }

            //Warn This Word
            if (target != this.textBox_AssetName.Text)
            {
               MessageBox.Show("識別名に使用できない文字が含まれています。", "禁止文字の使用", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               this.textBox_AssetName.Text = target;
            }
            else if (owner.IsUnicode(this.textBox_AssetName.Text) == unicode)
            {
               MessageBox.Show("識別名に使用できない文字が含まれています。", "識別名エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (this.textBox_AssetLabel.Text == "")
            {
               MessageBox.Show("表示名を入力してください。", "表示名の未入力", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
               //Check Invalid Word
               target = this.textBox_AssetLabel.Text;
               for (int i = 0; i < invalidWord.Length; i++)
               {
                  string a_find = invalidWord[i];
                  target = target.Replace(a_find, "");
               }

               //Warn This Word
               if (target != this.textBox_AssetLabel.Text)
               {
                  MessageBox.Show("表示名に使用できない文字が含まれています。", "禁止文字の使用", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  this.textBox_AssetLabel.Text = target;
               }
               else
               {
                  //Check Invalid Word
                  if (this.textBox_AssetVersion.Text != "")
                  {
                     target = this.textBox_AssetVersion.Text;
                     for (int i = 0; i < invalidWord.Length; i++)
                     {
                        string a_find = invalidWord[i];
                        target = target.Replace(a_find, "");
                     }

                     //Warn This Word
                     if (target != this.textBox_AssetVersion.Text)
                     {
                        MessageBox.Show("バージョン名に使用できない文字が含まれています。", "禁止文字の使用", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.textBox_AssetVersion.Text = target;
                        return;
                     }
                  }

                  //Check Invalid Word
                  if (this.textBox_AssetCreatorName.Text != "")
                  {
                     target = this.textBox_AssetCreatorName.Text;
                     for (int i = 0; i < invalidWord.Length; i++)
                     {
                        string a_find = invalidWord[i];
                        target = target.Replace(a_find, "");
                     }

                     //Warn This Word
                     if (target != this.textBox_AssetCreatorName.Text)
                     {
                        MessageBox.Show("作成者名に使用できない文字が含まれています。", "禁止文字の使用", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.textBox_AssetCreatorName.Text = target;
                        return;
                     }
                  }

                  //Check Invalid Word
                  if (this.textBox_AssetEditorName.Text != "")
                  {
                     target = this.textBox_AssetEditorName.Text;
                     for (int i = 0; i < invalidWord.Length; i++)
                     {
                        string a_find = invalidWord[i];
                        target = target.Replace(a_find, "");
                     }

                     //Warn This Word
                     if (target != this.textBox_AssetEditorName.Text)
                     {
                        MessageBox.Show("編集者名に使用できない文字が含まれています。", "禁止文字の使用", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.textBox_AssetEditorName.Text = target;
                        return;
                     }
                  }

                  //Check Invalid Word
                  if (this.textBox_AssetDescription.Text != "")
                  {
                     target = this.textBox_AssetDescription.Text;
                     for (int i = 0; i < invalidWord.Length; i++)
                     {
                        string a_find = invalidWord[i];
                        target = target.Replace(a_find, "");
                     }

                     //Warn This Word
                     if (target != this.textBox_AssetDescription.Text)
                     {
                        MessageBox.Show("説明文に使用できない文字が含まれています。", "禁止文字の使用", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.textBox_AssetDescription.Text = target;
                        return;
                     }
                  }

                  //Check Invalid Word
                  if (this.textBox_AssetTOS.Text != "")
                  {
                     target = this.textBox_AssetTOS.Text;
                     for (int i = 0; i < invalidWord.Length; i++)
                     {
                        string a_find = invalidWord[i];
                        target = target.Replace(a_find, "");
                     }

                     //Warn This Word
                     if (target != this.textBox_AssetTOS.Text)
                     {
                        MessageBox.Show("利用規約に使用できない文字が含まれています。", "禁止文字の使用", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.textBox_AssetTOS.Text = target;
                        return;
                     }
                  }
                  // All eight setters run only after every check has passed, so the owner never
                  // receives a partly validated set. The project name is never written back.
                  owner.SetAssetID(this.textBox_AssetID.Text);
                  owner.SetAssetName(this.textBox_AssetName.Text);         
                  owner.SetAssetLabel(this.textBox_AssetLabel.Text);         
                  owner.SetAssetVersion(this.textBox_AssetVersion.Text);
                  owner.SetAssetCreatorName(this.textBox_AssetCreatorName.Text);
                  owner.SetAssetEditorName(this.textBox_AssetEditorName.Text);
                  owner.SetAssetDescription(this.textBox_AssetDescription.Text);
                  owner.SetAssetTOS(this.textBox_AssetTOS.Text);

                  // Setting DialogResult before Close lets the caller of ShowDialog tell a
                  // confirmed edit from Cancel.
                  this.DialogResult = DialogResult.OK;
                  this.Close();
               }
            }
         }
      }

      private void button_EditKeyCode_Click(object sender, EventArgs e)
      {

      }

      /// <summary>
      /// When disposing, the finally block ensures base.Dispose runs even if Final throws. On the
      /// finalizer path only the base class is disposed.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            try
            {
               this.Final();
            }
            finally
            {
               base.Dispose(disposing);
            }

         }
         else
         {
            base.Dispose(disposing);
         }
      }
   }
}
