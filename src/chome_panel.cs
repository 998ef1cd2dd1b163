/*
 * Builds the main window's title buttons, product header and a full-window disconnected overlay
 * from MyLabel controls in the static array l, attached to the control held in parent. Set must
 * run after parent is assigned and before ShowIntroduction or HideIntroduction, which toggle the
 * overlay l[9] while keeping the minimise and close buttons l[1] and l[2] above it. The button
 * handlers swap hover and press images and act on the form containing parent, and the drag
 * handlers move that form while the mouse is held down.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

public class Chome_panel
{
    /// <summary>
    /// Static, so every Chome_panel instance shares the same labels; calling Set again replaces
    /// them.
    /// </summary>
    public static MyLabel[] l;
	public bool mouse_down;
	public Point mouse_location_to_controller;
	public void Set()
	{
		// Sixteen labels; l[12] to l[15] are created but stay children of the hidden l[0] with no
		// other setup here.
		Chome_panel.l = new MyLabel[16];
		Chome_panel.l[0] = new MyLabel();
		int num = 1;
		// All of l[1] to l[15] start as children of l[0]; the loops below reparent some of them.
		do
		{
			Chome_panel.l[num] = new MyLabel();
			Chome_panel.l[num].Parent = Chome_panel.l[0];
			num++;
		}
		while (num <= 15);
		Chome_panel.l[0].Top = 50;
		Chome_panel.l[0].Size = new Size(1200, 650);
		Chome_panel.l[0].Hide();
		// parent must be set before Set is called, since it is used from here on.
		this.parent.MouseDown += this.OnMouseDown;
		this.parent.MouseMove += this.OnMouseMove;
		this.parent.MouseUp += this.OnMouseUp;
		int num2 = 0;
		// Moves l[0] to l[8] onto parent itself, so the buttons and header show even though l[0]
		// is hidden.
		do
		{
			Chome_panel.l[num2].Parent = this.parent;
			num2++;
		}
		while (num2 <= 8);
		Chome_panel.l[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "min_normal.png");
		Chome_panel.l[1].Location = new Point(1090, 10);
		Chome_panel.l[1].Size = new Size(45, 28);
		Chome_panel.l[1].MouseEnter += this.OnMinEnter;
		Chome_panel.l[1].MouseLeave += this.OnMinLeave;
		Chome_panel.l[1].MouseDown += this.OnMinPressed;
		Chome_panel.l[1].MouseUp += this.OnMin;
		Chome_panel.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "close_normal.png");
		Chome_panel.l[2].Location = new Point(1145, 10);
		Chome_panel.l[2].Size = new Size(45, 28);
		Chome_panel.l[2].MouseEnter += this.OnCloseEnter;
		Chome_panel.l[2].MouseLeave += this.OnCloseLeave;
		Chome_panel.l[2].MouseDown += this.OnClosePressed;
		Chome_panel.l[2].MouseUp += this.OnClose;
		Chome_panel.l[3].Location = new Point(30, 194);
		Chome_panel.l[3].Size = new Size(762, 399);
		Chome_panel.l[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "oem_hub.png");
		Chome_panel.l[4].AutoSize = true;
		Chome_panel.l[4].Text = "CAN-Hub";
		Chome_panel.l[4].Font = new Font("Source Han Sans SC Medium", 12f);
		Chome_panel.l[4].Location = new Point(205, 20);
		Chome_panel.l[5].AutoSize = true;
		Chome_panel.l[5].Text = "V1";
		Chome_panel.l[5].Font = new Font("Source Han Sans SC Normal", 12f);
		Chome_panel.l[5].ForeColor = Color.FromArgb(134, 134, 134);
		// The Location below overrides the Top and Left just assigned, placing the version text at
		// (300, 20).
		Chome_panel.l[5].Top = Chome_panel.l[4].Top;
		Chome_panel.l[5].Left = Chome_panel.l[4].Right;
		Chome_panel.l[5].Location = new Point(300, 20);
		Chome_panel.l[5].Size = new Size(50, 25);
		Chome_panel.l[9].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "disconnected.png");
		Chome_panel.l[9].Location = new Point(1, 1);
		// Covers the window from (1, 1); it takes the drag handlers because it hides whatever lies
		// beneath it.
		Chome_panel.l[9].Size = new Size(1210, 700);
		Chome_panel.l[9].Parent = this.parent;
		Chome_panel.l[9].MouseDown += this.OnMouseDown;
		Chome_panel.l[9].MouseMove += this.OnMouseMove;
		Chome_panel.l[9].MouseUp += this.OnMouseUp;
		Chome_panel.l[6].Top = 20;
		// Chains the header rightwards: l[6] starts at 300 + 50 = 350, l[7] at 350 + 32 = 382, and
		// l[8] at l[7]'s AutoSize right edge less 10.
		Chome_panel.l[6].Left = Chome_panel.l[5].Right;
		Chome_panel.l[6].Size = new Size(32, 32);
		Chome_panel.l[6].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "warnning_icon.png");
		Chome_panel.l[7].AutoSize = true;
		Chome_panel.l[7].Top = Chome_panel.l[4].Top + 5;
		Chome_panel.l[7].Left = Chome_panel.l[6].Right;
		Chome_panel.l[7].Font = new Font("Source Han Sans SC Normal", 10.5f);
		Chome_panel.l[7].ForeColor = Color.FromArgb(153, 153, 153);
		Chome_panel.l[7].Text = "如需设置请联系您的ECU电脑技师，由专业人士操作，因非专业操作造成的设备损害概不负责";
		Chome_panel.l[8].AutoSize = true;
		Chome_panel.l[8].Top = Chome_panel.l[4].Top + 5;
		Chome_panel.l[8].Left = Chome_panel.l[7].Right - 10;
		Chome_panel.l[8].Text = "（此设备仅用于赛车）";
		Chome_panel.l[8].Font = new Font("Source Han Sans SC Normal", 10.5f);
		// Lets the header labels l[4] to l[8] drag the window as parent does.
		int num3 = 4;
		do
		{
			Chome_panel.l[num3].MouseDown += this.OnMouseDown;
			Chome_panel.l[num3].MouseMove += this.OnMouseMove;
			Chome_panel.l[num3].MouseUp += this.OnMouseUp;
			num3++;
		}
		while (num3 <= 8);
		// The two overlay captions sit inside l[9], so they show and hide with it.
		int num4 = 10;
		do
		{
			Chome_panel.l[num4].AutoSize = true;
			Chome_panel.l[num4].Left = 905;
			Chome_panel.l[num4].Parent = Chome_panel.l[9];
			num4++;
		}
		while (num4 <= 11);
		Chome_panel.l[10].Top = 565;
		Chome_panel.l[11].Top = 605;
		Chome_panel.l[10].Font = new Font("Source Han Sans SC Medium", 16f);
		Chome_panel.l[11].Font = new Font("Source Han Sans SC Normal", 16f);
		Chome_panel.l[10].Text = "将您的设备成功连接至PC";
		Chome_panel.l[11].Text = "将进入设置";
		// The overlay stays hidden until ShowIntroduction.
		Chome_panel.l[9].Hide();
	}
	public void ShowIntroduction()
	{
		Chome_panel.l[9].Show();
		// Bringing the overlay to the front would cover the title buttons, so they are raised
		// after it to stay clickable.
		Chome_panel.l[9].BringToFront();
		Chome_panel.l[1].BringToFront();
		Chome_panel.l[2].BringToFront();
	}
	public void HideIntroduction()
	{
		Chome_panel.l[9].Hide();
		Chome_panel.l[9].SendToBack();
	}
	public void OnMinEnter(object sender, EventArgs e)
	{
		Chome_panel.l[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "min_enter.png");
	}
	public void OnMinLeave(object sender, EventArgs e)
	{
		Chome_panel.l[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "min_normal.png");
	}
	public void OnCloseEnter(object sender, EventArgs e)
	{
		Chome_panel.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "close_enter.png");
	}
	public void OnCloseLeave(object sender, EventArgs e)
	{
		Chome_panel.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "close_normal.png");
	}
	public void OnClose(object sender, MouseEventArgs e)
	{
		// Ends every running process with the given name before closing; if none is found the loop
		// body is skipped.
		Process[] processesByName = Process.GetProcessesByName("torsarix telemetry");
		int num = 0;
		if (num < processesByName.Length)
		{
			do
			{
				processesByName[num].Kill();
				num++;
			}
			while (num < processesByName.Length);
		}
		// The form containing parent is closed next; parent's own parent must be a Form for the
		// cast to succeed.
		Chome_panel.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "close_normal.png");
		((Form)this.parent.Parent).Close();
	}
	public void OnClosePressed(object sender, MouseEventArgs e)
	{
		Chome_panel.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "close_pressed.png");
	}
	public void OnMin(object sender, MouseEventArgs e)
	{
		Chome_panel.l[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "min_normal.png");
		((Form)this.parent.Parent).WindowState = FormWindowState.Minimized;
	}
	public void OnMinPressed(object sender, MouseEventArgs e)
	{
		Chome_panel.l[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "min_pressed.png");
	}
	public void OnMouseDown(object sender, MouseEventArgs e)
	{
		this.mouse_down = true;
		this.mouse_location_to_controller = e.Location;
	}
	public void OnMouseMove(object sender, MouseEventArgs e)
	{
		MyLabel myLabel = (MyLabel)sender;
		if (this.mouse_down)
		{
			// The sender's Left and Top are added to the grab offset to get the offset inside
			// parent: a grab at (10, 5) on l[4] at (205, 20), with the cursor at (600, 400) on
			// screen, moves the window to (385, 375).
			this.parent.Parent.Location = new Point(Control.MousePosition.X - this.mouse_location_to_controller.X - myLabel.Left, Control.MousePosition.Y - this.mouse_location_to_controller.Y - myLabel.Top);
		}
	}
	public void OnMouseUp(object sender, MouseEventArgs e)
	{
		this.mouse_down = false;
	}
	public Chome_panel()
	{
		this.mouse_down = false;
	}
	/// <summary>
	/// The control the labels attach to; its own parent is the window that is moved, minimised and
	/// closed.
	/// </summary>
	public Control parent;
}
