/*
 * Draws a grid of lights as image labels, each with its 1-based number centred on it, and switches
 * each light between an off bitmap and an on bitmap to follow input values. Set has to run first,
 * once length, width, height, the gaps, location, both bitmaps, parent and font are assigned.
 * After that, each Update compares every input with the value cached in temp and changes only the
 * labels whose value differs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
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

        for (int i = 0; i < height; i++)
        {
            for(int j =0;j < width; j++)
            {
                // Light (row i, column j) is index width * i + j. For example, with bmp1 20 px
                // wide and gapx 4, column 2 sits at location.X + 48.
                l[width * i + j].Left =  location.X+ (bmp1.Width + gapx) * j;
                l[width * i + j].Top = location.Y + (bmp1.Height + gapy) * i;
                // Leaves the column loop once the label with index length - 1 has been placed.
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
            ltext[i].Text = Convert.ToString(i + 1);
            ltext[i].Font = font;
            // Centres the number on its light, shifted by one pixel. A 30 px light and 12 px text
            // give 15 - 6 + 1 = 10.
            ltext[i].Left = l[i].Width / 2 - ltext[i].Width / 2 + 1;
            ltext[i].Top = l[i].Height / 2 - ltext[i].Height / 2 + 1;
        }

        temp = new System.ValueType[length];
        for (int i = 0; i < length; i++)
        {
            // Each cache entry starts as a boxed Int16 zero, so a light only changes to bmp2 when
            // an input first becomes non-zero.
            temp[i] = (Int16)(0);
        }
    }
    /// <summary>
    /// Reads len values from input, which must not exceed length or the size of the buffer behind
    /// the pointer. Any non-zero value shows bmp2.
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
