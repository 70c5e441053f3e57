/*
 * Provides a modal dialog that edits sixteen color icons for one parts entry of one template held
 * by the owning DataEditor form. When shown, it copies each icon's two colors and its shape type
 * from the owner into local arrays. Clicks on the icon row, the two color swatches, the shape
 * samples, the RGB trackbars and spinners, and the image preview all edit those arrays and then
 * redraw bitmaps from them. The hidden num_IconNum spinner holds the selected icon, and
 * m_color_num picks which of that icon's two colors the controls edit. OK writes all sixteen icons
 * back to the owner, while Cancel closes the dialog through its DialogResult without copying
 * anything back; the caller is expected to set a DataEditor Owner and the template, parts and icon
 * indices before showing it.
 */
namespace Form_DataEditor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.ExceptionServices;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    /// <summary>
    /// The dialog form; its editable state lives in parallel per-icon arrays, all indexed 0..15 by
    /// the value of num_IconNum.
    /// </summary>
    public class ColorEditor : Form
    {
        private PictureBox pictureBox_C16;

        private PictureBox pictureBox_C15;

        private PictureBox pictureBox_C14;

        private PictureBox pictureBox_C13;

        private PictureBox pictureBox_C12;

        private PictureBox pictureBox_C11;

        private PictureBox pictureBox_C10;

        private PictureBox pictureBox_C9;

        private PictureBox pictureBox_C8;

        private PictureBox pictureBox_C7;

        private PictureBox pictureBox_C6;

        private PictureBox pictureBox_C5;

        private PictureBox pictureBox_C4;

        private PictureBox pictureBox_C3;

        private PictureBox pictureBox_C2;

        private PictureBox pictureBox_C1;

        private Label label_C16;

        private Label label_C15;

        private Label label_C14;

        private Label label_C13;

        private Label label_C12;

        private Label label_C11;

        private Label label_C10;

        private Label label_C9;

        private Label label_C8;

        private Label label_C7;

        private Label label_C6;

        private Label label_C5;

        private Label label_C4;

        private Label label_C3;

        private Label label_C2;

        private Label label_C1;

        private Panel panel1;

        private Button button_Cancel;

        private Button button_OK;

        private GroupBox groupBox1;

        private RadioButton rb_Type3;

        private RadioButton rb_Type2;

        private RadioButton rb_Type1;

        private PictureBox pictureBox_IT3;

        private PictureBox pictureBox_IT2;

        private PictureBox pictureBox_IT1;

        private GroupBox groupBox2;

        /// <summary>
        /// The three trackbars and the three color spinners share the range 0..255, so assigning
        /// any channel value outside that range to them throws.
        /// </summary>
        public TrackBar tBar_Color_B;

        public TrackBar tBar_Color_G;

        public TrackBar tBar_Color_R;

        private Label label23;

        public NumericUpDown num_Color_B;

        private Label label22;

        public NumericUpDown num_Color_G;

        private Label label21;

        public NumericUpDown num_Color_R;

        /// <summary>
        /// Hidden, disabled spinner with range 0..15 that stores the selected icon index; handlers
        /// read it through Convert.ToInt32, and changing its value raises num_IconNum_ValueChanged,
        /// which resyncs the editing controls and the preview.
        /// </summary>
        private NumericUpDown num_IconNum;

        private PictureBox pictureBox_CS2;

        private PictureBox pictureBox_CS1;

        private PictureBox pictureBox_ImagePreview;

        private IContainer components;

        /// <summary>
        /// Icon boxes in index order: element 0 is pictureBox_C1 and element 15 is pictureBox_C16,
        /// so the number shown above a box is its index plus one.
        /// </summary>
        private PictureBox[] m_color_picturebox_list;
        /// <summary>
        /// Swatch boxes for color 1 (index 0) and color 2 (index 1), matching the values
        /// m_color_num takes.
        /// </summary>
        private PictureBox[] m_select_picturebox_list;
        /// <summary>
        /// Shape sample boxes; each box's index is the icon type it draws.
        /// </summary>
        private PictureBox[] m_type_picturebox_list;
        /// <summary>
        /// First color of each icon: the whole disc for type 0, the inner disc for type 1 and the
        /// left half for type 2.
        /// </summary>
        private sColor[] m_color1_list;
        /// <summary>
        /// Second color of each icon: the outer ring for type 1 and the right half for type 2; type
        /// 0 does not draw it.
        /// </summary>
        private sColor[] m_color2_list;
        /// <summary>
        /// Shape type per icon, 0, 1 or 2, matching rb_Type1 to rb_Type3; any other value leaves
        /// only the outline drawn.
        /// </summary>
        private int[] m_icon_type_list;
        /// <summary>
        /// Bitmaps currently shown in the boxes; each refresh disposes the previous bitmap in a
        /// slot before creating and assigning its replacement.
        /// </summary>
        private Bitmap[] m_color_icon;
        private Bitmap[] m_color_select;
        private Bitmap[] m_type_icon;
        /// <summary>
        /// Copy of the current part image, scaled to its registered size, used both for display and
        /// for eyedropper sampling; null after RefreshImagePreview finds no registered image.
        /// </summary>
        private Bitmap m_image_preview;
        private Pen m_pen_frame1;
        private Pen m_pen_frame2;
        /// <summary>
        /// Fill that marks the selected icon and the selected swatch.
        /// </summary>
        private Brush m_brush_cursor;
        /// <summary>
        /// Which color of the selected icon the trackbars and spinners edit: 0 writes
        /// m_color1_list, any other value writes m_color2_list.
        /// </summary>
        private int m_color_num;
        /// <summary>
        /// Last color sampled under the mouse by pictureBox_ImagePreview_MouseMove; it is only
        /// applied to an icon on a click.
        /// </summary>
        private int m_eyedropper_R;
        private int m_eyedropper_G;
        private int m_eyedropper_B;
        /// <summary>
        /// Alpha of the last sample; a value of zero or less makes the sample fall back to white.
        /// </summary>
        private int m_eyedropper_A;
        /// <summary>
        /// Eyedropper cursor built from m_eyedropper_icon, shown while the mouse is over the
        /// preview.
        /// </summary>
        private Cursor m_cursor1;
        private Icon m_eyedropper_icon;
        /// <summary>
        /// Template and parts indices passed to every owner getter and setter; set through
        /// SetTemplateIndex and SetPartsIndex.
        /// </summary>
        private int m_template_index;
        private int m_parts_index;

        /// <summary>
        /// Runs the designer layout first so the control fields exist, then gathers the controls
        /// into index-ordered arrays, allocates sixteen color pairs, and loads the eyedropper icon
        /// from the assembly's resources.
        /// </summary>
        public ColorEditor()
        {
            this.InitializeComponent();
            this.m_color_picturebox_list = new PictureBox[0x10];
            this.m_color_picturebox_list[0] = this.pictureBox_C1;
            this.m_color_picturebox_list[1] = this.pictureBox_C2;
            this.m_color_picturebox_list[2] = this.pictureBox_C3;
            this.m_color_picturebox_list[3] = this.pictureBox_C4;
            this.m_color_picturebox_list[4] = this.pictureBox_C5;
            this.m_color_picturebox_list[5] = this.pictureBox_C6;
            this.m_color_picturebox_list[6] = this.pictureBox_C7;
            this.m_color_picturebox_list[7] = this.pictureBox_C8;
            this.m_color_picturebox_list[8] = this.pictureBox_C9;
            this.m_color_picturebox_list[9] = this.pictureBox_C10;
            this.m_color_picturebox_list[10] = this.pictureBox_C11;
            this.m_color_picturebox_list[11] = this.pictureBox_C12;
            this.m_color_picturebox_list[12] = this.pictureBox_C13;
            this.m_color_picturebox_list[13] = this.pictureBox_C14;
            this.m_color_picturebox_list[14] = this.pictureBox_C15;
            this.m_color_picturebox_list[15] = this.pictureBox_C16;
            PictureBox[] boxArray1 = new PictureBox[2];
            this.m_select_picturebox_list = boxArray1;
            boxArray1[0] = this.pictureBox_CS1;
            this.m_select_picturebox_list[1] = this.pictureBox_CS2;
            PictureBox[] boxArray2 = new PictureBox[3];
            this.m_type_picturebox_list = boxArray2;
            boxArray2[0] = this.pictureBox_IT1;
            this.m_type_picturebox_list[1] = this.pictureBox_IT2;
            this.m_type_picturebox_list[2] = this.pictureBox_IT3;
            // Every slot gets a new sColor here, before any of the per-channel writes such as
            // m_color1_list[i].R reach it.
            sColor[] colorArray1 = new sColor[0x10];
            colorArray1[0] = new sColor();
            colorArray1[1] = new sColor();
            colorArray1[2] = new sColor();
            colorArray1[3] = new sColor();
            colorArray1[4] = new sColor();
            colorArray1[5] = new sColor();
            colorArray1[6] = new sColor();
            colorArray1[7] = new sColor();
            colorArray1[8] = new sColor();
            colorArray1[9] = new sColor();
            colorArray1[10] = new sColor();
            colorArray1[11] = new sColor();
            colorArray1[12] = new sColor();
            colorArray1[13] = new sColor();
            colorArray1[14] = new sColor();
            colorArray1[15] = new sColor();
            this.m_color1_list = colorArray1;
            sColor[] colorArray2 = new sColor[0x10];
            colorArray2[0] = new sColor();
            colorArray2[1] = new sColor();
            colorArray2[2] = new sColor();
            colorArray2[3] = new sColor();
            colorArray2[4] = new sColor();
            colorArray2[5] = new sColor();
            colorArray2[6] = new sColor();
            colorArray2[7] = new sColor();
            colorArray2[8] = new sColor();
            colorArray2[9] = new sColor();
            colorArray2[10] = new sColor();
            colorArray2[11] = new sColor();
            colorArray2[12] = new sColor();
            colorArray2[13] = new sColor();
            colorArray2[14] = new sColor();
            colorArray2[15] = new sColor();
            this.m_color2_list = colorArray2;
            // Icon types start at 0 and the icon bitmaps start empty until ColorEditor_Shown loads
            // the owner's data and redraws.
            this.m_icon_type_list = new int[0x10];
            this.m_color_icon = new Bitmap[0x10];
            this.m_color_select = new Bitmap[2];
            this.m_type_icon = new Bitmap[3];
            // Initial preview bitmap, the same 400x300 size as panel1; new Bitmap(int, int)
            // creates a 32bpp ARGB image whose pixels start fully transparent.
            this.m_image_preview = new Bitmap(400, 300);
            this.m_pen_frame1 = new Pen(Color.Black, 1f);
            this.m_pen_frame2 = new Pen(Color.Black, 2f);
            this.m_brush_cursor = new SolidBrush(SystemColors.Highlight);
            this.m_color_num = 0;
            // The initial sample is white with alpha 0, the same result MouseMove gives for a
            // transparent pixel.
            this.m_eyedropper_R = 0xff;
            this.m_eyedropper_G = 0xff;
            this.m_eyedropper_B = 0xff;
            this.m_eyedropper_A = 0;
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            // Looks up the entry named EyeDropper in the resource set named after this class's
            // namespace plus ".Resource"; construction throws if that entry is missing or is not
            // an Icon.
            Icon obj = (Icon) new ResourceManager(typeof(ColorEditor).Namespace + ".Resource", executingAssembly).GetObject("EyeDropper");
            this.m_eyedropper_icon = obj;
            IntPtr handle = obj.Handle;
            // The cursor is created from the icon's native handle, and the icon itself stays
            // referenced in m_eyedropper_icon.
            this.m_cursor1 = new Cursor(handle);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here, and only when disposing is true; the
            // finally makes base.Dispose run even if that release throws.
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
                return;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: sixteen 40x40 icon boxes in a row 41 pixels apart starting at x=20
        /// (C2 at 61, C16 at 635), each with a number label above it; the preview box inside a
        /// 400x300 panel; the icon-type group; and the color group with two swatches and R, G, B
        /// trackbars and spinners limited to 0..255. num_IconNum is created hidden and disabled
        /// with maximum 15, Cancel carries DialogResult.Cancel, OK is the accept button, and Shown
        /// is wired to ColorEditor_Shown.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColorEditor));
            this.pictureBox_C16 = new PictureBox();
            this.pictureBox_C15 = new PictureBox();
            this.pictureBox_C14 = new PictureBox();
            this.pictureBox_C13 = new PictureBox();
            this.pictureBox_C12 = new PictureBox();
            this.pictureBox_C11 = new PictureBox();
            this.pictureBox_C10 = new PictureBox();
            this.pictureBox_C9 = new PictureBox();
            this.pictureBox_C8 = new PictureBox();
            this.pictureBox_C7 = new PictureBox();
            this.pictureBox_C6 = new PictureBox();
            this.pictureBox_C5 = new PictureBox();
            this.pictureBox_C4 = new PictureBox();
            this.pictureBox_C3 = new PictureBox();
            this.pictureBox_C2 = new PictureBox();
            this.pictureBox_C1 = new PictureBox();
            this.label_C16 = new Label();
            this.label_C15 = new Label();
            this.label_C14 = new Label();
            this.label_C13 = new Label();
            this.label_C12 = new Label();
            this.label_C11 = new Label();
            this.label_C10 = new Label();
            this.label_C9 = new Label();
            this.label_C8 = new Label();
            this.label_C7 = new Label();
            this.label_C6 = new Label();
            this.label_C5 = new Label();
            this.label_C4 = new Label();
            this.label_C3 = new Label();
            this.label_C2 = new Label();
            this.label_C1 = new Label();
            this.panel1 = new Panel();
            this.pictureBox_ImagePreview = new PictureBox();
            this.button_Cancel = new Button();
            this.button_OK = new Button();
            this.groupBox1 = new GroupBox();
            this.rb_Type3 = new RadioButton();
            this.rb_Type2 = new RadioButton();
            this.rb_Type1 = new RadioButton();
            this.pictureBox_IT3 = new PictureBox();
            this.pictureBox_IT2 = new PictureBox();
            this.pictureBox_IT1 = new PictureBox();
            this.groupBox2 = new GroupBox();
            this.pictureBox_CS2 = new PictureBox();
            this.pictureBox_CS1 = new PictureBox();
            this.tBar_Color_B = new TrackBar();
            this.tBar_Color_G = new TrackBar();
            this.tBar_Color_R = new TrackBar();
            this.label23 = new Label();
            this.num_Color_B = new NumericUpDown();
            this.label22 = new Label();
            this.num_Color_G = new NumericUpDown();
            this.label21 = new Label();
            this.num_Color_R = new NumericUpDown();
            this.num_IconNum = new NumericUpDown();
            ((ISupportInitialize) this.pictureBox_C16).BeginInit();
            ((ISupportInitialize) this.pictureBox_C15).BeginInit();
            ((ISupportInitialize) this.pictureBox_C14).BeginInit();
            ((ISupportInitialize) this.pictureBox_C13).BeginInit();
            ((ISupportInitialize) this.pictureBox_C12).BeginInit();
            ((ISupportInitialize) this.pictureBox_C11).BeginInit();
            ((ISupportInitialize) this.pictureBox_C10).BeginInit();
            ((ISupportInitialize) this.pictureBox_C9).BeginInit();
            ((ISupportInitialize) this.pictureBox_C8).BeginInit();
            ((ISupportInitialize) this.pictureBox_C7).BeginInit();
            ((ISupportInitialize) this.pictureBox_C6).BeginInit();
            ((ISupportInitialize) this.pictureBox_C5).BeginInit();
            ((ISupportInitialize) this.pictureBox_C4).BeginInit();
            ((ISupportInitialize) this.pictureBox_C3).BeginInit();
            ((ISupportInitialize) this.pictureBox_C2).BeginInit();
            ((ISupportInitialize) this.pictureBox_C1).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize) this.pictureBox_ImagePreview).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) this.pictureBox_IT3).BeginInit();
            ((ISupportInitialize) this.pictureBox_IT2).BeginInit();
            ((ISupportInitialize) this.pictureBox_IT1).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize) this.pictureBox_CS2).BeginInit();
            ((ISupportInitialize) this.pictureBox_CS1).BeginInit();
            this.tBar_Color_B.BeginInit();
            this.tBar_Color_G.BeginInit();
            this.tBar_Color_R.BeginInit();
            this.num_Color_B.BeginInit();
            this.num_Color_G.BeginInit();
            this.num_Color_R.BeginInit();
            this.num_IconNum.BeginInit();
            base.SuspendLayout();
            this.pictureBox_C16.BackColor = Color.Transparent;
            this.pictureBox_C16.Location = new Point(0x27b, 0x22);
            this.pictureBox_C16.Name = "pictureBox_C16";
            this.pictureBox_C16.Size = new Size(40, 40);
            this.pictureBox_C16.TabIndex = 360;
            this.pictureBox_C16.TabStop = false;
            this.pictureBox_C16.Click += new EventHandler(this.pictureBox_C16_Click);
            this.pictureBox_C15.BackColor = Color.Transparent;
            this.pictureBox_C15.Location = new Point(0x252, 0x22);
            this.pictureBox_C15.Name = "pictureBox_C15";
            this.pictureBox_C15.Size = new Size(40, 40);
            this.pictureBox_C15.TabIndex = 359;
            this.pictureBox_C15.TabStop = false;
            this.pictureBox_C15.Click += new EventHandler(this.pictureBox_C15_Click);
            this.pictureBox_C14.BackColor = Color.Transparent;
            this.pictureBox_C14.Location = new Point(0x229, 0x22);
            this.pictureBox_C14.Name = "pictureBox_C14";
            this.pictureBox_C14.Size = new Size(40, 40);
            this.pictureBox_C14.TabIndex = 0x166;
            this.pictureBox_C14.TabStop = false;
            this.pictureBox_C14.Click += new EventHandler(this.pictureBox_C14_Click);
            this.pictureBox_C13.BackColor = Color.Transparent;
            this.pictureBox_C13.Location = new Point(0x200, 0x22);
            this.pictureBox_C13.Name = "pictureBox_C13";
            this.pictureBox_C13.Size = new Size(40, 40);
            this.pictureBox_C13.TabIndex = 0x165;
            this.pictureBox_C13.TabStop = false;
            this.pictureBox_C13.Click += new EventHandler(this.pictureBox_C13_Click);
            this.pictureBox_C12.BackColor = Color.Transparent;
            this.pictureBox_C12.Location = new Point(0x1d7, 0x22);
            this.pictureBox_C12.Name = "pictureBox_C12";
            this.pictureBox_C12.Size = new Size(40, 40);
            this.pictureBox_C12.TabIndex = 0x164;
            this.pictureBox_C12.TabStop = false;
            this.pictureBox_C12.Click += new EventHandler(this.pictureBox_C12_Click);
            this.pictureBox_C11.BackColor = Color.Transparent;
            this.pictureBox_C11.Location = new Point(430, 0x22);
            this.pictureBox_C11.Name = "pictureBox_C11";
            this.pictureBox_C11.Size = new Size(40, 40);
            this.pictureBox_C11.TabIndex = 0x163;
            this.pictureBox_C11.TabStop = false;
            this.pictureBox_C11.Click += new EventHandler(this.pictureBox_C11_Click);
            this.pictureBox_C10.BackColor = Color.Transparent;
            this.pictureBox_C10.Location = new Point(0x185, 0x22);
            this.pictureBox_C10.Name = "pictureBox_C10";
            this.pictureBox_C10.Size = new Size(40, 40);
            this.pictureBox_C10.TabIndex = 0x162;
            this.pictureBox_C10.TabStop = false;
            this.pictureBox_C10.Click += new EventHandler(this.pictureBox_C10_Click);
            this.pictureBox_C9.BackColor = Color.Transparent;
            this.pictureBox_C9.Location = new Point(0x15c, 0x22);
            this.pictureBox_C9.Name = "pictureBox_C9";
            this.pictureBox_C9.Size = new Size(40, 40);
            this.pictureBox_C9.TabIndex = 0x161;
            this.pictureBox_C9.TabStop = false;
            this.pictureBox_C9.Click += new EventHandler(this.pictureBox_C9_Click);
            this.pictureBox_C8.BackColor = Color.Transparent;
            this.pictureBox_C8.Location = new Point(0x133, 0x22);
            this.pictureBox_C8.Name = "pictureBox_C8";
            this.pictureBox_C8.Size = new Size(40, 40);
            this.pictureBox_C8.TabIndex = 0x160;
            this.pictureBox_C8.TabStop = false;
            this.pictureBox_C8.Click += new EventHandler(this.pictureBox_C8_Click);
            this.pictureBox_C7.BackColor = Color.Transparent;
            this.pictureBox_C7.Location = new Point(0x10a, 0x22);
            this.pictureBox_C7.Name = "pictureBox_C7";
            this.pictureBox_C7.Size = new Size(40, 40);
            this.pictureBox_C7.TabIndex = 0x15f;
            this.pictureBox_C7.TabStop = false;
            this.pictureBox_C7.Click += new EventHandler(this.pictureBox_C7_Click);
            this.pictureBox_C6.BackColor = Color.Transparent;
            this.pictureBox_C6.Location = new Point(0xe1, 0x22);
            this.pictureBox_C6.Name = "pictureBox_C6";
            this.pictureBox_C6.Size = new Size(40, 40);
            this.pictureBox_C6.TabIndex = 350;
            this.pictureBox_C6.TabStop = false;
            this.pictureBox_C6.Click += new EventHandler(this.pictureBox_C6_Click);
            this.pictureBox_C5.BackColor = Color.Transparent;
            this.pictureBox_C5.Location = new Point(0xb8, 0x22);
            this.pictureBox_C5.Name = "pictureBox_C5";
            this.pictureBox_C5.Size = new Size(40, 40);
            this.pictureBox_C5.TabIndex = 0x15d;
            this.pictureBox_C5.TabStop = false;
            this.pictureBox_C5.Click += new EventHandler(this.pictureBox_C5_Click);
            this.pictureBox_C4.BackColor = Color.Transparent;
            this.pictureBox_C4.Location = new Point(0x8f, 0x22);
            this.pictureBox_C4.Name = "pictureBox_C4";
            this.pictureBox_C4.Size = new Size(40, 40);
            this.pictureBox_C4.TabIndex = 0x15c;
            this.pictureBox_C4.TabStop = false;
            this.pictureBox_C4.Click += new EventHandler(this.pictureBox_C4_Click);
            this.pictureBox_C3.BackColor = Color.Transparent;
            this.pictureBox_C3.Location = new Point(0x66, 0x22);
            this.pictureBox_C3.Name = "pictureBox_C3";
            this.pictureBox_C3.Size = new Size(40, 40);
            this.pictureBox_C3.TabIndex = 0x15b;
            this.pictureBox_C3.TabStop = false;
            this.pictureBox_C3.Click += new EventHandler(this.pictureBox_C3_Click);
            this.pictureBox_C2.BackColor = Color.Transparent;
            this.pictureBox_C2.Location = new Point(0x3d, 0x22);
            this.pictureBox_C2.Name = "pictureBox_C2";
            this.pictureBox_C2.Size = new Size(40, 40);
            this.pictureBox_C2.TabIndex = 0x15a;
            this.pictureBox_C2.TabStop = false;
            this.pictureBox_C2.Click += new EventHandler(this.pictureBox_C2_Click);
            this.pictureBox_C1.BackColor = Color.Transparent;
            this.pictureBox_C1.Location = new Point(20, 0x22);
            this.pictureBox_C1.Name = "pictureBox_C1";
            this.pictureBox_C1.Size = new Size(40, 40);
            this.pictureBox_C1.TabIndex = 0x159;
            this.pictureBox_C1.TabStop = false;
            this.pictureBox_C1.Click += new EventHandler(this.pictureBox_C1_Click);
            this.label_C16.ForeColor = SystemColors.ControlText;
            this.label_C16.Location = new Point(0x27b, 0x13);
            this.label_C16.Name = "label_C16";
            this.label_C16.Size = new Size(40, 12);
            this.label_C16.TabIndex = 15;
            this.label_C16.Text = "16";
            this.label_C16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C15.ForeColor = SystemColors.ControlText;
            this.label_C15.Location = new Point(0x252, 0x13);
            this.label_C15.Name = "label_C15";
            this.label_C15.Size = new Size(40, 12);
            this.label_C15.TabIndex = 14;
            this.label_C15.Text = "15";
            this.label_C15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C14.ForeColor = SystemColors.ControlText;
            this.label_C14.Location = new Point(0x229, 0x13);
            this.label_C14.Name = "label_C14";
            this.label_C14.Size = new Size(40, 12);
            this.label_C14.TabIndex = 13;
            this.label_C14.Text = "14";
            this.label_C14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C13.ForeColor = SystemColors.ControlText;
            this.label_C13.Location = new Point(0x200, 0x13);
            this.label_C13.Name = "label_C13";
            this.label_C13.Size = new Size(40, 12);
            this.label_C13.TabIndex = 12;
            this.label_C13.Text = "13";
            this.label_C13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C12.ForeColor = SystemColors.ControlText;
            this.label_C12.Location = new Point(0x1d7, 0x13);
            this.label_C12.Name = "label_C12";
            this.label_C12.Size = new Size(40, 12);
            this.label_C12.TabIndex = 11;
            this.label_C12.Text = "12";
            this.label_C12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C11.ForeColor = SystemColors.ControlText;
            this.label_C11.Location = new Point(430, 0x13);
            this.label_C11.Name = "label_C11";
            this.label_C11.Size = new Size(40, 12);
            this.label_C11.TabIndex = 10;
            this.label_C11.Text = "11";
            this.label_C11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C10.ForeColor = SystemColors.ControlText;
            this.label_C10.Location = new Point(0x185, 0x13);
            this.label_C10.Name = "label_C10";
            this.label_C10.Size = new Size(40, 12);
            this.label_C10.TabIndex = 9;
            this.label_C10.Text = "10";
            this.label_C10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C9.ForeColor = SystemColors.ControlText;
            this.label_C9.Location = new Point(0x15c, 0x13);
            this.label_C9.Name = "label_C9";
            this.label_C9.Size = new Size(40, 12);
            this.label_C9.TabIndex = 8;
            this.label_C9.Text = "9";
            this.label_C9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C8.ForeColor = SystemColors.ControlText;
            this.label_C8.Location = new Point(0x133, 0x13);
            this.label_C8.Name = "label_C8";
            this.label_C8.Size = new Size(40, 12);
            this.label_C8.TabIndex = 7;
            this.label_C8.Text = "8";
            this.label_C8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C7.ForeColor = SystemColors.ControlText;
            this.label_C7.Location = new Point(0x10a, 0x13);
            this.label_C7.Name = "label_C7";
            this.label_C7.Size = new Size(40, 12);
            this.label_C7.TabIndex = 6;
            this.label_C7.Text = "7";
            this.label_C7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C6.ForeColor = SystemColors.ControlText;
            this.label_C6.Location = new Point(0xe1, 0x13);
            this.label_C6.Name = "label_C6";
            this.label_C6.Size = new Size(40, 12);
            this.label_C6.TabIndex = 5;
            this.label_C6.Text = "6";
            this.label_C6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C5.ForeColor = SystemColors.ControlText;
            this.label_C5.Location = new Point(0xb8, 0x13);
            this.label_C5.Name = "label_C5";
            this.label_C5.Size = new Size(40, 12);
            this.label_C5.TabIndex = 4;
            this.label_C5.Text = "5";
            this.label_C5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C4.ForeColor = SystemColors.ControlText;
            this.label_C4.Location = new Point(0x8f, 0x13);
            this.label_C4.Name = "label_C4";
            this.label_C4.Size = new Size(40, 12);
            this.label_C4.TabIndex = 3;
            this.label_C4.Text = "4";
            this.label_C4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C3.ForeColor = SystemColors.ControlText;
            this.label_C3.Location = new Point(0x66, 0x13);
            this.label_C3.Name = "label_C3";
            this.label_C3.Size = new Size(40, 12);
            this.label_C3.TabIndex = 2;
            this.label_C3.Text = "3";
            this.label_C3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C2.ForeColor = SystemColors.ControlText;
            this.label_C2.Location = new Point(0x3d, 0x13);
            this.label_C2.Name = "label_C2";
            this.label_C2.Size = new Size(40, 12);
            this.label_C2.TabIndex = 1;
            this.label_C2.Text = "2";
            this.label_C2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_C1.ForeColor = SystemColors.ControlText;
            this.label_C1.Location = new Point(20, 0x13);
            this.label_C1.Name = "label_C1";
            this.label_C1.Size = new Size(40, 12);
            this.label_C1.TabIndex = 0;
            this.label_C1.Text = "1";
            this.label_C1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panel1.BackColor = Color.DarkGray;
            this.panel1.BackgroundImage = (Image) resources.GetObject("panel1.BackgroundImage");
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pictureBox_ImagePreview);
            this.panel1.Location = new Point(0x113, 0x6b);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(400, 300);
            this.panel1.TabIndex = 0x13;
            this.pictureBox_ImagePreview.BackColor = Color.Transparent;
            this.pictureBox_ImagePreview.Cursor = Cursors.Default;
            this.pictureBox_ImagePreview.Location = new Point(0, 0);
            this.pictureBox_ImagePreview.Name = "pictureBox_ImagePreview";
            this.pictureBox_ImagePreview.Size = new Size(0x3200, 0x3200);
            this.pictureBox_ImagePreview.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox_ImagePreview.TabIndex = 0;
            this.pictureBox_ImagePreview.TabStop = false;
            this.pictureBox_ImagePreview.Click += new EventHandler(this.pictureBox_ImagePreview_Click);
            this.pictureBox_ImagePreview.MouseLeave += new EventHandler(this.pictureBox_ImagePreview_MouseLeave);
            this.pictureBox_ImagePreview.MouseMove += new MouseEventHandler(this.pictureBox_ImagePreview_MouseMove);
            this.button_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new Point(600, 420);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(0x4c, 0x17);
            this.button_Cancel.TabIndex = 0x15;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
            this.button_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button_OK.Location = new Point(0x207, 420);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(0x4c, 0x17);
            this.button_OK.TabIndex = 20;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            this.groupBox1.Controls.Add(this.rb_Type3);
            this.groupBox1.Controls.Add(this.rb_Type2);
            this.groupBox1.Controls.Add(this.rb_Type1);
            this.groupBox1.Controls.Add(this.pictureBox_IT3);
            this.groupBox1.Controls.Add(this.pictureBox_IT2);
            this.groupBox1.Controls.Add(this.pictureBox_IT1);
            this.groupBox1.Location = new Point(12, 0x67);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0xc4, 0x60);
            this.groupBox1.TabIndex = 0x10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "アイコンタイプ";
            this.rb_Type3.AutoSize = true;
            this.rb_Type3.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rb_Type3.Location = new Point(0x92, 0x47);
            this.rb_Type3.Name = "rb_Type3";
            this.rb_Type3.Size = new Size(14, 13);
            this.rb_Type3.TabIndex = 2;
            this.rb_Type3.UseVisualStyleBackColor = true;
            this.rb_Type3.CheckedChanged += new EventHandler(this.rb_Type3_CheckedChanged);
            this.rb_Type2.AutoSize = true;
            this.rb_Type2.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rb_Type2.Location = new Point(0x59, 0x47);
            this.rb_Type2.Name = "rb_Type2";
            this.rb_Type2.Size = new Size(14, 13);
            this.rb_Type2.TabIndex = 1;
            this.rb_Type2.UseVisualStyleBackColor = true;
            this.rb_Type2.CheckedChanged += new EventHandler(this.rb_Type2_CheckedChanged);
            this.rb_Type1.AutoSize = true;
            this.rb_Type1.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rb_Type1.Checked = true;
            this.rb_Type1.Location = new Point(0x20, 0x47);
            this.rb_Type1.Name = "rb_Type1";
            this.rb_Type1.Size = new Size(14, 13);
            this.rb_Type1.TabIndex = 0;
            this.rb_Type1.TabStop = true;
            this.rb_Type1.UseVisualStyleBackColor = true;
            this.rb_Type1.CheckedChanged += new EventHandler(this.rb_Type1_CheckedChanged);
            this.pictureBox_IT3.BackColor = Color.Transparent;
            this.pictureBox_IT3.Location = new Point(0x85, 0x19);
            this.pictureBox_IT3.Name = "pictureBox_IT3";
            this.pictureBox_IT3.Size = new Size(40, 40);
            this.pictureBox_IT3.TabIndex = 0x18c;
            this.pictureBox_IT3.TabStop = false;
            this.pictureBox_IT3.Click += new EventHandler(this.pictureBox_IT3_Click);
            this.pictureBox_IT2.BackColor = Color.Transparent;
            this.pictureBox_IT2.Location = new Point(0x4c, 0x19);
            this.pictureBox_IT2.Name = "pictureBox_IT2";
            this.pictureBox_IT2.Size = new Size(40, 40);
            this.pictureBox_IT2.TabIndex = 0x18b;
            this.pictureBox_IT2.TabStop = false;
            this.pictureBox_IT2.Click += new EventHandler(this.pictureBox_IT2_Click);
            this.pictureBox_IT1.BackColor = Color.Transparent;
            this.pictureBox_IT1.Location = new Point(0x13, 0x19);
            this.pictureBox_IT1.Name = "pictureBox_IT1";
            this.pictureBox_IT1.Size = new Size(40, 40);
            this.pictureBox_IT1.TabIndex = 0x18a;
            this.pictureBox_IT1.TabStop = false;
            this.pictureBox_IT1.Click += new EventHandler(this.pictureBox_IT1_Click);
            this.groupBox2.Controls.Add(this.pictureBox_CS2);
            this.groupBox2.Controls.Add(this.pictureBox_CS1);
            this.groupBox2.Controls.Add(this.tBar_Color_B);
            this.groupBox2.Controls.Add(this.tBar_Color_G);
            this.groupBox2.Controls.Add(this.tBar_Color_R);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.num_Color_B);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.num_Color_G);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.num_Color_R);
            this.groupBox2.Location = new Point(12, 0xcd);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0xfd, 0xca);
            this.groupBox2.TabIndex = 0x11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "色設定";
            this.pictureBox_CS2.BackColor = Color.Transparent;
            this.pictureBox_CS2.Location = new Point(0x90, 0x1b);
            this.pictureBox_CS2.Name = "pictureBox_CS2";
            this.pictureBox_CS2.Size = new Size(0x40, 0x2a);
            this.pictureBox_CS2.TabIndex = 0x191;
            this.pictureBox_CS2.TabStop = false;
            this.pictureBox_CS2.Click += new EventHandler(this.pictureBox_CS2_Click);
            this.pictureBox_CS1.BackColor = Color.Transparent;
            this.pictureBox_CS1.Location = new Point(0x4a, 0x1b);
            this.pictureBox_CS1.Name = "pictureBox_CS1";
            this.pictureBox_CS1.Size = new Size(0x40, 0x2a);
            this.pictureBox_CS1.TabIndex = 400;
            this.pictureBox_CS1.TabStop = false;
            this.pictureBox_CS1.Click += new EventHandler(this.pictureBox_CS1_Click);
            this.tBar_Color_B.AutoSize = false;
            this.tBar_Color_B.Location = new Point(0x26, 0x9f);
            this.tBar_Color_B.Maximum = 0xff;
            this.tBar_Color_B.Name = "tBar_Color_B";
            this.tBar_Color_B.Size = new Size(0x7f, 0x18);
            this.tBar_Color_B.TabIndex = 7;
            this.tBar_Color_B.TickStyle = TickStyle.None;
            this.tBar_Color_B.Scroll += new EventHandler(this.tBar_Color_B_Scroll);
            this.tBar_Color_G.AutoSize = false;
            this.tBar_Color_G.Location = new Point(0x26, 0x7c);
            this.tBar_Color_G.Maximum = 0xff;
            this.tBar_Color_G.Name = "tBar_Color_G";
            this.tBar_Color_G.Size = new Size(0x7f, 0x18);
            this.tBar_Color_G.TabIndex = 4;
            this.tBar_Color_G.TickStyle = TickStyle.None;
            this.tBar_Color_G.Scroll += new EventHandler(this.tBar_Color_G_Scroll);
            this.tBar_Color_R.AutoSize = false;
            this.tBar_Color_R.Location = new Point(0x26, 0x59);
            this.tBar_Color_R.Maximum = 0xff;
            this.tBar_Color_R.Name = "tBar_Color_R";
            this.tBar_Color_R.Size = new Size(0x7f, 0x18);
            this.tBar_Color_R.TabIndex = 1;
            this.tBar_Color_R.TickStyle = TickStyle.None;
            this.tBar_Color_R.Scroll += new EventHandler(this.tBar_Color_R_Scroll);
            this.label23.AutoSize = true;
            this.label23.Location = new Point(0x11, 0xa2);
            this.label23.Name = "label23";
            this.label23.Size = new Size(15, 12);
            this.label23.TabIndex = 6;
            this.label23.Text = "B:";
            this.num_Color_B.Location = new Point(0xab, 160);
            int[] bits = new int[4];
            bits[0] = 0xff;
            this.num_Color_B.Maximum = new decimal(bits);
            this.num_Color_B.Name = "num_Color_B";
            this.num_Color_B.Size = new Size(0x34, 0x13);
            this.num_Color_B.TabIndex = 8;
            this.num_Color_B.ValueChanged += new EventHandler(this.num_Color_B_ValueChanged);
            this.label22.AutoSize = true;
            this.label22.Location = new Point(0x11, 0x7f);
            this.label22.Name = "label22";
            this.label22.Size = new Size(15, 12);
            this.label22.TabIndex = 3;
            this.label22.Text = "G:";
            this.num_Color_G.Location = new Point(0xab, 0x7d);
            int[] numArray2 = new int[4];
            numArray2[0] = 0xff;
            this.num_Color_G.Maximum = new decimal(numArray2);
            this.num_Color_G.Name = "num_Color_G";
            this.num_Color_G.Size = new Size(0x34, 0x13);
            this.num_Color_G.TabIndex = 5;
            this.num_Color_G.ValueChanged += new EventHandler(this.num_Color_G_ValueChanged);
            this.label21.AutoSize = true;
            this.label21.Location = new Point(0x11, 0x5c);
            this.label21.Name = "label21";
            this.label21.Size = new Size(15, 12);
            this.label21.TabIndex = 0;
            this.label21.Text = "R:";
            this.num_Color_R.Location = new Point(0xab, 90);
            int[] numArray3 = new int[4];
            numArray3[0] = 0xff;
            this.num_Color_R.Maximum = new decimal(numArray3);
            this.num_Color_R.Name = "num_Color_R";
            this.num_Color_R.Size = new Size(0x34, 0x13);
            this.num_Color_R.TabIndex = 2;
            this.num_Color_R.ValueChanged += new EventHandler(this.num_Color_R_ValueChanged);
            this.num_IconNum.BackColor = SystemColors.WindowText;
            this.num_IconNum.BorderStyle = BorderStyle.FixedSingle;
            this.num_IconNum.Enabled = false;
            this.num_IconNum.ForeColor = SystemColors.Window;
            this.num_IconNum.Location = new Point(12, 0x1a8);
            int[] numArray4 = new int[4];
            numArray4[0] = 15;
            this.num_IconNum.Maximum = new decimal(numArray4);
            this.num_IconNum.Name = "num_IconNum";
            this.num_IconNum.Size = new Size(50, 0x13);
            this.num_IconNum.TabIndex = 0x12;
            this.num_IconNum.Visible = false;
            this.num_IconNum.ValueChanged += new EventHandler(this.num_IconNum_ValueChanged);
            this.AcceptButton = this.button_OK;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(0x2b5, 0x1c7);
            base.Controls.Add(this.num_IconNum);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.button_Cancel);
            base.Controls.Add(this.button_OK);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.pictureBox_C16);
            base.Controls.Add(this.pictureBox_C15);
            base.Controls.Add(this.pictureBox_C14);
            base.Controls.Add(this.pictureBox_C13);
            base.Controls.Add(this.pictureBox_C12);
            base.Controls.Add(this.pictureBox_C11);
            base.Controls.Add(this.pictureBox_C10);
            base.Controls.Add(this.pictureBox_C9);
            base.Controls.Add(this.pictureBox_C8);
            base.Controls.Add(this.pictureBox_C7);
            base.Controls.Add(this.pictureBox_C6);
            base.Controls.Add(this.pictureBox_C5);
            base.Controls.Add(this.pictureBox_C4);
            base.Controls.Add(this.pictureBox_C3);
            base.Controls.Add(this.pictureBox_C2);
            base.Controls.Add(this.pictureBox_C1);
            base.Controls.Add(this.label_C16);
            base.Controls.Add(this.label_C15);
            base.Controls.Add(this.label_C14);
            base.Controls.Add(this.label_C13);
            base.Controls.Add(this.label_C12);
            base.Controls.Add(this.label_C11);
            base.Controls.Add(this.label_C10);
            base.Controls.Add(this.label_C9);
            base.Controls.Add(this.label_C8);
            base.Controls.Add(this.label_C7);
            base.Controls.Add(this.label_C6);
            base.Controls.Add(this.label_C5);
            base.Controls.Add(this.label_C4);
            base.Controls.Add(this.label_C3);
            base.Controls.Add(this.label_C2);
            base.Controls.Add(this.label_C1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "ColorEditor";
            this.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "色アイコン設定";
            base.Shown += new EventHandler(this.ColorEditor_Shown);
            ((ISupportInitialize) this.pictureBox_C16).EndInit();
            ((ISupportInitialize) this.pictureBox_C15).EndInit();
            ((ISupportInitialize) this.pictureBox_C14).EndInit();
            ((ISupportInitialize) this.pictureBox_C13).EndInit();
            ((ISupportInitialize) this.pictureBox_C12).EndInit();
            ((ISupportInitialize) this.pictureBox_C11).EndInit();
            ((ISupportInitialize) this.pictureBox_C10).EndInit();
            ((ISupportInitialize) this.pictureBox_C9).EndInit();
            ((ISupportInitialize) this.pictureBox_C8).EndInit();
            ((ISupportInitialize) this.pictureBox_C7).EndInit();
            ((ISupportInitialize) this.pictureBox_C6).EndInit();
            ((ISupportInitialize) this.pictureBox_C5).EndInit();
            ((ISupportInitialize) this.pictureBox_C4).EndInit();
            ((ISupportInitialize) this.pictureBox_C3).EndInit();
            ((ISupportInitialize) this.pictureBox_C2).EndInit();
            ((ISupportInitialize) this.pictureBox_C1).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize) this.pictureBox_ImagePreview).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize) this.pictureBox_IT3).EndInit();
            ((ISupportInitialize) this.pictureBox_IT2).EndInit();
            ((ISupportInitialize) this.pictureBox_IT1).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize) this.pictureBox_CS2).EndInit();
            ((ISupportInitialize) this.pictureBox_CS1).EndInit();
            this.tBar_Color_B.EndInit();
            this.tBar_Color_G.EndInit();
            this.tBar_Color_R.EndInit();
            this.num_Color_B.EndInit();
            this.num_Color_G.EndInit();
            this.num_Color_R.EndInit();
            this.num_IconNum.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Must be set before the form is shown: ColorEditor_Shown, RefreshImagePreview, MouseMove
        /// and the OK handler all pass it to the owner.
        /// </summary>
        public void SetTemplateIndex(int index)
        {
            this.m_template_index = index;
        }
        /// <summary>
        /// Parts index within the template, used alongside m_template_index in every owner call.
        /// </summary>
        public void SetPartsIndex(int index)
        {
            this.m_parts_index = index;
        }
        /// <summary>
        /// Selects the icon to start on; a value above 15 or below 0 makes NumericUpDown throw. A
        /// value that differs from the current one runs num_IconNum_ValueChanged, which reads the
        /// owner form for the preview, so Owner and both indices should already be set.
        /// </summary>
        public void SetIconNum(decimal num)
        {
            this.num_IconNum.Value = num;
        }

        /// <summary>
        /// Redraws all sixteen 40x40 icons from the color and type arrays. Each shape fills the
        /// 32-pixel circle at (4,4), the selected icon gets a highlight disc underneath, and a
        /// 2-pixel black outline is drawn on top for every type. It is called after any change to a
        /// color, a type or the selection.
        /// </summary>
        private void RefreshColorIcons()
        {
            int index = 0;
            do
            {
                Graphics graphics;
                if (this.m_color_icon[index] != null)
                {
                    this.m_color_icon[index].Dispose();
                }
                this.m_color_icon[index] = new Bitmap(0x28, 0x28);
                graphics = Graphics.FromImage(this.m_color_icon[index]);
                sColor color = this.m_color1_list[index];
                // Brushes are built from R, G and B only, so they are opaque; Color.FromArgb
                // throws if a component is outside 0..255.
                SolidBrush brush = new SolidBrush(Color.FromArgb(color.R, color.G, color.B));
                sColor color2 = this.m_color2_list[index];
                SolidBrush brush2 = new SolidBrush(Color.FromArgb(color2.R, color2.G, color2.B));
                graphics.InterpolationMode = InterpolationMode.Bilinear;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                if (Convert.ToInt32(this.num_IconNum.Value) == index)
                {
                    // The 38-pixel highlight at (1,1) is drawn first, so the 32-pixel shape covers
                    // its middle and leaves a ring about 3 pixels wide as the selection mark.
                    graphics.FillEllipse(this.m_brush_cursor, 1, 1, 0x26, 0x26);
                }
                int icon_type = this.m_icon_type_list[index];
                if (icon_type == 0)
                {
                    graphics.FillEllipse(brush, 4, 4, 0x20, 0x20);
                }
                else if (icon_type == 1)
                {
                    // Type 1: a 32-pixel color-2 disc with a 24-pixel color-1 disc centred on it
                    // at (8,8), leaving a color-2 ring 4 pixels wide.
                    graphics.FillEllipse(brush2, 4, 4, 0x20, 0x20);
                    graphics.FillEllipse(brush, 8, 8, 0x18, 0x18);
                }
                else if (icon_type == 2)
                {
                    graphics.FillEllipse(brush, 4, 4, 0x20, 0x20);
                    // Type 2: GDI+ angles run clockwise from the positive x axis, so a pie that
                    // starts at -90 (the top) and sweeps 180 degrees paints the right half in
                    // color 2, leaving the left half in color 1.
                    graphics.FillPie(brush2, 4, 4, 0x20, 0x20, -90, 180);
                }
                graphics.DrawEllipse(this.m_pen_frame2, 4, 4, 0x20, 0x20);
                brush.Dispose();
                brush2.Dispose();
                graphics.Dispose();
                this.m_color_picturebox_list[index].Image = this.m_color_icon[index];
                index++;
            }
            while (index < 0x10);
        }

        /// <summary>
        /// Redraws the two 64x42 swatches for the selected icon: index 0 shows its first color,
        /// index 1 its second, and the swatch whose index equals m_color_num gets the highlight
        /// behind it.
        /// </summary>
        private void RefreshColorSelect()
        {
            int icon_num = Convert.ToInt32(this.num_IconNum.Value);
            int index = 0;
            do
            {
                if (this.m_color_select[index] != null)
                {
                    this.m_color_select[index].Dispose();
                }
                this.m_color_select[index] = new Bitmap(0x40, 0x2a);
                Graphics graphics = Graphics.FromImage(this.m_color_select[index]);
                Brush brush = null;
                if (index == 0)
                {
                    sColor color = this.m_color1_list[icon_num];
                    brush = new SolidBrush(Color.FromArgb(color.R, color.G, color.B));
                }
                else
                {
                    sColor color2 = this.m_color2_list[icon_num];
                    brush = new SolidBrush(Color.FromArgb(color2.R, color2.G, color2.B));
                }
                graphics.InterpolationMode = InterpolationMode.Bilinear;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                if (this.m_color_num == index)
                {
                    // The 62x40 highlight at (1,1) extends 3 pixels past the 56x34 swatch at (4,4)
                    // on every side.
                    graphics.FillRectangle(this.m_brush_cursor, 1, 1, 0x3e, 40);
                }
                graphics.FillRectangle(brush, 4, 4, 0x38, 0x22);
                graphics.DrawRectangle(this.m_pen_frame1, 4, 4, 0x38, 0x22);
                brush.Dispose();
                graphics.Dispose();
                this.m_select_picturebox_list[index].Image = this.m_color_select[index];
                index++;
            }
            while (index < 2);
        }

        /// <summary>
        /// Draws the three shape samples with white in place of color 1 and black in place of color
        /// 2, using the same geometry as RefreshColorIcons; they depend on no icon data, and
        /// ColorEditor_Shown is the caller shown here.
        /// </summary>
        private void RefreshIconTypes()
        {
            int index = 0;
            do
            {
                Graphics graphics;
                if (this.m_type_icon[index] != null)
                {
                    this.m_type_icon[index].Dispose();
                }
                this.m_type_icon[index] = new Bitmap(0x28, 0x28);
                graphics = Graphics.FromImage(this.m_type_icon[index]);
                SolidBrush brush = new SolidBrush(Color.FromArgb(0xff, 0xff, 0xff));
                SolidBrush brush2 = new SolidBrush(Color.FromArgb(0, 0, 0));
                graphics.InterpolationMode = InterpolationMode.Bilinear;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                if (index == 0)
                {
                    graphics.FillEllipse(brush, 4, 4, 0x20, 0x20);
                }
                else if (index == 1)
                {
                    graphics.FillEllipse(brush2, 4, 4, 0x20, 0x20);
                    graphics.FillEllipse(brush, 8, 8, 0x18, 0x18);
                }
                else if (index == 2)
                {
                    graphics.FillEllipse(brush, 4, 4, 0x20, 0x20);
                    graphics.FillPie(brush2, 4, 4, 0x20, 0x20, -90, 180);
                }
                graphics.DrawEllipse(this.m_pen_frame2, 4, 4, 0x20, 0x20);
                brush.Dispose();
                brush2.Dispose();
                graphics.Dispose();
                this.m_type_picturebox_list[index].Image = this.m_type_icon[index];
                index++;
            }
            while (index < 3);
        }

        /// <summary>
        /// Shows the first part image registered for the selected icon. The owner maps the
        /// template, parts and icon indices to an image id, then the id to an image index; a
        /// negative index means no image and clears the preview.
        /// </summary>
        private void RefreshImagePreview()
        {
            DataEditor owner = (DataEditor) this.Owner;
            int index = Convert.ToInt32(this.num_IconNum.Value);
            uint image_id = owner.GetPartsImage1ID(this.m_template_index, this.m_parts_index, index);
            int imageIndex = owner.GetImageIndex(image_id);
            if (imageIndex < 0)
            {
                if (this.m_image_preview != null)
                {
                    this.m_image_preview.Dispose();
                    this.m_image_preview = null;
                }
                this.pictureBox_ImagePreview.Image = null;
                // With no image the box keeps a fixed 12800x12800 size and the panel stops
                // scrolling; MouseMove skips sampling because m_image_preview is now null.
                this.pictureBox_ImagePreview.Width = 0x3200;
                this.pictureBox_ImagePreview.Height = 0x3200;
                this.panel1.AutoScroll = false;
            }
            else
            {
                Image image;
                // The path is the asset directory string followed directly by "Image", the
                // platform separator and the image's stored relative path.
                string str = owner.GetAssetDirectory() + "Image" + Path.DirectorySeparatorChar + owner.GetImagePath(imageIndex);
                int width = owner.GetImageWidth(imageIndex);
                int height = owner.GetImageHeight(imageIndex);
                // If the file does not exist, nothing is changed and the previous preview stays on
                // screen.
                if (File.Exists(str))
                {
                    if (this.m_image_preview != null)
                    {
                        this.m_image_preview.Dispose();
                    }
                    image = Module1.LoadImage(str);
                    // The loaded image is drawn into a new bitmap of the registered width and
                    // height, so the preview takes the size stored in the owner rather than the
                    // file's own size, and the eyedropper samples this scaled copy.
                    this.m_image_preview = new Bitmap(width, height);
                    Graphics graphics = Graphics.FromImage(this.m_image_preview);
                    graphics.InterpolationMode = InterpolationMode.Bilinear;
                    graphics.DrawImage(image, 0, 0, width, height);
                    image.Dispose();
                    graphics.Dispose();
                    Image image2 = this.m_image_preview;
                    this.pictureBox_ImagePreview.Image = image2;
                    // panel1 is 400x300, so a preview of 640x300 turns scrolling on, while 400x300
                    // or smaller turns it off.
                    if ((width > 0x190) || (height > 300))
                    {
                        this.panel1.AutoScroll = true;
                    }
                    else
                    {
                        this.panel1.AutoScroll = false;
                    }
                }
            }
        }

        /// <summary>
        /// Copies all sixteen local color pairs and types back to the owner for the current
        /// template and parts, then closes with DialogResult.OK; edits reach the owner only here.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            int index = 0;
            DataEditor owner = (DataEditor) this.Owner;
            do
            {
                owner.SetPartsColorIconColor1(this.m_template_index, this.m_parts_index, index, this.m_color1_list[index]);
                owner.SetPartsColorIconColor2(this.m_template_index, this.m_parts_index, index, this.m_color2_list[index]);
                owner.SetPartsColorIconType(this.m_template_index, this.m_parts_index, index, this.m_icon_type_list[index]);
                index++;
            }
            while (index < 0x10);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Box C1 selects index 0. Setting num_IconNum raises ValueChanged only when the value
        /// changes, and that handler resyncs the editors and preview; the two refreshes then move
        /// the highlights, so clicking the icon that is already selected only redraws.
        /// </summary>
        private void pictureBox_C1_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 0M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C10 selects index 9, with the same sequence as pictureBox_C1_Click.
        /// </summary>
        private void pictureBox_C10_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 9M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C11 selects index 10.
        /// </summary>
        private void pictureBox_C11_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 10M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C12 selects index 11.
        /// </summary>
        private void pictureBox_C12_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 11M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C13 selects index 12.
        /// </summary>
        private void pictureBox_C13_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 12M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C14 selects index 13.
        /// </summary>
        private void pictureBox_C14_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 13M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C15 selects index 14.
        /// </summary>
        private void pictureBox_C15_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 14M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C16 selects index 15, the spinner's maximum.
        /// </summary>
        private void pictureBox_C16_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 15M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C2 selects index 1.
        /// </summary>
        private void pictureBox_C2_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 1M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C3 selects index 2.
        /// </summary>
        private void pictureBox_C3_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 2M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C4 selects index 3.
        /// </summary>
        private void pictureBox_C4_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 3M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C5 selects index 4.
        /// </summary>
        private void pictureBox_C5_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 4M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C6 selects index 5.
        /// </summary>
        private void pictureBox_C6_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 5M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C7 selects index 6.
        /// </summary>
        private void pictureBox_C7_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 6M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C8 selects index 7.
        /// </summary>
        private void pictureBox_C8_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 7M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Box C9 selects index 8.
        /// </summary>
        private void pictureBox_C9_Click(object sender, EventArgs e)
        {
            this.num_IconNum.Value = 8M;
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Switches editing to color 1 of the selected icon and loads its channels into the
        /// controls. m_color_num changes first because each spinner change runs its ValueChanged
        /// handler, which writes into the list m_color_num picks; with the old value still set,
        /// color 1's channels would be copied into color 2.
        /// </summary>
        private void pictureBox_CS1_Click(object sender, EventArgs e)
        {
            this.m_color_num = 0;
            sColor color = this.m_color1_list[Convert.ToInt32(this.num_IconNum.Value)];
            int r = color.R;
            int g = color.G;
            int b = color.B;
            this.tBar_Color_R.Value = r;
            this.tBar_Color_G.Value = g;
            this.tBar_Color_B.Value = b;
            this.num_Color_R.Value = Convert.ToDecimal(r);
            this.num_Color_G.Value = Convert.ToDecimal(g);
            this.num_Color_B.Value = Convert.ToDecimal(b);
            this.RefreshColorSelect();
        }

        /// <summary>
        /// The same as pictureBox_CS1_Click for color 2, with m_color_num again changed before the
        /// controls are set.
        /// </summary>
        private void pictureBox_CS2_Click(object sender, EventArgs e)
        {
            this.m_color_num = 1;
            sColor color = this.m_color2_list[Convert.ToInt32(this.num_IconNum.Value)];
            int r = color.R;
            int g = color.G;
            int b = color.B;
            this.tBar_Color_R.Value = r;
            this.tBar_Color_G.Value = g;
            this.tBar_Color_B.Value = b;
            this.num_Color_R.Value = Convert.ToDecimal(r);
            this.num_Color_G.Value = Convert.ToDecimal(g);
            this.num_Color_B.Value = Convert.ToDecimal(b);
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Applies the last sampled color to the color being edited. Spinner assignments run their
        /// ValueChanged handlers, which store changed channels; the direct writes below store all
        /// three channels again whether or not a spinner changed, and the final refreshes redraw.
        /// </summary>
        private void pictureBox_ImagePreview_Click(object sender, EventArgs e)
        {
            this.tBar_Color_R.Value = this.m_eyedropper_R;
            this.tBar_Color_G.Value = this.m_eyedropper_G;
            this.tBar_Color_B.Value = this.m_eyedropper_B;
            this.num_Color_R.Value = Convert.ToDecimal(this.m_eyedropper_R);
            this.num_Color_G.Value = Convert.ToDecimal(this.m_eyedropper_G);
            this.num_Color_B.Value = Convert.ToDecimal(this.m_eyedropper_B);
            int index = Convert.ToInt32(this.num_IconNum.Value);
            if (this.m_color_num == 0)
            {
                this.m_color1_list[index].R = this.m_eyedropper_R;
                this.m_color1_list[index].G = this.m_eyedropper_G;
                this.m_color1_list[index].B = this.m_eyedropper_B;
            }
            else
            {
                this.m_color2_list[index].R = this.m_eyedropper_R;
                this.m_color2_list[index].G = this.m_eyedropper_G;
                this.m_color2_list[index].B = this.m_eyedropper_B;
            }
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }
        /// <summary>
        /// Shows the eyedropper cursor and records the pixel under the mouse in the eyedropper
        /// fields; nothing is written to the icon colors until a click.
        /// </summary>
        private unsafe void pictureBox_ImagePreview_MouseMove(object sender, MouseEventArgs e)
        {
            this.pictureBox_ImagePreview.Cursor = this.m_cursor1;
            DataEditor owner = (DataEditor) this.Owner;
            int index = Convert.ToInt32(this.num_IconNum.Value);
            uint image_id = owner.GetPartsImage1ID(this.m_template_index, this.m_parts_index, index);
            // This uses the same image lookup as RefreshImagePreview. When no image is registered
            // for the icon, or no preview is loaded, the sample is skipped and the previous
            // eyedropper values are kept.
            if (owner.GetImageIndex(image_id) >= 0 && this.m_image_preview != null)
            {
                int width = this.m_image_preview.Width;
                int height = this.m_image_preview.Height;
                Rectangle rect = new Rectangle(0, 0, width, height);
                // Locks the whole preview so its raw bytes can be read through a pointer;
                // UnlockBits below releases it after the read.
                BitmapData data = this.m_image_preview.LockBits(rect, ImageLockMode.ReadWrite, this.m_image_preview.PixelFormat);
                IntPtr scan = data.Scan0;
                byte* bits = (byte*) scan.ToPointer();
                // Bytes per pixel come from the format's bit size: 32 bits gives 4, 24 gives 3.
                int bytes_per_pixel = Image.GetPixelFormatSize(this.m_image_preview.PixelFormat) / 8;
                // Mouse coordinates are in pictureBox_ImagePreview space, which matches bitmap
                // pixels because the box auto-sizes to the image at (0,0); positions outside the
                // bitmap keep the previous sample.
                if ((((e.X >= 0) && (e.X < rect.Width)) && (e.Y >= 0)) && (e.Y < rect.Height))
                {
                    PixelFormat format = this.m_image_preview.PixelFormat;
                    if (format == PixelFormat.Format8bppIndexed)
                    {
                        int gray = bits[e.X + (e.Y * data.Stride)];
                        this.m_eyedropper_B = this.m_eyedropper_G = this.m_eyedropper_R = gray;
                        this.m_eyedropper_A = 0xff;
                    }
                    else if ((format == PixelFormat.Format24bppRgb) || (format == PixelFormat.Format32bppRgb))
                    {
                        // GDI+ stores 24- and 32-bit pixels with the blue byte first, then green
                        // and red; these formats have no usable alpha, so it is forced to 255.
                        int offset = (e.X * bytes_per_pixel) + (e.Y * data.Stride);
                        this.m_eyedropper_B = bits[offset];
                        this.m_eyedropper_G = bits[offset + 1];
                        this.m_eyedropper_R = bits[offset + 2];
                        this.m_eyedropper_A = 0xff;
                    }
                    else if (format == PixelFormat.Format32bppArgb)
                    {
                        // For example, x=10 and y=3 in a 400-pixel-wide 32bpp ARGB preview with a
                        // stride of 1600 give offset 10*4 + 3*1600 = 4840, so blue, green, red and
                        // alpha are bytes 4840 to 4843.
                        int offset = (e.X * bytes_per_pixel) + (e.Y * data.Stride);
                        this.m_eyedropper_B = bits[offset];
                        this.m_eyedropper_G = bits[offset + 1];
                        this.m_eyedropper_R = bits[offset + 2];
                        this.m_eyedropper_A = bits[offset + 3];
                    }
                }
                this.m_image_preview.UnlockBits(data);
                // A fully transparent sample, or the initial unsampled one, becomes white, so
                // clicking an empty area of the preview sets white.
                if (this.m_eyedropper_A <= 0)
                {
                    this.m_eyedropper_B = 0xff;
                    this.m_eyedropper_G = 0xff;
                    this.m_eyedropper_R = 0xff;
                }
            }
        }

        /// <summary>
        /// Restores the normal cursor when the mouse leaves the preview; MouseMove sets the
        /// eyedropper cursor again on re-entry.
        /// </summary>
        private void pictureBox_ImagePreview_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBox_ImagePreview.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Keeps the trackbar in step with the spinner, stores the blue value into the color that
        /// m_color_num picks for the selected icon, then redraws. This also runs when code sets the
        /// spinner, for example from the Scroll handler, icon selection or the eyedropper.
        /// </summary>
        private void num_Color_B_ValueChanged(object sender, EventArgs e)
        {
            decimal num = this.num_Color_B.Value;
            // Setting TrackBar.Value from code does not raise Scroll, so this does not loop back
            // into tBar_Color_B_Scroll.
            this.tBar_Color_B.Value = Convert.ToInt32(num);
            int index = Convert.ToInt32(this.num_IconNum.Value);
            if (this.m_color_num == 0)
            {
                this.m_color1_list[index].B = this.tBar_Color_B.Value;
            }
            else
            {
                this.m_color2_list[index].B = this.tBar_Color_B.Value;
            }
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Green counterpart of num_Color_B_ValueChanged.
        /// </summary>
        private void num_Color_G_ValueChanged(object sender, EventArgs e)
        {
            decimal num = this.num_Color_G.Value;
            this.tBar_Color_G.Value = Convert.ToInt32(num);
            int index = Convert.ToInt32(this.num_IconNum.Value);
            if (this.m_color_num == 0)
            {
                this.m_color1_list[index].G = this.tBar_Color_G.Value;
            }
            else
            {
                this.m_color2_list[index].G = this.tBar_Color_G.Value;
            }
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Red counterpart of num_Color_B_ValueChanged.
        /// </summary>
        private void num_Color_R_ValueChanged(object sender, EventArgs e)
        {
            decimal num = this.num_Color_R.Value;
            this.tBar_Color_R.Value = Convert.ToInt32(num);
            int index = Convert.ToInt32(this.num_IconNum.Value);
            if (this.m_color_num == 0)
            {
                this.m_color1_list[index].R = this.tBar_Color_R.Value;
            }
            else
            {
                this.m_color2_list[index].R = this.tBar_Color_R.Value;
            }
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Resyncs the editors with the newly selected icon: checks the radio button for its type,
        /// loads the channels of the color m_color_num picks into the trackbars and spinners, and
        /// reloads the image preview. It does not redraw the icon row or swatches; the callers that
        /// change the selection do that.
        /// </summary>
        private void num_IconNum_ValueChanged(object sender, EventArgs e)
        {
            sColor color;
            int r;
            int g;
            int b;
            sColor color2;
            int icon_num = Convert.ToInt32(this.num_IconNum.Value);
            int icon_type = this.m_icon_type_list[icon_num];
            // Checking a different radio button runs the type handlers for the icon just selected;
            // if the matching button is already checked, nothing fires.
            if (icon_type == 0)
            {
                this.rb_Type1.Checked = true;
            }
            else if (icon_type == 1)
            {
                this.rb_Type2.Checked = true;
            }
            else if (icon_type == 2)
            {
                this.rb_Type3.Checked = true;
            }
            if (this.m_color_num == 0)
            {
                color2 = this.m_color1_list[icon_num];
                r = color2.R;
                g = color2.G;
                b = color2.B;
            }
            else
            {
                color = this.m_color2_list[icon_num];
                r = color.R;
                g = color.G;
                b = color.B;
            }
            // Trackbars are set before the spinners; each spinner change then runs its handler,
            // which writes the value just read back into the same slot.
            this.tBar_Color_R.Value = r;
            this.tBar_Color_G.Value = g;
            this.tBar_Color_B.Value = b;
            this.num_Color_R.Value = Convert.ToDecimal(r);
            this.num_Color_G.Value = Convert.ToDecimal(g);
            this.num_Color_B.Value = Convert.ToDecimal(b);
            this.RefreshImagePreview();
        }

        private void rb_Color1_CheckedChanged(object sender, EventArgs e)
        {
            sColor color = this.m_color1_list[Convert.ToInt32(this.num_IconNum.Value)];
            int r = color.R;
            int g = color.G;
            int b = color.B;
            this.tBar_Color_R.Value = r;
            this.tBar_Color_G.Value = g;
            this.tBar_Color_B.Value = b;
            this.num_Color_R.Value = Convert.ToDecimal(r);
            this.num_Color_G.Value = Convert.ToDecimal(g);
            this.num_Color_B.Value = Convert.ToDecimal(b);
        }

        private void rb_Color2_CheckedChanged(object sender, EventArgs e)
        {
            sColor color = this.m_color2_list[Convert.ToInt32(this.num_IconNum.Value)];
            int r = color.R;
            int g = color.G;
            int b = color.B;
            this.tBar_Color_R.Value = r;
            this.tBar_Color_G.Value = g;
            this.tBar_Color_B.Value = b;
            this.num_Color_R.Value = Convert.ToDecimal(r);
            this.num_Color_G.Value = Convert.ToDecimal(g);
            this.num_Color_B.Value = Convert.ToDecimal(b);
        }

        /// <summary>
        /// Stores type 0 for the selected icon and redraws the icon row.
        /// </summary>
        private void rb_Type1_CheckedChanged(object sender, EventArgs e)
        {
            this.m_icon_type_list[Convert.ToInt32(this.num_IconNum.Value)] = 0;
            this.RefreshColorIcons();
        }
        /// <summary>
        /// Stores type 1 for the selected icon and redraws the icon row.
        /// </summary>
        private void rb_Type2_CheckedChanged(object sender, EventArgs e)
        {
            this.m_icon_type_list[Convert.ToInt32(this.num_IconNum.Value)] = 1;
            this.RefreshColorIcons();
        }
        /// <summary>
        /// Stores type 2 for the selected icon and redraws the icon row.
        /// </summary>
        private void rb_Type3_CheckedChanged(object sender, EventArgs e)
        {
            this.m_icon_type_list[Convert.ToInt32(this.num_IconNum.Value)] = 2;
            this.RefreshColorIcons();
        }


        /// <summary>
        /// Clicking a shape sample checks its radio button, whose CheckedChanged handler records
        /// the type; if that button is already checked, nothing changes.
        /// </summary>
        private void pictureBox_IT1_Click(object sender, EventArgs e)
        {
            this.rb_Type1.Checked = true;
        }

        private void pictureBox_IT2_Click(object sender, EventArgs e)
        {
            this.rb_Type2.Checked = true;
        }

        private void pictureBox_IT3_Click(object sender, EventArgs e)
        {
            this.rb_Type3.Checked = true;
        }

        /// <summary>
        /// Runs when the user moves the blue trackbar. Setting the spinner first runs
        /// num_Color_B_ValueChanged, which stores and redraws when the value differs; the lines
        /// after it store the same value and redraw again, which also covers a spinner that already
        /// held that value.
        /// </summary>
        private void tBar_Color_B_Scroll(object sender, EventArgs e)
        {
            this.num_Color_B.Value = Convert.ToDecimal(this.tBar_Color_B.Value);
            int index = Convert.ToInt32(this.num_IconNum.Value);
            if (this.m_color_num == 0)
            {
                this.m_color1_list[index].B = this.tBar_Color_B.Value;
            }
            else
            {
                this.m_color2_list[index].B = this.tBar_Color_B.Value;
            }
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Green counterpart of tBar_Color_B_Scroll.
        /// </summary>
        private void tBar_Color_G_Scroll(object sender, EventArgs e)
        {
            this.num_Color_G.Value = Convert.ToDecimal(this.tBar_Color_G.Value);
            int index = Convert.ToInt32(this.num_IconNum.Value);
            if (this.m_color_num == 0)
            {
                this.m_color1_list[index].G = this.tBar_Color_G.Value;
            }
            else
            {
                this.m_color2_list[index].G = this.tBar_Color_G.Value;
            }
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Red counterpart of tBar_Color_B_Scroll.
        /// </summary>
        private void tBar_Color_R_Scroll(object sender, EventArgs e)
        {
            this.num_Color_R.Value = Convert.ToDecimal(this.tBar_Color_R.Value);
            int index = Convert.ToInt32(this.num_IconNum.Value);
            if (this.m_color_num == 0)
            {
                this.m_color1_list[index].R = this.tBar_Color_R.Value;
            }
            else
            {
                this.m_color2_list[index].R = this.tBar_Color_R.Value;
            }
            this.RefreshColorIcons();
            this.RefreshColorSelect();
        }

        /// <summary>
        /// Loads the owner's data once the form is shown, using the Owner and indices the caller
        /// set. All sixteen icons are copied channel by channel, the controls are then set for the
        /// selected icon with the trackbars and spinners loaded from color 1, and finally every
        /// bitmap and the preview are drawn.
        /// </summary>
        private void ColorEditor_Shown(object sender, EventArgs e)
        {
            int index = 0;
            DataEditor owner = (DataEditor) this.Owner;
            do
            {
                sColor color = owner.GetPartsColorIconColor1(this.m_template_index, this.m_parts_index, index);
                sColor color2 = owner.GetPartsColorIconColor2(this.m_template_index, this.m_parts_index, index);
                int type = owner.GetPartsColorIconType(this.m_template_index, this.m_parts_index, index);
                // Channels are copied into the local sColor objects created in the constructor, so
                // edits made in the dialog change only these arrays until OK writes them back.
                this.m_color1_list[index].R = color.R;
                this.m_color1_list[index].G = color.G;
                this.m_color1_list[index].B = color.B;
                this.m_color2_list[index].R = color2.R;
                this.m_color2_list[index].G = color2.G;
                this.m_color2_list[index].B = color2.B;
                this.m_icon_type_list[index] = type;
                index++;
            }
            while (index < 0x10);
            int icon_num = Convert.ToInt32(this.num_IconNum.Value);
            int icon_type = this.m_icon_type_list[icon_num];
            if (icon_type == 0)
            {
                this.rb_Type1.Checked = true;
            }
            else if (icon_type == 1)
            {
                this.rb_Type2.Checked = true;
            }
            else if (icon_type == 2)
            {
                this.rb_Type3.Checked = true;
            }
            sColor color3 = this.m_color1_list[icon_num];
            int r = color3.R;
            int g = color3.G;
            int b = color3.B;
            this.tBar_Color_R.Value = r;
            this.tBar_Color_G.Value = g;
            this.tBar_Color_B.Value = b;
            // These spinner changes run their handlers, which write the same color-1 values back,
            // since m_color_num is 0 on a new form, and redraw before the explicit refreshes
            // below.
            this.num_Color_R.Value = Convert.ToDecimal(r);
            this.num_Color_G.Value = Convert.ToDecimal(g);
            this.num_Color_B.Value = Convert.ToDecimal(b);
            // The refreshes run last so every bitmap reflects the loaded data.
            this.RefreshColorIcons();
            this.RefreshColorSelect();
            this.RefreshIconTypes();
            this.RefreshImagePreview();
        }
    }
}
