/*
 * Builds a drop-down list out of labels. The main row, item1, opens a popup, @base, which holds a
 * clipped viewport, box, with a taller list of rows and a scroll bar. Set must run after parent,
 * size, location, str and id are assigned, and it calls Update, which rebuilds the rows from str.
 * OnShowBase stores id in Module1.combobox_id. OnSelect later reads it back, together with the
 * chosen index, for Module1.SetFunction. Dragging the bar or turning the wheel moves the bar
 * inside box and shifts list up by the same fraction of its height.
 */
using System;
using Nitem;
using System.Windows.Forms;
using System.Drawing;

public class Ccombobox
{
	public Control parent;

	public Size size;

	public Point location;

	public Citem item1;

	public string[] str;

	public Citem[] item;

	public MyLabel @base;

	public MyLabel box;

	public MyLabel list;

	public MyLabel bar;

	public bool mouse_down;

	public Point mouse_location_to_controller;

	public int id;

	public void Set()
	{
		item1.is_main = true;
		item1.parent = parent;
		item1.size = size;
		item1.location = location;
		item1.text_color = Color.White;
		item1.image = new Bitmap(System.IO.Path.Combine(Application.StartupPath, @"images/unfold.png"));
		item1.Set();
		for (int i = 0; i < 3; i++)
		{
			item1.l[i].MouseUp += OnShowBase;
		}
		@base.Parent = parent;
		@base.Width = size.Width;
		// The popup has room for five rows. For example, a size.Height of 20 gives (20 + 6) * 5 =
		// 130.
		@base.Height = (size.Height + 6) * 5;
		@base.Location = location;
		@base.BackgroundImage = Module1.PaintLabelA(4, 0, @base.Width, @base.Height, Color.FromArgb(40, 40, 40), Color.FromArgb(40, 40, 40), Color.FromArgb(40, 40, 40));
		@base.Hide();
		@base.LostFocus += OnHideBase;
		box.Parent = @base;
		box.Location = new Point(5, 5);
		box.Width = size.Width - 25;
		// The box shows about five rows. The list inside it is taller and is scrolled by giving it
		// a negative Top.
		box.Height = (size.Height + 4) * 5;
		box.BackColor = Color.FromArgb(40, 40, 40);
		list.Parent = box;
		list.Width = box.Width;
		bar.Parent = @base;
		bar.Top = 5;
		bar.Left = box.Right + 5;
		bar.Width = 10;
		bar.BackgroundImage = Module1.PaintLabelA(2, 0, @base.Width, @base.Height, Color.FromArgb(69, 69, 69), Color.FromArgb(69, 69, 69), Color.FromArgb(69, 69, 69));
		// MyLabel takes focus on click only when its Name is empty, so this name keeps a click on
		// the bar from moving focus off @base and firing OnHideBase.
		bar.Name = "ManualHide";
		// Update reads box.Height and bar, so box and bar must be set up before this call.
		Update();
		bar.MouseDown += OnBarDown;
		bar.MouseMove += OnBarMove;
		bar.MouseUp += OnBarUp;
		@base.MouseWheel += OnBarWheel;
		GC.KeepAlive(this);
	}

	public void Update()
	{
		if (list.Controls.Count != 0)
		{
			do
			{
				// Disposes the old rows, which also removes them, before new ones are added.
				list.Controls[0].Dispose();
			}
			while (list.Controls.Count != 0);
		}
		item1.index = 0;
		if (str.Length != 0)
		{
			item1.text = str[0];
		}
		else
		{
			item1.text = "  ";
		}
		item1.l[1].Text = item1.text;
		if (str.Length != 0)
		{
			// Rows sit at a pitch of size.Height + 5, and the gap after the last row is dropped.
			// For example, height 20 with 8 rows gives 25 * 8 - 5 = 195.
			list.Height = (size.Height + 5) * str.Length - 5;
			if (str.Length > 5)
			{
				// The bar's share of box.Height matches five rows out of all of them. For example,
				// box 120 with 8 rows gives 75. A zero height, used for five rows or fewer, makes
				// OnBarWheel ignore the wheel.
				bar.Height = box.Height * 5 / str.Length;
			}
			else
			{
				bar.Height = 0;
			}
			item = new Citem[str.Length];
			for (int i = 0; i < str.Length; i++)
			{
				item[i] = new Citem();
				item[i].parent = list;
				item[i].size.Width = box.Width;
				item[i].size.Height = size.Height;
				item[i].location.X = 0;
				item[i].location.Y = (size.Height + 5) * i;
				item[i].text = str[i];
				item[i].index = i;
				item[i].Set();
				for (int j = 0; j < 3; j++)
				{
					// Every label of a row carries the row index as its Name, which is how
					// OnSelect tells the rows apart.
					item[i].l[j].MouseUp += OnSelect;
				}
			}
			GC.KeepAlive(this);
		}
	}

	public void OnShowBase(object sender, MouseEventArgs e)
	{
		@base.Show();
		@base.BringToFront();
		@base.Focus();
		// This records which drop-down is open so that OnSelect can report into the right slot.
		Module1.combobox_id = id;
	}

	/// <summary>
	/// Shows a row of str in the main row; item1.index keeps which one.
	/// </summary>
	public void Select(int row)
	{
		// A row at or past the end of str leaves the selection unchanged.
		if (row < str.Length)
		{
			item1.index = row;
			item1.text = str[row];
			item1.l[1].Text = item1.text;
		}
	}

	/// <summary>
	/// A click on a row shows it in the main row, closes the list and sends the choice to the hub,
	/// into the slot of this drop-down in the control being edited.
	/// </summary>
	public unsafe void OnSelect(object sender, MouseEventArgs e)
	{
		// The sender's Name is the row index that Citem.Set stored.
		Select(Convert.ToInt16(((MyLabel)sender).Name));
		@base.Hide();
		// Select runs first, so item1.index already holds the new row when it is cast to a byte
		// and sent.
		Module1.SetFunction(Module1.oem, (byte)item1.index, Module1.control_id, (byte)Module1.combobox_id);
	}

	public void OnHideBase(object sender, EventArgs e)
	{
		@base.Hide();
		GC.KeepAlive(this);
	}

	public void OnBarDown(object sender, MouseEventArgs e)
	{
		mouse_down = true;
		mouse_location_to_controller = e.Location;
		GC.KeepAlive(this);
	}

	public void OnBarMove(object sender, MouseEventArgs e)
	{
		if (!mouse_down)
		{
			GC.KeepAlive(this);
			return;
		}
		// The bar offset is the pointer's Y in box coordinates minus the point where the bar was
		// grabbed. It is clamped to the range 0 to box.Height - bar.Height.
		int num = box.PointToClient(Control.MousePosition).Y - mouse_location_to_controller.Y;
		num = ((num >= 0) ? num : 0);
		if (num + bar.Height > box.Height)
		{
			num = box.Height - bar.Height;
		}
		bar.Top = box.Top + num;
		// The list moves by the same fraction. For example, box 120, list 195 and offset 30 give
		// list.Top = -(195 * 30 / 120) = -48.
		list.Top = -(list.Height * num / box.Height);
		@base.Refresh();
		GC.KeepAlive(this);
	}

	public void OnBarUp(object sender, MouseEventArgs e)
	{
		mouse_down = false;
	}

	public void OnBarWheel(object sender, MouseEventArgs e)
	{
		if (bar.Height == 0)
		{
			GC.KeepAlive(this);
			return;
		}
		// One notch is Delta 120. With 3 scroll lines that is 120 * 3 / 120 * 5 = 15 pixels. A
		// positive delta moves the bar up, and a delta too small to survive the integer division
		// does nothing.
		int num = e.Delta * SystemInformation.MouseWheelScrollLines / 120 * 5;
		if (num == 0)
		{
			GC.KeepAlive(this);
			return;
		}
		// Subtracting box.Top gives the bar's current offset inside box.
		int num2 = bar.Location.Y - box.Top - num;
		num2 = ((num2 >= 0) ? num2 : 0);
		if (num2 + bar.Height > box.Height)
		{
			num2 = box.Height - bar.Height;
		}
		bar.Top = box.Top + num2;
		list.Top = -(list.Height * num2 / box.Height);
		@base.Refresh();
		GC.KeepAlive(this);
	}

	public Ccombobox()
	{
		item1 = new Citem();
		@base = new MyLabel();
		box = new MyLabel();
		list = new MyLabel();
		bar = new MyLabel();
		mouse_down = false;
		id = 0;
	}
}
