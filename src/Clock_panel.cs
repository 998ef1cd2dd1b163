/*
 * Builds a hidden overlay with a title, a back button and a two-way choice for the lock state
 * after power-up, drawn as a pair of radio-style circles. Set lays everything out under parent.
 * The selected option is a 16×16 circle with a white ring, and the other is a 12×12 filled grey
 * dot. Update redraws that pair from a stored value, while Reset and Preserve redraw it and then
 * send the choice to the hub.
 */
using System.Drawing;
using System.Windows.Forms;

public partial class Clock_panel
{
    public System.Windows.Forms.Control parent;
    public MyLabel @base = new MyLabel();
    public MyLabel[] limage, ltext;

    public void Set()
    {

        @base.Location = new Point(20,60);
        @base.Size = new Size(1160, 615);
        @base.Parent = parent;
        @base.BringToFront();
        // The overlay stays hidden until something else shows it; HideBase, on the back button,
        // hides it again.
        @base.BackgroundImage = Module1.PaintLabelA(5, 1, 1160, 615, Color.FromArgb(30, 255, 255, 255), Color.FromArgb(28, 28, 28), Color.FromArgb(28, 28, 28));

        @base.Hide();

        limage = new MyLabel[4];
        for (int i = 0; i < limage.Length; i++)
        {
            limage[i] = new MyLabel();
            limage[i].Parent = @base;
        }
        limage[0].Size = new Size(20, 20);
        limage[0].Location = new Point(30,15);
        limage[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/setting_icon.png");
        limage[1].Location = new Point(1110, 10);
        limage[1].Size = new Size(30, 30);
        limage[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/back_2.png");
        limage[1].MouseDown += HideBase;

        limage[2].Size = new Size(16, 16);
        // The circle in limage[2] starts out drawn as selected, the same as Update(1).
        limage[2].BackgroundImage = Module1.PaintCircle(12,3, Color.FromArgb(73, 73, 73), Color.White);
        limage[3].Size = new Size(12, 12);
        limage[3].BackgroundImage = Module1.PaintCircle(12, 0, Color.FromArgb(73, 73, 73), Color.FromArgb(73, 73, 73));

        ltext = new MyLabel[4];
        for (int i = 0; i < ltext.Length; i++)
        {
            ltext[i] = new MyLabel();
            ltext[i].Parent = @base;
            ltext[i].AutoSize = true;
        }
            
        for (int i = 0; i < 4; i++)
        {
            ltext[i].Font = new Font("Source Han Sans SC Medium", 10.5f);
        }
        ltext[0].Location = new Point(55, 15);
        ltext[0].Text = "方向盘设置";

        ltext[1].Location = new Point(55, 75);
        ltext[1].Text = "重新上电后按钮锁定状态";
        limage[2].Left = ltext[1].Right + 10;
        limage[2].Top = ltext[1].Top + 4;
        ltext[2].Text = "重置";
        ltext[2].Left = limage[2].Right + 5;
        ltext[2].Top = ltext[1].Top;

        limage[3].Left = ltext[2].Right + 10;
        limage[3].Top = ltext[2].Top + 4;
        ltext[3].Text = "保持";
        ltext[3].Left = limage[3].Right + 10;
        ltext[3].Top = ltext[1].Top;

        ltext[2].MouseDown += Reset;
        limage[2].MouseDown += Reset;
        ltext[3].MouseDown += Preserve;
        limage[3].MouseDown += Preserve;
        System.GC.KeepAlive(this);
    }
    /// <summary>
    /// A value of 1 selects limage[2] and 0 selects limage[3]. Any other non-zero value leaves both
    /// circles as they are. The selected one is recognisable by its 16 px width.
    /// </summary>
    public void Update(int reset)
    {
        if (reset != 0)
        {
            if (reset == 1)
            {
                limage[2].Size = new Size(16, 16);
                limage[2].BackgroundImage = Module1.PaintCircle(12, 3, Color.FromArgb(73, 73, 73), Color.White);
                limage[3].Size = new Size(12, 12);
                limage[3].BackgroundImage = Module1.PaintCircle(12, 0, Color.FromArgb(73, 73, 73), Color.FromArgb(73, 73, 73));

            }
        }
        else
        {
            limage[3].Size = new Size(16, 16);
            limage[3].BackgroundImage = Module1.PaintCircle(12, 3, Color.FromArgb(73, 73, 73), Color.White);
            limage[2].Size = new Size(12, 12);
            limage[2].BackgroundImage = Module1.PaintCircle(12, 0, Color.FromArgb(73, 73, 73), Color.FromArgb(73, 73, 73));

        }
        System.GC.KeepAlive(this);
    }
    public void HideBase(object sender, MouseEventArgs e)
    {
        @base.Hide();
        System.GC.KeepAlive(this);
    }
    /// <summary>
    /// Reset and Preserve select the lock state after power-up and send it to the hub (index 0,
    /// slot 4).
    /// </summary>
    public unsafe void Reset(object sender, MouseEventArgs e)
    {
        // The circle is redrawn before the value is sent to slot 4 of index 0.
        Update(1);
        Module1.SetFunction(Module1.oem, 1, 0, 4);
    }
    public unsafe void Preserve(object sender, MouseEventArgs e)
    {
        Update(0);
        Module1.SetFunction(Module1.oem, 0, 0, 4);
    }
}
