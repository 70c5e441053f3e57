/*
 * xUnit tests that drive the DataEditor form the way a user does: each test shows a fresh editor,
 * clicks its handlers and dialog buttons through the Ui helper by member name, and then checks the
 * editor's lists, getters, grid cells and the files it writes. A dialog or message box is answered
 * by a handler queued with Ui.Answer, Ui.AnswerMessage or Ui.AnswerFile before the click that
 * opens it. Each test works in its own folder under the temp path. The settings file at
 * Module1.GetSettingPath() is deleted before and after every test, so options saved when an editor
 * closes do not carry over to the next one. Most tests begin with StartNew, which makes a set
 * through File ▶ New so that scenes, parts and images can then be added.
 */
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
	/// <summary>
	/// xUnit builds a new instance for every test, so the constructor and Dispose run around each
	/// one and no field is shared between tests.
	/// </summary>
	public class EditorTests : IDisposable
	{
		/// <summary>
		/// The "N" format gives the GUID as 32 hex digits with no hyphens, so each test instance
		/// gets its own folder for its sets and exports, and Dispose can remove it whole.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), "DataEditorTests-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Holds every form that Start opened, so Dispose can close the ones a test left open.
		/// </summary>
		readonly List<DataEditor> editors = new List<DataEditor>();

		public EditorTests()
		{
			Directory.CreateDirectory(root);
			// Deleting the settings file makes every editor start from default options, which
			// ProgramStartsWithEditorDisabledAndDefaultSettings relies on (both flags 0, last
			// directory "").
			File.Delete(Module1.GetSettingPath());
		}

		public void Dispose()
		{
			// Forms that a test already closed itself are skipped.
			foreach (DataEditor editor in editors)
				if (!editor.IsDisposed)
					editor.Close();
			// Deleted again after the editors close, because closing an editor writes its options
			// (OptionsSurviveQuittingAndStartingAgain reads them back).
			File.Delete(Module1.GetSettingPath());
			Directory.Delete(root, true);
		}

		DataEditor Start()
		{
			DataEditor editor = new DataEditor();
			editors.Add(editor);
			// DoEvents after Show lets the messages from showing the form be handled before the
			// test reads or clicks its controls.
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
			// Queued before the menu click so that it fills in and confirms the dialog that
			// menu_New_Click opens.
			Ui.Answer<NewProject>(d =>
			{
				d.textBox_SetName.Text = name;
				// Each set gets a folder named after it under root; later tests look for the
				// Image, Parts and Template folders and project.xml inside it.
				d.textBox_Directory.Text = Path.Combine(root, name);
				Ui.Click(d, "button_OK_Click");
			});
			Ui.Click(editor, "menu_New_Click");
			return editor;
		}

		/// <summary>
		/// Serializes a value to XML text, so that two object graphs (the template or image lists
		/// of two editors) can be compared field by field as strings.
		/// </summary>
		static string Xml<T>(T value)
		{
			StringWriter writer = new StringWriter();
			new XmlSerializer(typeof(T)).Serialize(writer, value);
			return writer.ToString();
		}

		/// <summary>
		/// Returns the editor's own list object, so any sTemplate or sParts taken from it sees
		/// later edits made through the form.
		/// </summary>
		static List<sTemplate> Templates(DataEditor editor) => Ui.Get<List<sTemplate>>(editor, "m_template_list");

		static ListView SceneList(DataEditor editor) => Ui.Get<ListView>(editor, "listView_Template");

		void AddScene(DataEditor editor) => Ui.Click(editor, "button_AddTemplate_Click");

		void SelectScene(DataEditor editor, int index)
		{
			// Clearing first leaves exactly one scene selected; DoEvents then lets the selection
			// handlers refresh the region and parts views.
			SceneList(editor).SelectedItems.Clear();
			SceneList(editor).Items[index].Selected = true;
			Application.DoEvents();
		}

		/// <summary>
		/// Adds a part to the selected scene in the region at that list index.
		/// </summary>
		void AddPart(DataEditor editor, int region_index)
		{
			// Selecting the region first matters: button_AddParts_Click adds into the region
			// selected at that moment.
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
			// The edit runs in the order a user's would: make the cell current, open the editor
			// with its text selected, replace the text, then end the edit, which is when the grid
			// validates it.
			DataGridView grid = PartsGrid(editor);
			string message = null;
			grid.CurrentCell = grid[column, row];
			grid.BeginEdit(true);
			grid.EditingControl.Text = text;
			// Queued before EndEdit because the refusal message appears during EndEdit.
			// Ui.AnswerMessage hands back a WinForms Timer; disposing it after the edit stops it
			// from closing a later, unrelated message box.
			System.Windows.Forms.Timer answer = message_expected ? Ui.AnswerMessage(m => message = m) : null;
			grid.EndEdit();
			Application.DoEvents();
			answer?.Dispose();
			return message;
		}

		[Fact]
		public void PartsGridRefusesABadNumberAndADuplicateNameAndTakesAValidEdit()
		{
			// Column 2 of the parts grid holds the part name and column 3 the part number; row 1
			// is the second part of the selected region.
			DataEditor editor = StartNew("SetG");
			AddScene(editor);
			SelectScene(editor, 0);
			AddPart(editor, 0);
			AddPart(editor, 0);
			// Keeps a reference to the second part: the assertion that its part_number becomes 42
			// shows that sParts is a class, so edits through the grid show up here.
			sParts second = Templates(editor)[0].parts_list[1];
			int number = second.part_number;

			Assert.Equal("数値を入力してください。", TypeInto(editor, 1, 3, "abc", true));
			Assert.Equal(number, second.part_number);
			// The refused text is not left in the cell: it shows the old number again.
			Assert.Equal(number.ToString(), PartsGrid(editor)[3, 1].Value.ToString());

			string first = Templates(editor)[0].parts_list[0].parts_name;
			Assert.Equal("そのパーツ名は既に使用されています。", TypeInto(editor, 1, 2, first, true));
			// The duplicate name is refused, so the part keeps its own name.
			Assert.NotEqual(first, second.parts_name);

			Assert.Null(TypeInto(editor, 1, 3, "42", false));
			Assert.Equal(42, second.part_number);
		}

		/// <summary>
		/// Selects only these rows of the parts grid, the first of them current.
		/// </summary>
		static void SelectRows(DataEditor editor, params int[] rows)
		{
			// CurrentCell is set before ClearSelection because making a cell current can select
			// it; clearing afterwards leaves only the listed rows selected.
			DataGridView grid = PartsGrid(editor);
			grid.CurrentCell = grid[2, rows[0]];
			grid.ClearSelection();
			foreach (int row in rows)
				grid.Rows[row].Selected = true;
			Application.DoEvents();
		}

		/// <summary>
		/// Closes the next message box with its No button (its cancel button) and hands over its text.
		/// </summary>
		static void AnswerNo(Action<string> seen) => Ui.Answer(f => f.GetType().Name.Contains("MessageBox"), f =>
		{
			seen(Ui.Get<string>(f, "msgbox_text"));
			f.CancelButton.PerformClick();
		});

		[Fact]
		public void AssetSettingsStoreTheFieldsAndRefuseASlashInTheName()
		{
			DataEditor editor = StartNew("SetA");
			string message = null;
			string refused_name = null;
			// The dialog stays open after a refused OK, so the same handler can try the bad name
			// and then the good values.
			Ui.Answer<EditAssetInfo>(d =>
			{
				Assert.Equal("SetA", d.textBox_AssetName.Text);
				d.textBox_AssetName.Text = "a/b";
				// Queued before the first OK, since that OK is what shows the refusal message.
				Ui.AnswerMessage(m => message = m);
				Ui.Click(d, "button_OK_Click");
				// Read while the dialog is still open: the asset name is still "SetA", so the
				// refused OK stored nothing.
				refused_name = editor.GetAssetName();
				d.textBox_AssetName.Text = "name";
				d.textBox_AssetLabel.Text = "label";
				d.textBox_AssetVersion.Text = "2.0.1";
				d.textBox_AssetCreatorName.Text = "creator";
				d.textBox_AssetDescription.Text = "description";
				Ui.Click(d, "button_OK_Click");
			});
			Ui.Click(editor, "menu_AssetSetting_Click");
			Assert.Equal("識別名に使用できない文字が含まれています。", message);
			Assert.Equal("SetA", refused_name);
			Assert.Equal(new[] { "name", "label", "2.0.1", "creator", "description" },
				new[] { editor.GetAssetName(), editor.GetAssetLabel(), editor.GetAssetVersion(), editor.GetAssetCreatorName(), editor.GetAssetDescription() });
		}

		[Fact]
		public void ScenesAreAddedDuplicatedDeletedRenamedAndTicked()
		{
			DataEditor editor = StartNew("SetC");
			AddScene(editor);
			AddScene(editor);
			AddScene(editor);
			// An empty scene goes at once, and "+" takes the first free name again.
			SelectScene(editor, 1);
			Ui.Click(editor, "button_DeleteTemplate_Click");
			AddScene(editor);
			Assert.Equal(new[] { "シーン1", "シーン3", "シーン2" }, Templates(editor).Select(t => t.template_name));

			SelectScene(editor, 0);
			// One part goes in region 0 and one in the region at list index 5; the thumbnail slot
			// 0 of scene 0 points at the second of them.
			AddPart(editor, 0);
			AddPart(editor, 5);
			sTemplate source = Templates(editor)[0];
			editor.SetThumbnailPartsID(0, 0, source.parts_list[1].id);
			Ui.Click(editor, "ctxTemplate_Duplicate_Click");
			// The copy is named after its source with "(1)" and is inserted right after it, at
			// index 1, not at the end.
			Assert.Equal(new[] { "シーン1", "シーン1(1)", "シーン3", "シーン2" }, Templates(editor).Select(t => t.template_name));
			Assert.Equal(Templates(editor).Select(t => t.template_name), SceneList(editor).Items.Cast<ListViewItem>().Select(i => i.Text));
			sTemplate copy = Templates(editor)[1];
			Assert.Equal(source.parts_list.Select(p => p.parts_name + p.region_id), copy.parts_list.Select(p => p.parts_name + p.region_id));
			// The copy has the same names and regions but all new ids, and its thumbnail slot
			// follows the copy's own part rather than the source's.
			Assert.Empty(copy.parts_list.Select(p => p.id).Intersect(source.parts_list.Select(p => p.id)));
			Assert.Equal(copy.parts_list[1].id, copy.thumbnail_parts[0].id);

			// A scene with parts is deleted only after a Yes.
			string question = null;
			// Queued before the delete, the No answer must leave all four scenes in place.
			AnswerNo(m => question = m);
			Ui.Click(editor, "button_DeleteTemplate_Click");
			Assert.Contains("シーンの削除を実行しますか", question);
			Assert.Equal(4, Templates(editor).Count);

			ListView list = SceneList(editor);
			string message = null;
			foreach (string refused in new[] { "", "シーン3" })
			{
				// The handler is called with a LabelEditEventArgs for item 0; both an empty label
				// and the name of an existing scene make it set CancelEdit and show a message.
				LabelEditEventArgs edit = new LabelEditEventArgs(0, refused);
				Ui.AnswerMessage(m => message = m);
				Ui.Call(editor, "listView_Template_AfterLabelEdit", list, edit);
				Assert.True(edit.CancelEdit);
				Assert.Equal(refused == "" ? "シーン名を入力してください。" : "同名のシーンが既に存在しています。", message);
			}
			Assert.Equal("シーン1", Templates(editor)[0].template_name);
			Ui.Call(editor, "listView_Template_AfterLabelEdit", list, new LabelEditEventArgs(0, "顔"));
			Assert.Equal("顔", Templates(editor)[0].template_name);

			// Unchecking the third item turns off only that scene's enabled flag; the check
			// handler writes it straight into the template list.
			list.Items[2].Checked = false;
			Assert.Equal(new[] { true, true, false, true }, Templates(editor).Select(t => t.enabled));
		}

		[Fact]
		public void PartsAreAddedPerRegionEditedInTheGridAndDeleted()
		{
			DataEditor editor = StartNew("SetP");
			AddScene(editor);
			SelectScene(editor, 0);
			AddPart(editor, 0);
			AddPart(editor, 0);
			// After this the region at list index 5 is selected, so the grid shows only its one
			// part until region 0 is selected again.
			AddPart(editor, 5);
			List<sParts> parts = Templates(editor)[0].parts_list;
			Assert.Equal(new[] { "身体1", "身体2" }, parts.Take(2).Select(p => p.parts_name));
			// The part added at list index 5 carries the id that GetRegionID(6) returns.
			Assert.Equal((uint)editor.GetRegionID(6), parts[2].region_id);
			DataGridView grid = PartsGrid(editor);
			Assert.Single(grid.Rows.Cast<DataGridViewRow>());
			editor.listBox_Region.SelectedIndex = 0;
			Assert.Equal(new[] { "身体1", "身体2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value.ToString()));

			// Grid columns used here: 1 enabled, 2 name, 3 part number, 4 scope, 5 move type, 6
			// layer count, 7 and 8 the two draw priorities.
			Assert.Null(TypeInto(editor, 1, 2, "腕", false));
			Assert.Null(TypeInto(editor, 1, 7, "7", false));
			Assert.Null(TypeInto(editor, 1, 8, "8", false));
			// These cells are set through Value rather than typed, so the change reaches the part
			// through the grid's value-changed handling; a ticked box is stored as 1 and the text
			// "2" as the number 2.
			grid[1, 1].Value = false;
			grid[4, 1].Value = true;
			grid[5, 1].Value = true;
			grid[6, 1].Value = "2";
			sParts edited = parts[1];
			Assert.Equal(new object[] { "腕", 7, 8, false, 1, 1, 2 },
				new object[] { edited.parts_name, edited.draw_priority1, edited.draw_priority2, edited.enabled, edited.scope, edited.move_type, edited.layer_num });

			// Row 0 is 身体1; after the delete 腕 moves to index 0 of the same list object, and the
			// part in the other region remains, giving a count of 2.
			SelectRows(editor, 0);
			Ui.Click(editor, "button_DeleteParts_Click");
			Assert.Equal("腕", parts[0].parts_name);
			Assert.Equal(new[] { "腕" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value.ToString()));
			Assert.Equal(2, parts.Count);
		}

		/// <summary>
		/// A part's fields in the groups that the single pastes take: part number, layer count,
		/// draw priorities, colour settings, image settings, and the rest.
		/// </summary>
		static string[] PasteGroups(sParts p) => new[]
		{
			p.part_number.ToString(),
			p.layer_num.ToString(),
			p.draw_priority1 + "," + p.draw_priority2,
			string.Join(",", p.color_icon_type) + string.Join(",", p.color_icon_color1.Concat(p.color_icon_color2).Select(c => c.R + "/" + c.G + "/" + c.B)),
			string.Join(",", p.image1_id) + ";" + string.Join(",", p.image2_id),
			p.scope + "," + p.move_type + "," + p.enabled + "," + p.default_color_num,
		};

		[Fact]
		public void PasteTakesAllFieldsAndEachSinglePasteOnlyItsOwn()
		{
			DataEditor editor = StartNew("SetV");
			AddScene(editor);
			SelectScene(editor, 0);
			// Seven parts: part 0 is the source and parts 1 to 6 are the targets of the six
			// pastes.
			for (int i = 0; i < 7; i++)
				AddPart(editor, 0);
			// The setters change the data directly, not through the grid, so every group of part 0
			// differs from the defaults of the other parts.
			editor.SetPartsPartNumber(0, 0, 5);
			editor.SetPartsLayerNum(0, 0, 2);
			editor.SetPartsDrawPriority1(0, 0, 11);
			editor.SetPartsDrawPriority2(0, 0, 12);
			editor.SetPartsColorIconType(0, 0, 3, 2);
			editor.SetPartsColorIconColor1(0, 0, 3, new sColor(1, 2, 3));
			editor.SetPartsColorIconColor2(0, 0, 31, new sColor(4, 5, 6));
			editor.SetPartsImage1ID(0, 0, 3, 77);
			editor.SetPartsImage2ID(0, 0, 31, 78);
			editor.SetPartsScope(0, 0, 1);
			editor.SetPartsMoveType(0, 0, 1);
			editor.SetPartsDefaultColorNum(0, 0, 4);
			editor.SetPartsEnabled(0, 0, false);
			// The setters bypass the grid, so it is refreshed before the row is selected and
			// copied.
			Ui.Call(editor, "RefreshPartsList", 0);
			SelectRows(editor, 0);
			Ui.Click(editor, "ctxParts_Copy_Click");

			List<sParts> parts = Templates(editor)[0].parts_list;
			string[] source = PasteGroups(parts[0]);
			string[] pastes = { "ctxParts_PastePartNum_Click", "ctxParts_PasteLayerNum_Click", "ctxParts_PasteDP_Click", "ctxParts_PasteColorSettings_Click", "ctxParts_PasteImageSettings_Click", "ctxParts_Paste_Click" };
			for (int k = 0; k < pastes.Length; k++)
			{
				sParts target = parts[k + 1];
				string name = target.parts_name;
				uint id = target.id;
				string[] before = PasteGroups(target);
				SelectRows(editor, k + 1);
				Ui.Click(editor, pastes[k]);
				// Only group k takes the source's value, except for the full paste, which takes
				// all of them; for k = 2 (draw priorities) the expected row is the target's own
				// groups with "11,12" in place of group 2.
				string[] expected = before.Select((group, g) => g == k || pastes[k] == "ctxParts_Paste_Click" ? source[g] : group).ToArray();
				Assert.Equal(expected, PasteGroups(target));
				// No paste changes a part's name or id.
				Assert.Equal(name + id, target.parts_name + target.id);
			}
			// The grid shows the pasted part number 5 in row 1, so the paste also refreshed the
			// grid.
			Assert.Equal("5", PartsGrid(editor)[3, 1].Value.ToString());
		}

		[Fact]
		public void RandomPartNumbersAreUnusedInTheScene()
		{
			DataEditor editor = StartNew("SetR");
			AddScene(editor);
			SelectScene(editor, 0);
			for (int i = 0; i < 3; i++)
				AddPart(editor, 0);
			// Rows 0 and 2 are selected and row 1 is left out, so its part number must stay 0
			// while the other two get numbers unused in the scene.
			SelectRows(editor, 0, 2);
			Ui.Click(editor, "menu_RandomizePartNumber_Click");
			List<sParts> parts = Templates(editor)[0].parts_list;
			Assert.Equal(3, parts.Select(p => p.part_number).Distinct().Count());
			Assert.Equal(0, parts[1].part_number);
			foreach (int row in new[] { 0, 2 })
				Assert.Equal(parts[row].part_number.ToString(), PartsGrid(editor)[3, row].Value.ToString());
		}

		/// <summary>
		/// Writes a one-colour PNG into the set's Image folder and registers it on the 1600x1200
		/// canvas.
		/// </summary>
		void AddImage(DataEditor editor, string name, Color color, int width, int height)
		{
			// The PNG goes into the Image folder of the set; GetAssetDirectory() ends with a
			// separator, as NewSaveAndOpenRoundTrip shows.
			using (Bitmap bitmap = new Bitmap(width, height))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.Clear(color);
				bitmap.Save(Path.Combine(editor.GetAssetDirectory(), "Image", name), ImageFormat.Png);
			}
			// Registering is separate from writing the file, and RefreshImageList then shows the
			// new entry in the editor's image list view.
			editor.AddImageData(name, 4, 0, 0, width, height);
			Ui.Call(editor, "RefreshImageList");
		}

		[Fact]
		public void TickingAnImageGivesItToTheSlotOfTheCurrentLayerAndPreviewsIt()
		{
			DataEditor editor = StartNew("SetM");
			AddScene(editor);
			SelectScene(editor, 0);
			AddPart(editor, 0);
			// Column 6 is the layer count; with 2, the part has a second image slot for each icon.
			PartsGrid(editor)[6, 0].Value = "2";
			AddImage(editor, "red.png", Color.Red, 1600, 1200);
			AddImage(editor, "blue.png", Color.Blue, 1600, 1200);
			SelectRows(editor, 0);
			// Clicking the third colour icon makes slot index 2 current, so the ticks below write
			// image1_id[2] and image2_id[2].
			Ui.Click(editor, "pictureBox_C3_Click");
			ListView images = Ui.Get<ListView>(editor, "listView_Image");
			// With layer 1 current, ticking the blue image puts its id in image1_id[2], and the
			// preview at (200, 150) shows blue.
			images.Items[1].Checked = true;
			sParts part = Templates(editor)[0].parts_list[0];
			Assert.Equal(editor.GetImageID(1), part.image1_id[2]);
			Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)Ui.Get<PictureBox>(editor, "pictureBox_PartsPreview").Image).GetPixel(200, 150).ToArgb());

			// Switching to layer 2 clears the ticks, as layer 2's slot is still empty; ticking red
			// then fills image2_id[2] and leaves layer 1's blue in place.
			Ui.Get<NumericUpDown>(editor, "num_PartsLayerNum").Value = 2;
			Assert.False(images.Items[1].Checked);
			images.Items[0].Checked = true;
			Assert.Equal(editor.GetImageID(0), part.image2_id[2]);
			Assert.Equal(editor.GetImageID(1), part.image1_id[2]);
			Assert.Equal(Color.Red.ToArgb(), ((Bitmap)Ui.Get<PictureBox>(editor, "pictureBox_PartsPreview").Image).GetPixel(200, 150).ToArgb());
		}

		[Fact]
		public void ColorSettingsStoreOnOkNothingOnCancelAndTheEyedropperTakesThePixel()
		{
			DataEditor editor = StartNew("SetK");
			AddScene(editor);
			SelectScene(editor, 0);
			AddPart(editor, 0);
			AddImage(editor, "green.png", Color.FromArgb(10, 200, 30), 64, 64);
			// Slot 1 has the 64x64 green image; slot 2 gets an image that is registered but has no
			// file on disk.
			editor.SetPartsImage1ID(0, 0, 1, editor.GetImageID(0));
			editor.AddImageData("gone.png", 4, 0, 0, 64, 64);
			editor.SetPartsImage1ID(0, 0, 2, editor.GetImageID(1));
			SelectRows(editor, 0);
			// The second icon is clicked, so the dialog edits slot index 1.
			Ui.Click(editor, "pictureBox_C2_Click");
			Ui.Answer<ColorEditor>(d =>
			{
				// The third radio button is stored as type 2, as the assertion after OK shows.
				Ui.Get<RadioButton>(d, "rb_Type3").Checked = true;
				d.num_Color_R.Value = 40;
				d.num_Color_G.Value = 50;
				d.num_Color_B.Value = 60;
				// The second colour box takes the next sample: the mouse move at (5, 5) and the
				// click read the green pixel (10, 200, 30) into color_icon_color2[1].
				Ui.Click(d, "pictureBox_CS2_Click");
				PictureBox preview = Ui.Get<PictureBox>(d, "pictureBox_ImagePreview");
				Ui.Call(d, "pictureBox_ImagePreview_MouseMove", preview, new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0));
				Ui.Call(d, "pictureBox_ImagePreview_Click", preview, EventArgs.Empty);
				// An icon with no image, then one whose image file is missing: nothing to sample.
				Ui.Click(d, "pictureBox_C1_Click");
				Ui.Click(d, "pictureBox_C3_Click");
				Ui.Call(d, "pictureBox_ImagePreview_MouseMove", preview, new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0));
				Ui.Click(d, "button_OK_Click");
			});
			Ui.Click(editor, "button_Color_Setting_Click");
			sParts part = Templates(editor)[0].parts_list[0];
			Assert.Equal(2, part.color_icon_type[1]);
			Assert.Equal("40/50/60 10/200/30", $"{part.color_icon_color1[1].R}/{part.color_icon_color1[1].G}/{part.color_icon_color1[1].B} {part.color_icon_color2[1].R}/{part.color_icon_color2[1].G}/{part.color_icon_color2[1].B}");

			// The second dialog changes the type and a colour and then cancels; the assertions
			// show the part keeps type 2 and red 40.
			Ui.Answer<ColorEditor>(d =>
			{
				Ui.Get<RadioButton>(d, "rb_Type1").Checked = true;
				d.num_Color_R.Value = 99;
				Ui.Get<Button>(d, "button_Cancel").PerformClick();
			});
			Ui.Click(editor, "button_Color_Setting_Click");
			Assert.Equal(2, part.color_icon_type[1]);
			Assert.Equal(40, part.color_icon_color1[1].R);
		}

		[Fact]
		public void ProgramStartsWithEditorDisabledAndDefaultSettings()
		{
			// No set is open, so saving, exporting and the scene list are off and only New is on;
			// the option getters give the defaults, as the settings file was deleted.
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
			// Closing the editor writes the options and the last image directory to the settings
			// file that the next editor reads.
			editor.Close();

			DataEditor again = Start();
			Assert.Equal(1, again.GetSCAddDefaultFlag());
			// Only the scene option was ticked, so the trim option stays 0.
			Assert.Equal(0, again.GetIMTrimFlag());
			Assert.Equal(root, again.GetIMLastDirectory());

			// The option is in force: a new scene gets the 27 default parts.
			Ui.Answer<NewProject>(d => { d.textBox_Directory.Text = Path.Combine(root, "Set"); Ui.Click(d, "button_OK_Click"); });
			Ui.Click(again, "menu_New_Click");
			AddScene(again);
			// With the add-default option on, a new scene starts with 27 parts instead of none.
			Assert.Equal(27, Templates(again)[0].parts_list.Count);
		}

		[Fact]
		public void VersionDialogShowsTheWindowTitle()
		{
			DataEditor editor = Start();
			string text = null;
			Ui.Answer<VersionDialog>(d => { text = d.label_Version.Text; d.Close(); });
			Ui.Click(editor, "menu_Version_Click");
			// Assert.StartsWith takes the expected start first: the label text must begin with the
			// editor's window title.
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
				// The dialog stays open after the refusal, so its close is queued from inside the
				// message answer, once the message has appeared.
				Ui.AnswerMessage(m => { message = m; Ui.Answer<NewProject>(n => n.Close()); });
				Ui.Click(d, "button_OK_Click");
			});
			Ui.Click(editor, "menu_New_Click");
			Assert.Contains("素材集名を入力してください。", message);
			// No set was created, so Save stays disabled.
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
			// AddImageData registers images without any file on disk; only the list entries are
			// saved and compared.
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
			// The protect flag at index 63 is set in the editor's array directly, to show that
			// this index survives a save and reopen.
			Ui.Get<bool[]>(editor, "m_asset_protect_flag")[63] = true;
			Ui.Click(editor, "menu_Save_Click");
			editor.Close();

			DataEditor opened = Start();
			// Queued before the Open click so that the file dialog it opens returns this
			// project.xml.
			Ui.AnswerFile(Path.Combine(dir, "project.xml"));
			Ui.Click(opened, "menu_Open_Click");
			// The two lists are compared as serialized XML, so every field of every scene, part
			// and image must match after the round trip.
			Assert.Equal(Xml(Templates(editor)), Xml(Templates(opened)));
			Assert.Equal(Xml(Ui.Get<List<sImage>>(editor, "m_image_list")), Xml(Ui.Get<List<sImage>>(opened, "m_image_list")));
			Assert.Equal(new[] { "シーン1", "シーン2" }, SceneList(opened).Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.False(SceneList(opened).Items[1].Checked);
			Assert.Equal("label", opened.GetAssetLabel());
			Assert.Equal("terms", opened.GetAssetTOS());
			Assert.Equal("key", opened.GetAssetKeyCode());
			Assert.Equal(editor.GetAssetID(), opened.GetAssetID());
			Assert.True(Ui.Get<bool[]>(opened, "m_asset_protect_flag")[63]);
			// The asset directory is the folder of the opened project.xml, with a trailing
			// separator.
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
			// The XML is cut off after an open element, so it cannot be read.
			File.WriteAllText(broken, "<ProjectData><template_list>");
			string message = null;
			Ui.AnswerFile(broken);
			Ui.AnswerMessage(m => message = m);
			Ui.Click(editor, "menu_Open_Click");
			Assert.Contains("読み込めませんでした", message);
			// The refused file changes nothing: the one scene and the asset directory of SetB
			// stay.
			Assert.Single(Templates(editor));
			Assert.Equal(Path.Combine(root, "SetB") + Path.DirectorySeparatorChar, editor.GetAssetDirectory());
		}

		[Fact]
		public void ImageManagerRegistersTrimsRefusesSortsDeletesAndSavesTheImageList()
		{
			DataEditor editor = StartNew("SetI");
			// With trimming on, a registered image is cut down to the box around its
			// non-transparent pixels.
			editor.SetIMTrimFlag(1);
			AddScene(editor);
			string source = Path.Combine(root, "part.png");
			// The two pixels at (10, 20) and (29, 49) bound a box 20 wide (10 to 29) and 30 high
			// (20 to 49), giving x 10, y 20, width 20 and height 30 as asserted below.
			using (Bitmap bitmap = new Bitmap(100, 80, PixelFormat.Format32bppArgb))
			{
				bitmap.SetPixel(10, 20, Color.Red);
				bitmap.SetPixel(29, 49, Color.Blue);
				bitmap.Save(source, ImageFormat.Png);
			}
			string korean = Path.Combine(root, "한.png");
			string other = Path.Combine(root, "a.png");
			File.Copy(source, korean);
			File.Copy(source, other);
			string clear = Path.Combine(root, "clear.png");
			using (Bitmap bitmap = new Bitmap(100, 80, PixelFormat.Format32bppArgb))
				bitmap.Save(clear, ImageFormat.Png);
			List<string> messages = new List<string>();
			string[] sorted = null;
			Ui.Answer<ImageEditor>(d =>
			{
				// Five registrations: part.png, part.png again (refused as a duplicate), 한.png
				// (refused for its characters), a.png and clear.png; only the two refusals bring
				// up a message.
				foreach (string file in new[] { source, source, korean, other, clear })
				{
					Ui.AnswerFile(file);
					// Each registration gets its own message answer, disposed afterwards, so an
					// answer left unused by a successful registration cannot close the next one's
					// message.
					System.Windows.Forms.Timer answer = Ui.AnswerMessage(messages.Add);
					Ui.Click(d, "button_Register_Click");
					answer.Dispose();
				}
				ListView list = Ui.Get<ListView>(d, "listView_Image");
				// Clicking column 0 sorts by name; the selection and delete that follow act on the
				// sorted order, so item 0 is a.png.
				Ui.Call(d, "listView_Image_ColumnClick", list, new ColumnClickEventArgs(0));
				sorted = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
				list.Items[0].Selected = true;
				Ui.Click(d, "button_Delete_Click");
				d.Close();
			});
			Ui.Click(editor, "menu_ImageManager_Click");

			Assert.Equal(2, messages.Count);
			Assert.Contains("同名のファイルが既に登録されています。", messages[0]);
			Assert.Contains("ファイル名に使用できない文字が含まれています。", messages[1]);
			Assert.Equal(new[] { "a.png", "clear.png", "part.png" }, sorted);
			Assert.False(File.Exists(Path.Combine(root, "SetI", "Image", "a.png")));
			// The sort also reordered the editor's own list: after a.png is deleted, clear.png is
			// at index 0 and part.png at index 1.
			Assert.Equal(2, editor.GetImageListSize());
			Assert.Equal("part.png", editor.GetImagePath(1));
			// A fully transparent image has nothing to trim to and is kept whole.
			Assert.Equal(new[] { 0, 0, 100, 80 }, new[] { editor.GetImageX(0), editor.GetImageY(0), editor.GetImageWidth(0), editor.GetImageHeight(0) });
			Assert.Equal(new[] { 10, 20, 20, 30 }, new[] { editor.GetImageX(1), editor.GetImageY(1), editor.GetImageWidth(1), editor.GetImageHeight(1) });
			string copy = Path.Combine(root, "SetI", "Image", "part.png");
			// The copy in the Image folder is the trimmed image itself, 20x30, not the 100x80
			// original.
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
			// The image files are only bytes; the export reads them as files and does not decode
			// them.
			File.WriteAllBytes(Path.Combine(images, "a.png"), Encoding.ASCII.GetBytes("first image bytes"));
			File.WriteAllBytes(Path.Combine(images, "b.png"), new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 });
			editor.SetAssetKeyCode("secret");
			string message = null;
			Ui.AnswerMessage(m => message = m);
			Ui.Click(editor, "menu_Export_Click");

			// The archive is written beside the set folder, named after the set, and the message
			// names its path.
			string archive = Path.Combine(root, "SetE.dxa");
			Assert.Contains(archive, message);
			Dictionary<string, byte[]> files = Archive.Read(archive, "secret", out Dictionary<string, byte[]> stored);
			// Names inside the archive use a backslash separator, so they are mapped back to the
			// local separator to find each original file.
			Assert.Equal(new[] { "Image\\a.png", "Image\\b.png", "project.xml" }, files.Keys.OrderBy(k => k, StringComparer.Ordinal));
			foreach (string name in files.Keys)
			{
				byte[] original = File.ReadAllBytes(Path.Combine(root, "SetE", name.Replace('\\', Path.DirectorySeparatorChar)));
				Assert.Equal(original, files[name]);
				// The bytes as stored differ from the originals, so the key code changed them,
				// while reading with the key gives the originals back.
				Assert.NotEqual(original, stored[name]);
			}
			// For a.png the term is 4 + 11 ("Image\\a.png") + 8 + 17 = 40, and for b.png 4 + 11 +
			// 8 + 13 = 36; project.xml adds 23 plus its length, and the leading 4 completes the
			// file size.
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
				// fixed pins the arrays so that their pointers stay valid for the whole native
				// call.
				fixed (byte* o = output)
				fixed (byte* f = folder)
				fixed (byte* k = key)
					Assert.True(Module1.EncodeArchiveFolder((sbyte*)o, (sbyte*)f, true, (sbyte*)k) < 0);
			}
			// A failed export of a missing folder returns a negative value and leaves no output
			// file behind.
			Assert.False(File.Exists(Path.Combine(root, "out.dxa")));
		}

		[Fact]
		public void DroppingASceneMovesItAndKeepsTheChecks()
		{
			DataEditor editor = StartNew("SetD");
			foreach (string name in new[] { "シーン1", "シーン2", "シーン3" })
			{
				// The scenes are added through the data calls with シーン2 unticked, and
				// RefreshTemplateList then builds the list view from them.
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
			// The drag starts while the name edit of the selected scene is open, and the drop must
			// still work.
			Assert.NotNull(Ui.Get<ListViewItem>(items, "edit_item"));
			Rectangle target = list.Items[2].Bounds;
			// DragEventArgs carries screen coordinates, so the middle of the third item is
			// converted from list coordinates to screen coordinates.
			Point screen = list.PointToScreen(new Point(target.X + 5, target.Y + target.Height / 2));
			DataObject data = new DataObject(list.Items[0]);
			DragEventArgs over = new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.None);
			Ui.Call(editor, "listView_Template_DragOver", list, over);
			Assert.Equal(DragDropEffects.Move, over.Effect);
			// The drop gets new arguments, and moves シーン1 from the top to after シーン3, its enabled
			// flag going with it.
			Ui.Call(editor, "listView_Template_DragDrop", list, new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.None));

			Assert.Equal(new[] { "シーン2", "シーン3", "シーン1" }, Templates(editor).Select(t => t.template_name));
			Assert.Equal(new[] { false, true, true }, Templates(editor).Select(t => t.enabled));
			Assert.Equal(new[] { "シーン2", "シーン3", "シーン1" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.Equal(new[] { false, true, true }, list.Items.Cast<ListViewItem>().Select(i => i.Checked));

			// Data holding a file list instead of a list item is refused: DragOver leaves the
			// effect at None.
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
			// Closing the dialog without OK leaves all ten tags as they were.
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
			// The region at list index 5 has an id above int.MaxValue, which does not fit in an
			// int.
			Assert.True(editor.GetPartsRegionID(0, 0) > int.MaxValue);
			int listed = -1;
			Ui.Answer<ThumbnailEditor>(d =>
			{
				d.listBox_Region.SelectedIndex = 5;
				// DoEvents lets the region selection fill the dialog's parts list before it is
				// counted.
				Application.DoEvents();
				listed = Ui.Get<ListView>(d, "listView_Parts").Items.Count;
				d.Close();
			});
			Ui.Click(editor, "ctxTemplate_Thumbnail_Click");
			Assert.Equal(1, listed);
		}
	}
}
