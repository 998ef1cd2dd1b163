/*
 * Lays out a column of ten numeric text boxes, each on its own framed cell, and keeps their values
 * strictly descending from top to bottom. Set must run after parent and location are assigned; it
 * builds the cells and hooks both handlers to every box. Each box's Name holds its index.
 * OnKeyDown uses that index to move focus down on Enter, and OnLostFocus uses it to find the box's
 * neighbours and clamp its value between them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class Crpm_interval
{
   public int row;
   public int column;

   public int max;
   public bool begin = false;

   public Control parent;
   public Point location;

   public MyLabel @base;
   public MyLabel[] l;
   public MyTextBoxA[] textbox;

   public Crpm_interval()
   {
      @base = new MyLabel();
   }

   public void Set()
   {
      @base.Parent = parent;
      @base.Location = location;
      // Ten 30-pixel cells on a 40-pixel pitch end at 9*40+30 = 390; the height reserves 429.
      @base.Size = new Size(70, 40 * 10 + 29);

      l = new MyLabel[10];
      textbox = new MyTextBoxA[10];
      Bitmap cellImage = Module1.PaintLabelA(2, 1, 70, 30, Color.FromArgb(45, 45, 45), Color.FromArgb(19, 19, 19), Color.FromArgb(19, 19, 19));
      int num = 0;
      int num2 = 0;
      // num2 is the cell's top: 0, 40, ... 360. The loop stops at 400, so exactly ten cells and
      // boxes are made, matching the array sizes.
      do
      {
         this.l[num] = new MyLabel();
         this.l[num].Size = new Size(70, 30);
         this.l[num].BackgroundImage = cellImage;
         this.l[num].Top = num2;
         this.l[num].Parent = this.@base;
         this.textbox[num] = new MyTextBoxA();
         this.textbox[num].Size = new Size(60, 24);
         this.textbox[num].BackgroundImage = cellImage;
         this.textbox[num].Top = 4;
         this.textbox[num].Left = 2;
         this.textbox[num].Parent = this.l[num];
         // Both handlers read this index back to locate the box and its neighbours in the arrays.
         this.textbox[num].Name = num.ToString();
         this.textbox[num].TextAlign = HorizontalAlignment.Right;
         this.textbox[num].Font = new Font("Source Han Sans SC Normal", 10.5f);
         this.textbox[num].KeyDown += new KeyEventHandler(this.OnKeyDown);
         this.textbox[num].LostFocus += new EventHandler(this.OnLostFocus);
         num++;
         num2 += 40;
      }
      while (num2 < 400);
      GC.KeepAlive(this);
   }

   public void OnKeyDown(object sender, KeyEventArgs e)
   {
      int i = Convert.ToInt16(((MyTextBoxA)sender).Name);
      bool isReturn = e.KeyCode == Keys.Return;
      if (isReturn)
      {
         if (i < 9)
         {
            this.textbox[i + 1].Focus();
         }
         else
         {
            // Leaving the last box moves focus to the base, so its LostFocus clamp still runs.
            this.@base.Focus();
         }
      }
      GC.KeepAlive(this);
   }

   public void OnLostFocus(object sender, EventArgs e)
   {
      int index = Convert.ToInt16(((MyTextBoxA)sender).Name);
      int num = 0;
      try
      {
         // Text that does not parse becomes 0 and is then lifted above the lower neighbour.
         num = Convert.ToInt32(this.textbox[index].Text);
      }
      catch (FormatException)
      {
      }
      int num2;
      int num3;
      // The top box has 60000 as its upper bound and the bottom box has 0 as its lower bound; a
      // neighbour whose text does not parse falls back to the same limit.
      if (index == 0)
      {
         num2 = 60000;
      }
      else
      {
         try
         {
            num2 = Convert.ToInt32(this.textbox[index - 1].Text);
         }
         catch (FormatException)
         {
            num2 = 60000;
         }
      }
      if (index > 8)
      {
         num3 = 0;
      }
      else
      {
         try
         {
            num3 = Convert.ToInt32(this.textbox[index + 1].Text);
         }
         catch (FormatException)
         {
            num3 = 0;
         }
      }
      // The value is forced below the upper neighbour, then above the lower one; if the two bounds
      // leave no room, the lower one wins. Example: with 8000 above and 6000 below, text 9000
      // becomes 7999 and text "abc" becomes 6001.
      if (num >= num2)
      {
         num = num2 - 1;
      }
      if (num <= num3)
      {
         num = num3 + 1;
      }
      this.textbox[index].Text = num.ToString();
      GC.KeepAlive(this);
   }
}
