using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
/// <summary>
/// Grid of numbered indicator lights. length, width, height, bmp1, bmp2, font, parent and location
/// must be set before Set.
/// </summary>
public class Clight_board
{

    public int length, width, height;
    public int gapx, gapy;
    public Point location;

    public Bitmap bmp1, bmp2;
    public MyLabel[] l, ltext;
    public System.ValueType[] temp;

    public System.Windows.Forms.Control parent;
    public Font font;
    public unsafe void Set()
    {

        l = new MyLabel[length];
        for (int i = 0; i < length; i++)
        {
            l[i] = new MyLabel();
            l[i].Parent = parent;
            l[i].Size = bmp1.Size;
            l[i].BackgroundImage = bmp1;
        }

        // Lays out row-major: index = width*i + j. The break leaves the current row once the last
        // light is placed; a later row starts at an index at or past length, so height*width must
        // not exceed length by a full row or more.
        for (int i = 0; i < height; i++)
        {
            for(int j =0;j < width; j++)
            {
                // With bmp1 20 wide and gapx 5, column 3 sits at location.X + 75.
                l[width * i + j].Left =  location.X+ (bmp1.Width + gapx) * j;
                l[width * i + j].Top = location.Y + (bmp1.Height + gapy) * i;
                if ((width * i + j) == (length - 1))
                {
                    break;
                }
            }

        }

        ltext = new MyLabel[length];
        for (int i = 0; i < length; i++)
        {
            ltext[i] = new MyLabel();
            ltext[i].Parent = l[i];
            ltext[i].AutoSize = true;
            // Lights are labelled from 1, so light 0 shows "1".
            ltext[i].Text = Convert.ToString(i + 1);
            ltext[i].Font = font;
            // Centres the number on its light; the +1 nudges it down and right by one pixel.
            ltext[i].Left = l[i].Width / 2 - ltext[i].Width / 2 + 1;
            ltext[i].Top = l[i].Height / 2 - ltext[i].Height / 2 + 1;
        }

        // temp holds the last shown state of each light as boxed Int16, all 0 at start to match
        // bmp1.
        temp = new System.ValueType[length];
        for (int i = 0; i < length; i++)
        {
            temp[i] = (Int16)(0);
        }
    }
    /// <summary>
    /// Reads len values from input and swaps a light's image only when its value changed, so
    /// unchanged lights are not redrawn. len must not exceed length and input must point to at
    /// least len ints.
    /// </summary>
    public unsafe void Update(int* input, int len)
    {

        for (int i = 0; i < len; i++)
        {
            Int16 temp1 = Convert.ToInt16( this.temp[i]);
            int temp2 = input[i];
            if (temp1 != temp2)
            {
                this.temp[i] = Convert.ToInt16(temp2);
                // Zero shows bmp1 and any nonzero value shows bmp2.
                if (input[i] == 0)
                {
                    l[i].BackgroundImage = bmp1;
                }
                else
                {
                    l[i].BackgroundImage = bmp2;
                }
            }

        }
            System.GC.KeepAlive(this);


    }
}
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
        // Reset marker, reset text, keep marker and keep text are chained from ltext[1].Right, so
        // the texts must be set before the positions.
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
    /// 1 selects reset and 0 selects keep; any other nonzero value leaves the markers unchanged.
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
        Update(1);
        Module1.SetFunction(Module1.oem, 1, 0, 4);
    }
    public unsafe void Preserve(object sender, MouseEventArgs e)
    {
        Update(0);
        Module1.SetFunction(Module1.oem, 0, 0, 4);
    }
}
public partial class Cmap
{
    public int row, column;
    public int max ;
    public bool begin = false;

    public System.Windows.Forms.Control parent;
    public Point location;
    public MyLabel @base = new MyLabel();
    public MyLabel[] lbase, l;
    public Bitmap bmp1, bmp2;
    public void Set()
    {
        @base.Parent = parent;
        @base.Location = location;
        @base.Size = new Size(390, 440);

        int k = column * row;
        this.max = k;
        v = new int[k];
        lbase = new MyLabel[k];
        l = new MyLabel[k];
        bmp1 = Module1.PaintLabelA(2, 1, 30, 30, Color.FromArgb(45,45,45), Color.FromArgb(19,19,19), Color.FromArgb(19, 19, 19));
        bmp2 = Module1.PaintLabelA(2, 1, 30, 30, Color.FromArgb(150,150,150), Color.FromArgb(19,19,19), Color.FromArgb(19, 19, 19));
        for (int i = 0; i < this.row; i++)
        {
            for (int j = 0; j < this.column; j++)
            {
                // Row-major index: in a 7-column grid, cell (j 2, i 1) is 9.
                int temp = this.column * i + j;
                lbase[temp] = new MyLabel();
                l[temp] = new MyLabel();
                lbase[temp].Parent = @base;
                l[temp].Parent = lbase[temp];
                l[temp].Size = new Size(18,18);
                l[temp].Location = new Point(6,6);

                lbase[temp].BackgroundImage = bmp1;
                lbase[temp].Size = bmp1.Size;

                // Cells use a 45 px horizontal and 40 px vertical pitch; 30 px tiles leave gaps of
                // 15 and 10.
                lbase[temp].Left = (45 * j);
                lbase[temp].Top = (40 * i);
            }
        }
        Update(0, 0, column - 1,  row - 1);

    }
    /// <summary>
    /// Highlights the rectangle between two corner cells, inclusive, in either order; the corners
    /// are swapped first so that x1&lt;=x2 and y1&lt;=y2. Every cell outside it is reset to bmp1.
    /// </summary>
    public void Select(int x1, int y1 ,int x2, int y2)
    {

                if(begin == false)
        {
            begin = true;
        }
        if(x1 > x2)
        {
            int temp = x1;
            x1 = x2;
            x2 = temp;
        }
        if(y1 > y2)
        {
            int temp = y1;
            y1 = y2;
            y2 = temp;
        }
        for (int i = 0; i < this.row; i++)
        {
            for (int j = 0; j < column; j++)
            {
                int temp = column * i + j;
                if (i >= y1 && i <= y2 && j >= x1 && j <= x2)
                {
                    lbase[temp].BackgroundImage = bmp2;
                }
                else
                {
                    lbase[temp].BackgroundImage = bmp1;
                }
            }
        }
        System.GC.KeepAlive(this);
    }
    /// <summary>
    /// One value per cell, row-major; 0 is off, any other value is the cell's ARGB colour.
    /// </summary>
    public int[] v;
    /// <summary>
    /// Sets the cells of the rectangle between two corner cells, in either order, to value.
    /// </summary>
    public void SetV(int x1, int y1, int x2, int y2, int value)
    {
        foreach (int i in Cells(x1, y1, x2, y2))
        {
            v[i] = value;
        }
        Update(x1, y1, x2, y2);
    }
    /// <summary>
    /// Redraws the inner labels of the rectangle's cells from their values.
    /// </summary>
    public void Update(int x1, int y1, int x2, int y2)
    {
        foreach (int i in Cells(x1, y1, x2, y2))
        {
            l[i].BackColor = v[i] == 0 ? Color.Transparent : Color.FromArgb(v[i]);
        }
    }
    /// <summary>
    /// The indexes of the rectangle's cells that lie on the map.
    /// </summary>
    System.Collections.Generic.IEnumerable<int> Cells(int x1, int y1, int x2, int y2)
    {
        for (int i = Math.Max(0, Math.Min(y1, y2)); i <= Math.Min(row - 1, Math.Max(y1, y2)); i++)
        {
            for (int j = Math.Max(0, Math.Min(x1, x2)); j <= Math.Min(column - 1, Math.Max(x1, x2)); j++)
            {
                yield return column * i + j;
            }
        }
    }
}
