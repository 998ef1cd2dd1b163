/*
 * Builds a horizontal slider with minus and add buttons out of labels, and sends its integer value
 * to the hub. Set must run once, after parent, location, min, max and value are assigned; it lays
 * out the labels and hooks the mouse handlers. Every change goes through Update(int), which clamps
 * value, and then Update(), which places the fill and the knobs from value; each handler then
 * calls Send. The slider handlers share mouse_down and the grab offset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class Ctrackbar {
    public Control parent;
    public MyLabel @base = new MyLabel();
    public MyLabel add = new MyLabel();
    public MyLabel minus = new MyLabel();
    public MyLabel back_slider = new MyLabel();
    public MyLabel fore_slider = new MyLabel();
    public MyLabel back_container = new MyLabel();
    public MyLabel fore_container = new MyLabel();
    public MyLabel fore_bar = new MyLabel();
    public Point location = new Point();
    /// <summary>
    /// Set by a press on either knob and cleared only by a release on back_slider; while it is
    /// true, moves over back_slider change the value.
    /// </summary>
    public bool mouse_down = false;
    /// <summary>
    /// Where the pointer grabbed the knob, in the knob's own coordinates, so dragging keeps that
    /// grab point under the pointer.
    /// </summary>
    public Point mouse_location_to_controller = new Point();
    public int max = 100;
    public int min = 0;
    /// <summary>
    /// Must lie within min..max before Set, because Set draws with Update(), which does not clamp.
    /// </summary>
    public int value = 0;
    /// <summary>
    /// The hub slot that the value goes to.
    /// </summary>
    public int id = 0;
    public void Set() {

        //base
        @base.Parent = parent;
        Size base_size = new Size(345, 30);
        @base.Size = base_size;
        @base.Location = location;
        //fore
        minus.Parent = @base;
        Size minus_size = new Size(18, 18);
        minus.Size = minus_size;
        Point minus_location = new Point(7, 6);
        minus.Location = minus_location;
        minus.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/minus_icon.png");
        //back
        add.Parent = @base;
        Size add_size = minus.Size;
        add.Size = add_size;
        Point add_location = new Point(319, 5);
        add.Location = add_location;
        add.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/add_icon.png");

        back_container.Parent = @base;
        Size back_container_size = new Size(277, 14);
        back_container.Size = back_container_size;
        Point back_container_location = new Point(32, 8);
        back_container.Location = back_container_location;
        back_container.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/trackbar_base_1.png");

        back_slider.Parent = back_container;
        Size back_slider_size = new Size(14, 14);
        back_slider.Size = back_slider_size;
        Color back_slider_fore_color = Color.White;
        Color back_slider_back_color = Color.Black;
        back_slider.BackgroundImage = Module1.PaintCircle(dia: back_slider.Width
                                                            , penwidth: 1
                                                            , color1: back_slider_back_color
                                                            , color2: back_slider_fore_color);
        back_slider.MouseDown += OnSliderDown;
        back_slider.MouseUp += OnSliderUp;
        back_slider.MouseMove += OnSliderMove;
        add.MouseDown += OnAdd;
        minus.MouseDown += OnMinus;

        // fore_container starts at the left edge of back_container and Update sets its width, so
        // it clips fore_bar and shows the second image only up to the knob centre.
        fore_container.Parent = back_container;
        fore_container.Height = back_container.Height;

        fore_bar.Parent = fore_container;
        Size fore_bar_size = back_container.Size;
        fore_bar.Size = fore_bar_size;
        fore_bar.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/trackbar_base_2.png");

        // Same size, top, offset and circle as back_slider, so the knob is drawn over the filled
        // part too.
        fore_slider.Parent = fore_bar;
        Size fore_slider_size = back_slider.Size;
        fore_slider.Size = fore_slider_size;
        fore_slider.Top = back_slider.Top;
        fore_slider.BackgroundImage = back_slider.BackgroundImage;
        fore_slider.MouseDown += OnSliderDown;

        Update();

    }
    /// <summary>
    /// Maps value onto the 263 pixels the knob can travel (277 minus 14), and needs max different
    /// from min. With min 0, max 100 and value 50: 50*263/100 = 131, fore_container becomes 7+131 =
    /// 138 wide, and the knob's left is 138-7 = 131, which puts its centre on the fill's right
    /// edge.
    /// </summary>
    public void Update() {
        //total approximate width for back_slider to move
        int total = back_container.Width - back_slider.Width;
        //data that have been converted in new format
        int converted_min, converted_value;
        converted_min = min;
        converted_value = (value - converted_min) * total / (max - converted_min);
        //position adjustment for fore_container
        fore_container.Width = back_slider.Width / 2 + converted_value;
        //position adjustment for back_slider
        int distance_between_center = back_slider.Width / 2;
        back_slider.Left = fore_container.Right - distance_between_center;
        //position adjustment for fore_slider
        fore_slider.Left = back_slider.Left;
        GC.KeepAlive(this);
    }
    public void OnSliderDown(object sender, MouseEventArgs e) {
        mouse_down = true;
        mouse_location_to_controller = e.Location;
        GC.KeepAlive(this);
    }
    public void OnSliderUp(object sender, MouseEventArgs e) {
        mouse_down = false;
    }
    /// <summary>
    /// Keeps the pressed slider under the pointer; the slider's left edge maps back onto min..max.
    /// </summary>
    public void OnSliderMove(object sender, MouseEventArgs e) {
        if (mouse_down) {
            // New left edge of the knob that keeps the grab point under the pointer; it can fall
            // outside 0..263, and the result is clamped after mapping.
            int left = ((Control)sender).Left + e.X - mouse_location_to_controller.X;
            // Integer division truncates, so with 0..100 a left of 131 gives 13100/263 = 49, one
            // below the value 50 that Update drew at that spot.
            Update(min + left * (max - min) / (back_container.Width - back_slider.Width));
            Send();
        }
    }
    public void OnAdd(object sender, MouseEventArgs e) {
        // Sends even when clamping leaves value unchanged at a bound.
        Update(value + 1);
        Send();
    }
    public void OnMinus(object sender, MouseEventArgs e) {
        Update(value - 1);
        Send();
    }
    /// <summary>
    /// Moves the slider to v, kept within min..max.
    /// </summary>
    public void Update(int v) {
        // With max 100, a v of 105 stores 100, and with min 0 a v of -1 stores 0.
        value = Math.Max(min, Math.Min(max, v));
        Update();
    }
    /// <summary>
    /// Sends the value to the hub, into slot id of the control being edited.
    /// </summary>
    public unsafe void Send() {
        // value and id are cast to byte, so only values from 0 to 255 go out unchanged.
        Module1.SetFunction(Module1.oem, (byte)value, Module1.control_id, (byte)id);
    }
}
