/*
 * Shows a grid of row × column cells. Each cell is an outer label whose background marks
 * selection, holding an 18×18 inner label coloured from v. Set builds the cells, sizes v and
 * clears every inner label. Select highlights one rectangle and resets all other cells. SetV
 * writes values into a rectangle and redraws only that rectangle, and Cells clips every rectangle
 * to the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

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
        // max and v both hold row * column entries, and every later index into v or l has to stay
        // below max.
        this.max = k;
        v = new int[k];
        lbase = new MyLabel[k];
        l = new MyLabel[k];
        // bmp1 is the background of an unselected cell and bmp2 the background of a selected one;
        // both are 30×30.
        bmp1 = Module1.PaintLabelA(2, 1, 30, 30, Color.FromArgb(45,45,45), Color.FromArgb(19,19,19), Color.FromArgb(19, 19, 19));
        bmp2 = Module1.PaintLabelA(2, 1, 30, 30, Color.FromArgb(150,150,150), Color.FromArgb(19,19,19), Color.FromArgb(19, 19, 19));
        for (int i = 0; i < this.row; i++)
        {
            for (int j = 0; j < this.column; j++)
            {
                // Cells are numbered row-major. With 8 columns, row 2 column 3 is 8 * 2 + 3 = 19.
                int temp = this.column * i + j;
                lbase[temp] = new MyLabel();
                l[temp] = new MyLabel();
                lbase[temp].Parent = @base;
                l[temp].Parent = lbase[temp];
                l[temp].Size = new Size(18,18);
                // The 6 px inset leaves a 6 px frame of the outer 30 px cell around the 18 px
                // inner label.
                l[temp].Location = new Point(6,6);

                lbase[temp].BackgroundImage = bmp1;
                lbase[temp].Size = bmp1.Size;

                // Cells are spaced 45 px apart across and 40 px down, so 30 px cells leave gaps of
                // 15 px and 10 px.
                lbase[temp].Left = (45 * j);
                lbase[temp].Top = (40 * i);
            }
        }
        // Redraws the whole grid from (0, 0) to (column - 1, row - 1). Since v starts at all
        // zeros, every inner label becomes transparent.
        Update(0, 0, column - 1,  row - 1);

    }
    public void Select(int x1, int y1 ,int x2, int y2)
    {

                // begin is set on the first Select and is never cleared here.
                if(begin == false)
        {
            begin = true;
        }
        // The corners are swapped into order, so they may be given either way round.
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
                // For x1 = 1, x2 = 3, y1 = y2 = 0, cells 1 to 3 get bmp2. Every other cell is set
                // back to bmp1, which clears the previous selection.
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
            // Color.FromArgb(int) takes alpha from the top byte. A value such as 0x00FF0000 is
            // therefore fully transparent, and an opaque red needs 0xFFFF0000.
            l[i].BackColor = v[i] == 0 ? Color.Transparent : Color.FromArgb(v[i]);
        }
    }
    /// <summary>
    /// The indexes of the rectangle's cells that lie on the map.
    /// </summary>
    System.Collections.Generic.IEnumerable<int> Cells(int x1, int y1, int x2, int y2)
    {
        // Corners outside the grid are clamped. With 4 rows, y1 = -2 and y2 = 1 cover rows 0 to 1,
        // and a rectangle lying wholly off the grid yields no cells.
        for (int i = Math.Max(0, Math.Min(y1, y2)); i <= Math.Min(row - 1, Math.Max(y1, y2)); i++)
        {
            for (int j = Math.Max(0, Math.Min(x1, x2)); j <= Math.Min(column - 1, Math.Max(x1, x2)); j++)
            {
                yield return column * i + j;
            }
        }
    }
}
