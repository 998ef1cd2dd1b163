/*
 * Draws a vertical slider in a 20x380 strip: a 20x20 knob that the mouse drags up and down, and a
 * thin bar drawn from the top whose height follows the knob. Set must run after parent and
 * location are assigned. It builds the parts in a static array, so a second instance replaces the
 * labels held by the first. The drag flag, grab offset and press time live in shared Module1
 * fields, set on press and cleared on release.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class Csparkle
{
   public Control parent = new Control();

   public MyLabel @base = new MyLabel();
   public Point location;

   public static MyLabel[] l;

   public void Set()
   {
      this.parent.Controls.Add(this.@base);
      this.@base.Location = this.location;
      this.@base.Size = new Size(20, 380);
      this.@base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/sparkle_base.png");
      // Index 0 is a hidden "Flash" caption, 1 a short horizontal tick, 2 the bar that tracks the
      // knob, and 3 the knob itself.
      Csparkle.l = new MyLabel[4];
      int num = 0;
      do
      {
         Csparkle.l[num] = new MyLabel();
         Csparkle.l[num].BackColor = Color.FromArgb(0, 255, 255, 255);
         Csparkle.l[num].Parent = this.@base;
         num++;
      }
      while (num < Csparkle.l.Length);
      Csparkle.l[0].Text = "Flash";
      Csparkle.l[0].ForeColor = Color.White;
      Csparkle.l[0].Font = new Font("Source Han Sans SC Normal", 9f);
      Csparkle.l[0].Location = new Point(6, 0);
      Csparkle.l[0].Hide();
      Csparkle.l[1].Size = new Size(14, 2);
      Csparkle.l[1].Location = new Point(3, 9);
      Csparkle.l[1].BackColor = Color.White;
      Csparkle.l[2].Size = new Size(4, 3);
      Csparkle.l[2].Location = new Point(8, 10);
      Csparkle.l[2].BackColor = Color.White;
      Csparkle.l[3].Size = new Size(20, 20);
      Csparkle.l[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/sparkle_on.png");
      Csparkle.l[3].Location = new Point(0, 0);
      // Brought to the front so the knob stays above the tick and bar it overlaps.
      Csparkle.l[3].BringToFront();
      Csparkle.l[3].MouseDown += new MouseEventHandler(this.OnMouseDown);
      Csparkle.l[3].MouseMove += new MouseEventHandler(this.OnMouseMove);
      Csparkle.l[3].MouseUp += new MouseEventHandler(this.OnMouseUp);
      GC.KeepAlive(this);
   }

   public void OnMouseDown(object sender, MouseEventArgs e)
   {
      Module1.sparkle_clock = Module1.clock();
      Module1.sparkle_mouse_down = true;
      // The grab offset inside the knob keeps the knob moving with the pointer instead of jumping
      // so its top sits under it.
      Module1.sparkle_location_to_controller = e.Location;
      this.@base.Focus();
      GC.KeepAlive(this);
   }

   public void OnMouseMove(object sender, MouseEventArgs e)
   {
      if (Module1.sparkle_mouse_down)
      {
         // The knob's top is the pointer's Y in the strip minus the grab offset, held within
         // 0..360 so the 20-pixel knob stays inside the 380-pixel strip. Example: pointer at Y
         // 200, grabbed 5 px down, gives top 195 and a bar 198 high.
         int num = this.@base.PointToClient(Control.MousePosition).Y - Module1.sparkle_location_to_controller.Y;
         if (num < 0)
         {
            num = 0;
         }
         else
         {
            num = ((num <= 360) ? num : 360);
         }
         Csparkle.l[3].Top = num;
         Csparkle.l[2].Height = Csparkle.l[3].Top + 3;
         this.@base.Refresh();
         GC.KeepAlive(this);
      }
   }

   public void OnMouseUp(object sender, MouseEventArgs e)
   {
      Module1.sparkle_mouse_down = false;
   }
}
