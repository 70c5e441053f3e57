using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Form_DataEditor;
using Xunit;

namespace DataEditorTests
{
	public class EditorTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "DataEditorTests-" + Guid.NewGuid().ToString("N"));
		readonly List<DataEditor> editors = new List<DataEditor>();

		public EditorTests()
		{
			Directory.CreateDirectory(root);
			File.Delete(Module1.GetSettingPath());
		}

		public void Dispose()
		{
			foreach (DataEditor editor in editors)
				if (!editor.IsDisposed)
					editor.Close();
			File.Delete(Module1.GetSettingPath());
			Directory.Delete(root, true);
		}

		DataEditor Start()
		{
			DataEditor editor = new DataEditor();
			editors.Add(editor);
			editor.Show();
			Application.DoEvents();
			return editor;
		}

		/// <summary>
		/// File ▶ New, answered with a set folder under root.
		/// </summary>
		DataEditor StartNew(string name)
		{
			DataEditor editor = Start();
			Ui.Answer<NewProject>(d =>
			{
				d.textBox_SetName.Text = name;
				d.textBox_Directory.Text = Path.Combine(root, name);
				Ui.Click(d, "button_OK_Click");
			});
			Ui.Click(editor, "menu_New_Click");
			return editor;
		}

		static string Xml<T>(T value)
		{
			StringWriter writer = new StringWriter();
			new XmlSerializer(typeof(T)).Serialize(writer, value);
			return writer.ToString();
		}

		static List<sTemplate> Templates(DataEditor editor) => Ui.Get<List<sTemplate>>(editor, "m_template_list");

		static ListView SceneList(DataEditor editor) => Ui.Get<ListView>(editor, "listView_Template");

		void AddScene(DataEditor editor) => Ui.Click(editor, "button_AddTemplate_Click");

		void SelectScene(DataEditor editor, int index)
		{
			SceneList(editor).SelectedItems.Clear();
			SceneList(editor).Items[index].Selected = true;
			Application.DoEvents();
		}

		/// <summary>
		/// Adds a part to the selected scene in the region at that list index.
		/// </summary>
		void AddPart(DataEditor editor, int region_index)
		{
			editor.listBox_Region.SelectedIndex = region_index;
			Ui.Click(editor, "button_AddParts_Click");
		}

		static DataGridView PartsGrid(DataEditor editor) => Ui.Get<DataGridView>(editor, "dataGridView_Parts");

		/// <summary>
		/// Types text into a cell of the parts grid as a user does and leaves the cell. Where a
		/// message is expected, the message box is closed and its text returned.
		/// </summary>
		static string TypeInto(DataEditor editor, int row, int column, string text, bool message_expected)
		{
			DataGridView grid = PartsGrid(editor);
			string message = null;
			grid.CurrentCell = grid[column, row];
			grid.BeginEdit(true);
			grid.EditingControl.Text = text;
			System.Windows.Forms.Timer answer = message_expected ? Ui.AnswerMessage(m => message = m) : null;
			grid.EndEdit();
			Application.DoEvents();
			answer?.Dispose();
			return message;
		}

		[Fact]
		public void PartsGridRefusesABadNumberAndADuplicateNameAndTakesAValidEdit()
		{
			DataEditor editor = StartNew("SetG");
			AddScene(editor);
			SelectScene(editor, 0);
			AddPart(editor, 0);
			AddPart(editor, 0);
			sParts second = Templates(editor)[0].parts_list[1];
			int number = second.part_number;

			Assert.Equal("数値を入力してください。", TypeInto(editor, 1, 3, "abc", true));
			Assert.Equal(number, second.part_number);
			Assert.Equal(number.ToString(), PartsGrid(editor)[3, 1].Value.ToString());

			string first = Templates(editor)[0].parts_list[0].parts_name;
			Assert.Equal("そのパーツ名は既に使用されています。", TypeInto(editor, 1, 2, first, true));
			Assert.NotEqual(first, second.parts_name);

			Assert.Null(TypeInto(editor, 1, 3, "42", false));
			Assert.Equal(42, second.part_number);
		}

		[Fact]
		public void ProgramStartsWithEditorDisabledAndDefaultSettings()
		{
			DataEditor editor = Start();
			Assert.False(Ui.Get<ToolStripMenuItem>(editor, "menu_Save").Enabled);
			Assert.False(Ui.Get<ToolStripMenuItem>(editor, "menu_Export").Enabled);
			Assert.False(SceneList(editor).Enabled);
			Assert.True(Ui.Get<ToolStripMenuItem>(editor, "menu_New").Enabled);
			Assert.Equal(0, editor.GetIMTrimFlag());
			Assert.Equal(0, editor.GetSCAddDefaultFlag());
			Assert.Equal("", editor.GetIMLastDirectory());
		}

		[Fact]
		public void OptionsSurviveQuittingAndStartingAgain()
		{
			DataEditor editor = Start();
			Ui.Answer<EditorOption>(d =>
			{
				d.checkBox_AddDefaultFlag.Checked = true;
				Ui.Click(d, "button_OK_Click");
			});
			Ui.Click(editor, "menu_Option_Click");
			editor.SetIMLastDirectory(root);
			editor.Close();

			DataEditor again = Start();
			Assert.Equal(1, again.GetSCAddDefaultFlag());
			Assert.Equal(0, again.GetIMTrimFlag());
			Assert.Equal(root, again.GetIMLastDirectory());

			// The option is in force: a new scene gets the 27 default parts.
			Ui.Answer<NewProject>(d => { d.textBox_Directory.Text = Path.Combine(root, "Set"); Ui.Click(d, "button_OK_Click"); });
			Ui.Click(again, "menu_New_Click");
			AddScene(again);
			Assert.Equal(27, Templates(again)[0].parts_list.Count);
		}

		[Fact]
		public void VersionDialogShowsTheWindowTitle()
		{
			DataEditor editor = Start();
			string text = null;
			Ui.Answer<VersionDialog>(d => { text = d.label_Version.Text; d.Close(); });
			Ui.Click(editor, "menu_Version_Click");
			Assert.StartsWith(editor.Text, text);
		}

		[Fact]
		public void NewRefusesAnEmptySetName()
		{
			DataEditor editor = Start();
			string message = null;
			Ui.Answer<NewProject>(d =>
			{
				d.textBox_SetName.Text = "";
				Ui.AnswerMessage(m => { message = m; Ui.Answer<NewProject>(n => n.Close()); });
				Ui.Click(d, "button_OK_Click");
			});
			Ui.Click(editor, "menu_New_Click");
			Assert.Contains("素材集名を入力してください。", message);
			Assert.False(Ui.Get<ToolStripMenuItem>(editor, "menu_Save").Enabled);
		}

		[Fact]
		public void NewSaveAndOpenRoundTrip()
		{
			DataEditor editor = StartNew("SetA");
			string dir = Path.Combine(root, "SetA");
			Assert.True(Directory.Exists(Path.Combine(dir, "Image")) && Directory.Exists(Path.Combine(dir, "Parts")) && Directory.Exists(Path.Combine(dir, "Template")));
			Assert.True(File.Exists(Path.Combine(dir, "project.xml")));
			Assert.True(Ui.Get<ToolStripMenuItem>(editor, "menu_Save").Enabled);

			AddScene(editor);
			AddScene(editor);
			SelectScene(editor, 0);
			AddPart(editor, 0);
			AddPart(editor, 5);
			editor.AddImageData("a.png", 4, 10, 20, 30, 40);
			editor.AddImageData("b.png", 3, 0, 0, 1600, 1200);
			editor.SetPartsImage1ID(0, 1, 2, editor.GetImageID(1));
			editor.SetPartsColorIconColor1(0, 1, 2, new sColor(1, 2, 3));
			editor.SetPartsColorIconType(0, 1, 2, 2);
			editor.SetThumbnailPartsID(0, 3, editor.GetPartsID(0, 1));
			editor.SetThumbnailPartsRegionID(0, 3, editor.GetRegionID(6));
			editor.SetTemplateTag(1, 9, "tag");
			SceneList(editor).Items[1].Checked = false;
			editor.SetAssetLabel("label");
			editor.SetAssetTOS("terms");
			editor.SetAssetKeyCode("key");
			Ui.Get<bool[]>(editor, "m_asset_protect_flag")[63] = true;
			Ui.Click(editor, "menu_Save_Click");
			editor.Close();

			DataEditor opened = Start();
			Ui.AnswerFile(Path.Combine(dir, "project.xml"));
			Ui.Click(opened, "menu_Open_Click");
			Assert.Equal(Xml(Templates(editor)), Xml(Templates(opened)));
			Assert.Equal(Xml(Ui.Get<List<sImage>>(editor, "m_image_list")), Xml(Ui.Get<List<sImage>>(opened, "m_image_list")));
			Assert.Equal(new[] { "シーン1", "シーン2" }, SceneList(opened).Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.False(SceneList(opened).Items[1].Checked);
			Assert.Equal("label", opened.GetAssetLabel());
			Assert.Equal("terms", opened.GetAssetTOS());
			Assert.Equal("key", opened.GetAssetKeyCode());
			Assert.Equal(editor.GetAssetID(), opened.GetAssetID());
			Assert.True(Ui.Get<bool[]>(opened, "m_asset_protect_flag")[63]);
			Assert.Equal(dir + Path.DirectorySeparatorChar, opened.GetAssetDirectory());
			Assert.True(Ui.Get<ToolStripMenuItem>(opened, "menu_Export").Enabled);
		}

		[Fact]
		public void BrokenProjectFileIsRefusedAndTheOpenProjectStays()
		{
			DataEditor editor = StartNew("SetB");
			AddScene(editor);
			string broken = Path.Combine(root, "Broken", "project.xml");
			Directory.CreateDirectory(Path.GetDirectoryName(broken));
			File.WriteAllText(broken, "<ProjectData><template_list>");
			string message = null;
			Ui.AnswerFile(broken);
			Ui.AnswerMessage(m => message = m);
			Ui.Click(editor, "menu_Open_Click");
			Assert.Contains("読み込めませんでした", message);
			Assert.Single(Templates(editor));
			Assert.Equal(Path.Combine(root, "SetB") + Path.DirectorySeparatorChar, editor.GetAssetDirectory());
		}

		[Fact]
		public void ImageManagerRegistersTrimsAndSavesTheImageList()
		{
			DataEditor editor = StartNew("SetI");
			editor.SetIMTrimFlag(1);
			AddScene(editor);
			string source = Path.Combine(root, "part.png");
			using (Bitmap bitmap = new Bitmap(100, 80, PixelFormat.Format32bppArgb))
			{
				bitmap.SetPixel(10, 20, Color.Red);
				bitmap.SetPixel(29, 49, Color.Blue);
				bitmap.Save(source, ImageFormat.Png);
			}
			Ui.Answer<ImageEditor>(d =>
			{
				Ui.AnswerFile(source);
				Ui.Click(d, "button_Register_Click");
				d.Close();
			});
			Ui.Click(editor, "menu_ImageManager_Click");

			Assert.Equal(1, editor.GetImageListSize());
			Assert.Equal("part.png", editor.GetImagePath(0));
			Assert.Equal(new[] { 10, 20, 20, 30 }, new[] { editor.GetImageX(0), editor.GetImageY(0), editor.GetImageWidth(0), editor.GetImageHeight(0) });
			string copy = Path.Combine(root, "SetI", "Image", "part.png");
			using (Image image = Module1.LoadImage(copy))
				Assert.Equal(new Size(20, 30), image.Size);
			// Closing the image manager saved the image list, but not the unsaved scene.
			string saved = File.ReadAllText(Path.Combine(root, "SetI", "project.xml"));
			Assert.Contains("part.png", saved);
			Assert.DoesNotContain("シーン1", saved);
		}

		[Fact]
		public void ExportWritesEachFileKeyedWithTheKeyCode()
		{
			DataEditor editor = StartNew("SetE");
			string images = Path.Combine(root, "SetE", "Image");
			File.WriteAllBytes(Path.Combine(images, "a.png"), Encoding.ASCII.GetBytes("first image bytes"));
			File.WriteAllBytes(Path.Combine(images, "b.png"), new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 });
			editor.SetAssetKeyCode("secret");
			string message = null;
			Ui.AnswerMessage(m => message = m);
			Ui.Click(editor, "menu_Export_Click");

			string archive = Path.Combine(root, "SetE.dxa");
			Assert.Contains(archive, message);
			Dictionary<string, byte[]> files = Archive.Read(archive, "secret", out Dictionary<string, byte[]> stored);
			Assert.Equal(new[] { "Image\\a.png", "Image\\b.png", "project.xml" }, files.Keys.OrderBy(k => k, StringComparer.Ordinal));
			foreach (string name in files.Keys)
			{
				byte[] original = File.ReadAllBytes(Path.Combine(root, "SetE", name.Replace('\\', Path.DirectorySeparatorChar)));
				Assert.Equal(original, files[name]);
				Assert.NotEqual(original, stored[name]);
			}
			Assert.Equal(4 + files.Sum(f => 4 + Encoding.ASCII.GetByteCount(f.Key) + 8 + f.Value.Length), new FileInfo(archive).Length);
		}

		[Fact]
		public void ExportFailureIsReported()
		{
			// The output cannot be written: a folder takes its name.
			DataEditor editor = StartNew("SetF");
			Directory.CreateDirectory(Path.Combine(root, "SetF.dxa"));
			string message = null;
			Ui.AnswerMessage(m => message = m);
			Ui.Click(editor, "menu_Export_Click");
			Assert.Contains("失敗しました", message);

			// The folder cannot be read.
			byte[] output = Encoding.ASCII.GetBytes(Path.Combine(root, "out.dxa") + "\0");
			byte[] folder = Encoding.ASCII.GetBytes(Path.Combine(root, "missing") + "\0");
			byte[] key = new byte[1];
			unsafe
			{
				fixed (byte* o = output)
				fixed (byte* f = folder)
				fixed (byte* k = key)
					Assert.True(Module1.bqi((sbyte*)o, (sbyte*)f, true, (sbyte*)k) < 0);
			}
			Assert.False(File.Exists(Path.Combine(root, "out.dxa")));
		}

		[Fact]
		public void DroppingASceneMovesItAndKeepsTheChecks()
		{
			DataEditor editor = StartNew("SetD");
			foreach (string name in new[] { "シーン1", "シーン2", "シーン3" })
			{
				editor.AddTemplateData(name);
				editor.SetTemplateEnabled(editor.GetTemplateListSize() - 1, name != "シーン2");
			}
			Ui.Call(editor, "RefreshTemplateList");
			ListView list = SceneList(editor);
			SelectScene(editor, 0);
			// The mouse goes down on the selected scene, which opens its name edit (Mono's item control).
			Control items = Ui.Get<Control>(list, "item_control");
			Rectangle label = list.Items[0].GetBounds(ItemBoundsPortion.Label);
			Ui.Call(items, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, label.X + 5 - items.Left, label.Y + label.Height / 2 - items.Top, 0));
			Assert.NotNull(Ui.Get<ListViewItem>(items, "edit_item"));
			Rectangle target = list.Items[2].Bounds;
			Point screen = list.PointToScreen(new Point(target.X + 5, target.Y + target.Height / 2));
			DataObject data = new DataObject(list.Items[0]);
			DragEventArgs over = new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.None);
			Ui.Call(editor, "listView_Template_DragOver", list, over);
			Assert.Equal(DragDropEffects.Move, over.Effect);
			Ui.Call(editor, "listView_Template_DragDrop", list, new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.None));

			Assert.Equal(new[] { "シーン2", "シーン3", "シーン1" }, Templates(editor).Select(t => t.template_name));
			Assert.Equal(new[] { false, true, true }, Templates(editor).Select(t => t.enabled));
			Assert.Equal(new[] { "シーン2", "シーン3", "シーン1" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.Equal(new[] { false, true, true }, list.Items.Cast<ListViewItem>().Select(i => i.Checked));

			DragEventArgs file = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "x" }), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.None);
			Ui.Call(editor, "listView_Template_DragOver", list, file);
			Assert.Equal(DragDropEffects.None, file.Effect);
		}

		[Fact]
		public void TagEditorKeepsTenTagsAndCancelWritesNothing()
		{
			DataEditor editor = StartNew("SetT");
			AddScene(editor);
			SelectScene(editor, 0);
			Ui.Answer<TagEditor>(d =>
			{
				for (int i = 0; i < 10; i++)
					d.textBox_Tag[i].Text = "tag" + i;
				Ui.Click(d, "button_OK_Click");
			});
			Ui.Click(editor, "ctxTemplate_Tag_Click");
			Ui.Answer<TagEditor>(d => { d.textBox_Tag[0].Text = "changed"; d.Close(); });
			Ui.Click(editor, "ctxTemplate_Tag_Click");
			Assert.Equal(Enumerable.Range(0, 10).Select(i => "tag" + i), Enumerable.Range(0, 10).Select(i => editor.GetTemplateTag(0, i)));
		}

		[Fact]
		public void ThumbnailDialogListsPartsOfRegionsAboveInt32Max()
		{
			DataEditor editor = StartNew("SetN");
			AddScene(editor);
			SelectScene(editor, 0);
			AddPart(editor, 5);
			Assert.True(editor.GetPartsRegionID(0, 0) > int.MaxValue);
			int listed = -1;
			Ui.Answer<ThumbnailEditor>(d =>
			{
				d.listBox_Region.SelectedIndex = 5;
				Application.DoEvents();
				listed = Ui.Get<ListView>(d, "listView_Parts").Items.Count;
				d.Close();
			});
			Ui.Click(editor, "ctxTemplate_Thumbnail_Click");
			Assert.Equal(1, listed);
		}
	}
}
