/*
 * Builds and runs the hidden panel for editing a 10-row by 9-column LED map. The panel is a framed
 * page with back, clear, restore and done buttons, and it holds the shared map, the RPM interval
 * column, the slider and the LED colour panel. Pressing, dragging and releasing over map cells
 * selects a rectangle from (x1,y1) to (x2,y2). Release shows the LED panel and focuses it, and its
 * loss of focus moves the selection off the grid. Palette and switch events from the LED panel
 * write a colour or 0 into the selected cells, and closing copies the map values into kept so
 * Restore can bring them back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nrpm_panel
{
	public partial class Crpm_panel
	{
		public int x1;

		public int y1;

		public Control parent;

		public static MyLabel[] l;

		public void Set()
		{
			// l[0] is the page; 1 to 12 are its children: the back button, the title, four column
			// headers, three button captions and the three buttons they sit on.
			Crpm_panel.l = new MyLabel[13];
			Crpm_panel.l[0] = new MyLabel();
			int num = 1;
			do
			{
				Crpm_panel.l[num] = new MyLabel();
				Crpm_panel.l[num].Parent = Crpm_panel.l[0];
				num++;
			}
			while (num < 13);
			Crpm_panel.l[0].Location = new Point(20, 60);
			Crpm_panel.l[0].Size = new Size(1160, 615);
			Crpm_panel.l[0].Parent = this.parent;
			Crpm_panel.l[0].BackgroundImage = Module1.PaintLabelA(5, 1, 1160, 615, Color.FromArgb(30, 255, 255, 255), Color.FromArgb(28, 28, 28), Color.FromArgb(28, 28, 28));
			Crpm_panel.l[1].Location = new Point(1110, 10);
			Crpm_panel.l[1].Size = new Size(30, 30);
			Crpm_panel.l[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/back_2.png");
			Crpm_panel.l[1].MouseDown += new MouseEventHandler(this.HideBase);
			num = 2;
			while (num <= 9)
			{
				Crpm_panel.l[num].AutoSize = true;
				num++;
			}
			Crpm_panel.l[2].Text = "转速灯map设置";
			Crpm_panel.l[2].Location = new Point(45, 15);
			Crpm_panel.l[2].Font = new Font("Source Han Sans SC Medium", 10.5f);
			num = 3;
			do
			{
				Crpm_panel.l[num].Top = 70;
				Crpm_panel.l[num].Font = new Font("Source Han Sans SC Medium", 10.5f);
				Crpm_panel.l[num].ForeColor = Color.FromArgb(118, 118, 118);
				num++;
			}
			while (num <= 6);
			Crpm_panel.l[3].Text = "转速/RPM";
			Crpm_panel.l[4].Text = "灯光/LED";
			Crpm_panel.l[5].Text = "换挡提示";
			Crpm_panel.l[6].Text = "MAP表格灯光";
			Crpm_panel.l[3].Left = 45;
			Crpm_panel.l[4].Left = 291;
			Crpm_panel.l[5].Left = 553;
			Crpm_panel.l[6].Left = 772;
			Crpm_panel.l[7].Text = "清空配置";
			Crpm_panel.l[8].Text = "恢复到修改前";
			Crpm_panel.l[9].Text = "完成编辑";
			num = 10;
			do
			{
				Crpm_panel.l[num].Top = 560;
				Crpm_panel.l[num].Height = 32;
				num++;
			}
			while (num <= 12);
			Crpm_panel.l[10].Left = 43;
			Crpm_panel.l[10].Width = 105;
			Crpm_panel.l[10].BackColor = Color.FromArgb(40, 40, 40);
			Crpm_panel.l[11].Left = Crpm_panel.l[10].Right + 20;
			Crpm_panel.l[11].Width = 135;
			Crpm_panel.l[11].BackColor = Color.FromArgb(40, 40, 40);
			Crpm_panel.l[12].Width = 105;
			// Right-aligns Done 20 px inside the page: 1160 - 20 - 105 = 1035.
			Crpm_panel.l[12].Left = Crpm_panel.l[0].Width + -20 - Crpm_panel.l[12].Width;
			Crpm_panel.l[12].BackColor = Color.FromArgb(255, 187, 40);
			// Each caption sits inside its button, so caption and button get the same MouseUp
			// handler below and a click works on either.
			Crpm_panel.l[7].Parent = Crpm_panel.l[10];
			Crpm_panel.l[8].Parent = Crpm_panel.l[11];
			Crpm_panel.l[9].Parent = Crpm_panel.l[12];
			num = 7;
			do
			{
				Crpm_panel.l[num].Font = new Font("Source Han Sans SC Medium", 10.5f);
				Crpm_panel.l[num].ForeColor = Color.White;
				Crpm_panel.l[num].Top = Crpm_panel.l[num].Parent.Height / 2 - Crpm_panel.l[num].Height / 2;
				// Centres the caption in its button, shifted 5 px right; AutoSize has already set
				// the caption's width.
				Crpm_panel.l[num].Left = Crpm_panel.l[num].Parent.Width / 2 - Crpm_panel.l[num].Width / 2 + 5;
				num++;
			}
			while (num <= 9);
			Crpm_panel.l[9].ForeColor = Color.Black;
			Crpm_panel.l[9].MouseUp += new MouseEventHandler(this.HideBase);
			Crpm_panel.l[12].MouseUp += new MouseEventHandler(this.HideBase);
			Crpm_panel.l[7].MouseUp += new MouseEventHandler(this.ClearMap);
			Crpm_panel.l[10].MouseUp += new MouseEventHandler(this.ClearMap);
			Crpm_panel.l[8].MouseUp += new MouseEventHandler(this.OnReset);
			Crpm_panel.l[11].MouseUp += new MouseEventHandler(this.OnReset);
			Crpm_panel.led_panel.parent = Crpm_panel.l[0];
			Crpm_panel.led_panel.location = new Point(775, 135);
			Crpm_panel.led_panel.Set();
			// OnCursorMove and OnPaletteDown wrap the LED panel's own handlers, so using the
			// palette also colours the selected cells.
			Crpm_panel.led_panel.l[7].MouseMove += new MouseEventHandler(this.OnCursorMove);
			Crpm_panel.led_panel.l[6].MouseMove += new MouseEventHandler(this.OnCursorMove);
			Crpm_panel.led_panel.l[6].MouseDown += new MouseEventHandler(this.OnPaletteDown);
			Crpm_panel.led_panel.l[5].MouseUp += new MouseEventHandler(this.OnToggleLight);
			// Parts 1 to 4 and 8 to 11 of the LED panel are hidden, leaving 0 and 5 to 7 in use.
			num = 1;
			do
			{
				Crpm_panel.led_panel.l[num].Hide();
				num++;
			}
			while (num <= 4);
			num = 8;
			do
			{
				Crpm_panel.led_panel.l[num].Hide();
				num++;
			}
			while (num <= 11);
			Crpm_panel.led_panel.l[0].LostFocus += new EventHandler(this.OnLostFocus);
			num = 0;
			do
			{
				// Any LED panel part with an empty Name gets "0".
				if (Crpm_panel.led_panel.l[num].Name == "")
				{
					Crpm_panel.led_panel.l[num].Name = "0";
				}
				num++;
			}
			while (num < 12);
			// The MAP-colour header and the LED panel stay hidden until a selection is released in
			// OnMouseUp.
			Crpm_panel.l[6].Hide();
			Crpm_panel.led_panel.l[0].Hide();
			Crpm_panel.l[0].BringToFront();
			Crpm_panel.map.parent = Crpm_panel.l[0];
			Crpm_panel.map.location = new Point(145, 105);
			Crpm_panel.map.row = 10;
			Crpm_panel.map.column = 9;
			Crpm_panel.map.Set();
			num = 0;
			// Wires every cell and its background label to the same three selection handlers, with
			// index = column * row + col; row 2, col 3 gives 9*2+3 = 21.
			if (num < Crpm_panel.map.row)
			{
				int num2 = Crpm_panel.map.column;
				do
				{
					int num3 = 0;
					if (num3 < num2)
					{
						int index;
						do
						{
							index = num2 * num + num3;
							Crpm_panel.map.l[index].MouseDown += new MouseEventHandler(this.OnMouseDown);
							Crpm_panel.map.l[index].MouseMove += new MouseEventHandler(this.OnMouseMove);
							Crpm_panel.map.l[index].MouseUp += new MouseEventHandler(this.OnMouseUp);
							Crpm_panel.map.lbase[index].MouseDown += new MouseEventHandler(this.OnMouseDown);
							Crpm_panel.map.lbase[index].MouseMove += new MouseEventHandler(this.OnMouseMove);
							Crpm_panel.map.lbase[index].MouseUp += new MouseEventHandler(this.OnMouseUp);
							num3++;
							num2 = Crpm_panel.map.column;
						}
						while (num3 < num2);
					}
					num++;
				}
				while (num < Crpm_panel.map.row);
			}
			Crpm_panel.map.@base.MouseDown += new MouseEventHandler(this.OnMouseDown);
			Crpm_panel.map.@base.MouseMove += new MouseEventHandler(this.OnMouseMove);
			Crpm_panel.map.@base.MouseUp += new MouseEventHandler(this.OnMouseUp);
			Crpm_panel.rpm_interval.parent = Crpm_panel.l[0];
			Crpm_panel.rpm_interval.location = new Point(45, 104);
			Crpm_panel.rpm_interval.Set();
			Crpm_panel.sparkle.parent = Crpm_panel.l[0];
			Crpm_panel.sparkle.location = new Point(571, 108);
			Crpm_panel.sparkle.Set();
			// The whole page starts hidden; Set only builds it.
			Crpm_panel.l[0].Hide();
			GC.KeepAlive(this);
		}

		public void OnMouseMove(object sender, MouseEventArgs e)
		{
			// Moves count only during a drag, that is while some mouse button is held.
			if (Control.MouseButtons == MouseButtons.None)
			{
				GC.KeepAlive(this);
			}
			else
			{
				int num;
				int num2;
				// Cells sit on a 45 x 40 pitch measured from the map background, and events on the
				// background itself add a (15, 10) bias before dividing. Example: X 80 on the
				// background gives (80+15)/45 = 2, while on a cell it gives 80/45 = 1.
				if (sender == Crpm_panel.map.@base)
				{
					num = (Crpm_panel.map.@base.PointToClient(Control.MousePosition).X + 15) / 45;
					num2 = (Crpm_panel.map.@base.PointToClient(Control.MousePosition).Y + 10) / 40;
				}
				else
				{
					num = Crpm_panel.map.@base.PointToClient(Control.MousePosition).X / 45;
					num2 = Crpm_panel.map.@base.PointToClient(Control.MousePosition).Y / 40;
				}
				// Select runs only when the pointer enters a different cell, which keeps redraws
				// to one per cell crossed.
				if (num != this.x2 || num2 != this.y2)
				{
					this.x2 = num;
					this.y2 = num2;
					Crpm_panel.map.Select(this.x1, this.y1, num, num2);
					GC.KeepAlive(this);
				}
			}
		}

		public void ClearMap(object sender, MouseEventArgs e)
		{
			// Writes 0 to every cell from (0,0) to (column-1, row-1), here (8,9).
			Crpm_panel.map.SetV(0, 0, Crpm_panel.map.column - 1, Crpm_panel.map.row - 1, 0);
			GC.KeepAlive(this);
		}

		public void OnLostFocus(object sender, EventArgs e)
		{
			// (10,10) lies past the 0..8 columns and 0..9 rows set up here.
			Crpm_panel.map.Select(10, 10, 10, 10);
			Crpm_panel.led_panel.l[0].Hide();
			Crpm_panel.l[6].Hide();
			GC.KeepAlive(this);
		}

		public void OnMouseUp(object sender, MouseEventArgs e)
		{
			int num;
			int num2;
			if (sender == Crpm_panel.map.@base)
			{
				num = (Crpm_panel.map.@base.PointToClient(Control.MousePosition).X + 15) / 45;
				num2 = (Crpm_panel.map.@base.PointToClient(Control.MousePosition).Y + 10) / 40;
			}
			else
			{
				num = Crpm_panel.map.@base.PointToClient(Control.MousePosition).X / 45;
				num2 = Crpm_panel.map.@base.PointToClient(Control.MousePosition).Y / 40;
			}
			// Only the upper ends are capped: column 8 and row 9 are the last of the 9x10 grid.
			if (num > 8)
			{
				num = 8;
			}
			if (num2 > 9)
			{
				num2 = 9;
			}
			Crpm_panel.l[6].Show();
			Crpm_panel.led_panel.l[0].Show();
			// Focus goes to the LED panel, so leaving it later runs OnLostFocus.
			Crpm_panel.led_panel.l[0].Focus();
			this.x2 = num;
			this.y2 = num2;
			Crpm_panel.map.Select(this.x1, this.y1, num, num2);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Starts a selection at the cell under the pointer; the background gets the same bias as in
		/// OnMouseMove.
		/// </summary>
		public void OnMouseDown(object sender, MouseEventArgs e)
		{
			// The press point goes from the sender's coordinates through the screen into the map
			// background, so cells and background share one origin.
			Point p = Crpm_panel.map.@base.PointToClient(((Control)sender).PointToScreen(e.Location));
			if (sender == Crpm_panel.map.@base)
			{
				p.Offset(15, 10);
			}
			// A press sets both corners to the same cell, giving a one-cell selection.
			this.x1 = this.x2 = p.X / 45;
			this.y1 = this.y2 = p.Y / 40;
			Crpm_panel.map.Select(this.x1, this.y1, this.x2, this.y2);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// A colour picked in this panel's palette colours the selected cells.
		/// </summary>
		public void OnPaletteDown(object sender, MouseEventArgs e)
		{
			Crpm_panel.led_panel.OnPaletteDown(sender, e);
			this.ColourSelection();
		}

		public void OnCursorMove(object sender, MouseEventArgs e)
		{
			Crpm_panel.led_panel.OnCursorMove(sender, e);
			// Dragging in the palette recolours the selection live, but only while the LED panel
			// reports its button held.
			if (Crpm_panel.led_panel.mouse_down)
			{
				this.ColourSelection();
			}
		}

		void ColourSelection()
		{
			// The colour comes from the setting panel kept at PanelPtrs[1] and is written as its
			// ARGB integer.
			Color color = ((setting_panel.Csetting_panel)CCommon.PanelPtrs[1]).color;
			Crpm_panel.map.SetV(this.x1, this.y1, this.x2, this.y2, color.ToArgb());
		}

		/// <summary>
		/// The LED switch turns the selected cells off.
		/// </summary>
		public void OnToggleLight(object sender, MouseEventArgs e)
		{
			Crpm_panel.map.SetV(this.x1, this.y1, this.x2, this.y2, 0);
		}

		/// <summary>
		/// Restore brings back the map as it was when the panel was opened, which is how it was left
		/// when it was last closed.
		/// </summary>
		public void OnReset(object sender, MouseEventArgs e)
		{
			// A null kept, before the first close, restores an all-zero map of map.max entries;
			// then the whole grid is redrawn.
			Array.Copy(this.kept ?? new int[Crpm_panel.map.max], Crpm_panel.map.v, Crpm_panel.map.max);
			Crpm_panel.map.Update(0, 0, Crpm_panel.map.column - 1, Crpm_panel.map.row - 1);
		}

		/// <summary>
		/// Back and Done hide the panel; the map stays as edited.
		/// </summary>
		public void HideBase(object sender, MouseEventArgs e)
		{
			Crpm_panel.l[0].Hide();
			// A copy, so later edits to map.v leave the saved state unchanged.
			this.kept = (int[])Crpm_panel.map.v.Clone();
		}

		/// <summary>
		/// The map as it was left when the panel was last closed; null until then, an empty map.
		/// </summary>
		public int[] kept;

		/// <summary>
		/// x2 and y2 start at 100, outside the grid, until OnMouseDown sets them.
		/// </summary>
		public int x2 = 100;

		public int y2 = 100;

		/// <summary>
		/// These static parts are created with the type and shared by every instance; Set positions
		/// and builds them.
		/// </summary>
		public static Csparkle sparkle = new Csparkle();

		public static Cmap map = new Cmap();

		public static Crpm_interval rpm_interval = new Crpm_interval();

		public static Nled_panel.Cled_panel led_panel = new Nled_panel.Cled_panel();
	}
}
