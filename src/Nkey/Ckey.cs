/*
 * Defines one hoverable keypad button drawn as a label. Set sizes and paints it and hooks its
 * mouse events. Update paints it blue when selected and grey otherwise. Hovering brightens its top
 * colour until the mouse leaves. The owner sets parent, location, id and index before calling Set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nkey
{
	public class Ckey
	{
		public Point location = default(Point);

		public MyLabel @base = new MyLabel();

		public Color text_color = Color.FromArgb(122, 122, 122);

		public bool selected = false;

		public int id;

		public int index;

		public void Set()
		{
			@base.Size = new Size(26, 25);
			@base.Location = location;
			@base.BackgroundImage = Module1.PaintLabelA(3, 1, @base.Width, @base.Height, Color.FromArgb(104, 104, 104), Color.FromArgb(72, 72, 72), Color.FromArgb(46, 46, 46));
			@base.MouseEnter += OnEnter;
			@base.MouseLeave += OnLeave;
			GC.KeepAlive(this);
		}

		public void Update()
		{
			if (selected)
			{
				@base.BackgroundImage = Module1.PaintLabelA(3, 1, @base.Width, @base.Height, Color.FromArgb(111, 188, 255), Color.FromArgb(55, 162, 255), Color.FromArgb(55, 162, 255));
			}
			else
			{
				@base.BackgroundImage = Module1.PaintLabelA(3, 1, @base.Width, @base.Height, Color.FromArgb(104, 104, 104), Color.FromArgb(72, 72, 72), Color.FromArgb(46, 46, 46));
			}

			GC.KeepAlive(this);
		}

		/// <summary>
		/// Hovering stores this key's id in Module1.keyboard_id. It also swaps the first paint
		/// colour to white while keeping the selected or unselected body colours.
		/// </summary>
		public void OnEnter(object sender, EventArgs e)
		{
			Module1.keyboard_id = id;
			if (selected)
			{
				@base.BackgroundImage = Module1.PaintLabelA(3, 1, @base.Width, @base.Height, Color.FromArgb(255, 255, 255), Color.FromArgb(55, 162, 255), Color.FromArgb(55, 162, 255));
			}
			else
			{
				@base.BackgroundImage = Module1.PaintLabelA(3, 1, @base.Width, @base.Height, Color.FromArgb(255, 255, 255), Color.FromArgb(72, 72, 72), Color.FromArgb(46, 46, 46));
			}

			GC.KeepAlive(this);
		}

		public void OnLeave(object sender, EventArgs e)
		{
			// Leaving redraws through Update, which restores the image that matches the current
			// selection.
			Update();
		}
	}
}
