/*
 * Draws one drop-down row as three MyLabels. l[0] is a rounded background placed on parent, l[1]
 * is the text and l[2] is a 20x20 icon on the right. parent, size, location, text, image and index
 * must be set before Set, which builds new labels on each call. Hovering any of the three labels
 * lightens the background and whitens the text. Leaving restores the background, and only a row
 * that is not the main row gets its text color back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Nitem;

namespace Nitem
{
public class Citem
{
	public Control parent;

	public Size size;

	public Point location;

	public string text;

	public Bitmap image;

	public Color text_color;

	public MyLabel[] l;

	public bool is_main;

	public int index;

	public void Set()
	{
		l = new MyLabel[3];
		l[0] = new MyLabel();
		for (int i = 1; i < 3; i++)
		{
			l[i] = new MyLabel();
			l[i].Parent = l[0];
		}
		for (int j = 0; j < 3; j++)
		{
			// The index string is read back by Ccombobox.OnSelect. A name that is not empty also
			// keeps MyLabel from taking focus when it is clicked.
			l[j].Name = Convert.ToString(index);
		}
		l[0].Parent = parent;
		l[0].Size = size;
		l[0].Location = location;
		l[0].BackgroundImage = Module1.PaintLabelA(4, 0, size.Width, size.Height, Color.FromArgb(40, 40, 40), Color.FromArgb(40, 40, 40), Color.FromArgb(40, 40, 40));
		l[1].Text = text;
		l[1].AutoSize = true;
		l[1].ForeColor = text_color;
		l[1].Font = new Font("Source Han Sans SC Medium", 9f);
		l[1].Left = 10;
		// The text is centered vertically. Font and AutoSize are set first so that l[1].Height
		// matches the text.
		l[1].Top = size.Height / 2 - l[1].Height / 2;
		l[2].Size = new Size(20, 20);
		l[2].Top = size.Height / 2 - 10;
		// The icon's right margin equals its top gap. For example, height 30 gives Top 5 and Left
		// = width - 25.
		l[2].Left = size.Width - 20 - l[2].Top;
		l[2].BackgroundImage = image;
		for (int j = 0; j < 3; j++)
		{
			l[j].MouseEnter += OnEnter;
			l[j].MouseLeave += OnLeave;
		}
		GC.KeepAlive(this);
	}

	public void OnEnter(object sender, EventArgs e)
	{
		l[0].BackgroundImage = Module1.PaintLabelA(4, 0, size.Width, size.Height, Color.FromArgb(53, 53, 53), Color.FromArgb(53, 53, 53), Color.FromArgb(53, 53, 53));
		l[1].ForeColor = Color.White;
		GC.KeepAlive(this);
	}

	public void OnLeave(object sender, EventArgs e)
	{
		l[0].BackgroundImage = Module1.PaintLabelA(4, 0, size.Width, size.Height, Color.FromArgb(40, 40, 40), Color.FromArgb(40, 40, 40), Color.FromArgb(40, 40, 40));
		// The main row keeps the white text that OnEnter gave it.
		if (!is_main)
		{
			l[1].ForeColor = text_color;
			GC.KeepAlive(this);
		}
	}

	public Citem()
	{
		text_color = Color.FromArgb(122, 122, 122);
		is_main = false;
		index = 0;
	}
}
}
