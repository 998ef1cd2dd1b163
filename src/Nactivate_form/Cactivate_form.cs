/*
 * A borderless 330x210 activation dialog built from labels. l[0] fills the form and drags it, l[1]
 * is the title and l[2] is the close button, which swaps its image on hover, press and release.
 * l[3] is a hidden alert icon, l[4] to l[6] are centered message lines, and l[7] and l[8] form the
 * Activate button. Releasing Activate sets the static activatef and closes the dialog, while
 * closing by l[2] leaves activatef as it was. Because l is static, each new instance replaces the
 * labels every caller sees.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Nactivate_form;
namespace Nactivate_form
{

using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class Cactivate_form : Form
{
	public static MyLabel[] l;

	public bool running;

	public Container components;

	public bool mouse_down;

	public Point mouse_location_to_controller;

	public int page;

	public static bool activatef = false;

	public Cactivate_form()
	{
		running = false;
		mouse_down = false;
		page = 0;
		try
		{
			InitializeComponent();
			StartPosition = FormStartPosition.CenterScreen;
			Module1.Transparent(this);
			// l[0] is created first so that l[1] to l[10] can be parented to it. l[0] itself is
			// parented to the form afterwards.
			l = new MyLabel[11];
			l[0] = new MyLabel();
			for (int i = 1; i < 11; i++)
			{
				l[i] = new MyLabel();
				l[i].Parent = l[0];
			}
			l[0].Parent = this;
			// InitializeComponent has already run, so the background label takes the form's
			// 330x210 size.
			l[0].Size = base.Size;
			l[0].BackgroundImage = new Bitmap(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"images/message_box.png"));
			l[0].MouseDown += OnMouseDown;
			l[0].MouseMove += OnMouseMove;
			l[0].MouseUp += OnMouseUp;
			l[1].AutoSize = true;
			l[1].Font = new Font("Source Han Sans SC Normal", 9f);
			l[1].Text = "激活设备";
			l[1].Location = new Point(15, 10);
			l[3].BackgroundImage = new Bitmap(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"images/alert.png"));
			l[3].Size = new Size(98, 85);
			l[3].Top = 25;
			// The icon is centered horizontally. For example, (330 - 98) / 2 = 116.
			l[3].Left = l[0].Width / 2 - l[3].Width / 2;
			l[3].Hide();
			for (int j = 4; j < 6; j++)
			{
				l[j].AutoSize = true;
				l[j].Font = new Font("Source Han Sans SC Normal", 9f);
			}
			l[4].Font = new Font("Source Han Sans SC Medium", 9f);
			l[4].Text = "这是一个新设备";
			l[4].Top = 60;
			l[5].Text = "激活开始计算保修 保修期一年";
			l[5].Top = 90;
			l[6].Top = 115;
			for (int j = 4; j < 6; j++)
			{
				// Centering relies on AutoSize having sized each label to its text, with Left =
				// (l[0].Width - label width) / 2.
				l[j].Left = l[0].Width / 2 - l[j].Width / 2;
			}
			l[7].Size = new Size(300, 32);
			l[7].Location = new Point(15, 165);
			l[7].BackColor = Color.FromArgb(255, 184, 0);
			l[7].MouseDown += OnUpdateDown;
			l[7].MouseUp += OnUpdateUp;
			l[8].AutoSize = true;
			l[8].Font = new Font("Source Han Sans SC Medium", 9f);
			l[8].Text = "激活";
			l[8].ForeColor = Color.Black;
			l[8].Parent = l[7];
			l[8].Left = l[7].Width / 2 - l[8].Width / 2;
			l[8].Top = l[7].Height / 2 - l[8].Height / 2;
			l[8].MouseDown += OnUpdateDown;
			l[8].MouseUp += OnUpdateUp;
			l[2].BackgroundImage = new Bitmap(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"images/close_normal.png"));
			l[2].Location = new Point(275, 10);
			l[2].Size = new Size(45, 28);
			l[2].MouseEnter += OnCloseEnter;
			l[2].MouseLeave += OnCloseLeave;
			l[2].MouseDown += OnClosePressed;
			l[2].MouseUp += OnClose;
			l[1].Text = "激活设备";
			// Each text is set twice and the second, English, value wins. The widths change as a
			// result, so the labels are centered again below.
			l[1].Text = "Activate Device";
			l[4].Text = "这是一个新设备";
			l[4].Text = "This is a new device";
			l[5].Text = "激活开始计算保修 保修期一年";
			l[5].Text = "Warranty end after 1 year";
			l[8].Text = "激活";
			l[8].Text = "Activate";
			// This loop also covers l[6], which has no text.
			for (int j = 4; j < 7; j++)
			{
				l[j].Left = l[0].Width / 2 - l[j].Width / 2;
			}
			// The caption is centered inside the 300x32 button: Left = (300 - width) / 2 and Top =
			// (32 - height) / 2.
			l[8].Left = l[7].Width / 2 - l[8].Width / 2;
			l[8].Top = l[7].Height / 2 - l[8].Height / 2;
			GC.KeepAlive(this);
		}
		catch
		{
			base.Dispose(true);
			throw;
		}
	}

	private void DisposeComponents()
	{
		if (components != null)
		{
			components.Dispose();
		}
		GC.KeepAlive(this);
	}

	public void InitializeComponent()
	{
		AutoScaleDimensions = new SizeF(6f, 12f);
		AutoScaleMode = AutoScaleMode.None;
		base.BackgroundImageLayout = ImageLayout.Stretch;
		ClientSize = new Size(330, 210);
		FormBorderStyle = FormBorderStyle.None;
		base.Name = "激活设备";
		base.Name = "Activate Device";
		PerformLayout();
	}

	public void OnMouseDown(object sender, MouseEventArgs e)
	{
		mouse_down = true;
		mouse_location_to_controller = e.Location;
		GC.KeepAlive(this);
	}

	public void OnMouseMove(object sender, MouseEventArgs e)
	{
		if (mouse_down)
		{
			// The form's top-left follows the screen pointer, minus the grab offset and one pixel.
			Location = new Point(Control.MousePosition.X - 1 - mouse_location_to_controller.X, Control.MousePosition.Y - 1 - mouse_location_to_controller.Y);
			GC.KeepAlive(this);
		}
	}

	public void OnMouseUp(object sender, MouseEventArgs e)
	{
		mouse_down = false;
	}

	public void OnCloseEnter(object sender, EventArgs e)
	{
		// The old bitmap is disposed before the new one is loaded from disk, so repeated hovering
		// does not keep piling up images.
		l[2].BackgroundImage.Dispose();
		l[2].BackgroundImage = new Bitmap(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"images/close_enter.png"));
		GC.KeepAlive(this);
	}

	public void OnCloseLeave(object sender, EventArgs e)
	{
		l[2].BackgroundImage.Dispose();
		l[2].BackgroundImage = new Bitmap(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"images/close_normal.png"));
		GC.KeepAlive(this);
	}

	public void OnClose(object sender, MouseEventArgs e)
	{
		l[2].BackgroundImage.Dispose();
		l[2].BackgroundImage = new Bitmap(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"images/close_normal.png"));
		Close();
	}

	public void OnClosePressed(object sender, MouseEventArgs e)
	{
		l[2].BackgroundImage.Dispose();
		l[2].BackgroundImage = new Bitmap(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"images/close_pressed.png"));
		GC.KeepAlive(this);
	}

	public void OnUpdateDown(object sender, MouseEventArgs e)
	{
		l[7].BackColor = Color.FromArgb(249, 164, 0);
		l[8].BackColor = Color.FromArgb(249, 164, 0);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// The Activate button's release: the button turns back to yellow, the activation is recorded in
	/// activatef and the dialog closes.
	/// </summary>
	public void OnUpdateUp(object sender, MouseEventArgs e)
	{
		Color backColor = Color.FromArgb(255, 184, 0);
		l[7].BackColor = backColor;
		l[8].BackColor = backColor;
		// activatef is static, so callers can still read it after the dialog is closed and
		// disposed.
		activatef = true;
		Close();
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// When disposing is false, components is left alone and only the base class cleans up.
		if (!disposing)
		{
			base.Dispose(false);
			return;
		}
		try
		{
			DisposeComponents();
		}
		finally
		{
			base.Dispose(true);
		}
	}
}
}
