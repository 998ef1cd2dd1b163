/*
 * Shows a borderless firmware-update dialog built from MyLabel controls in the static array l,
 * with the image-backed label l[0] covering the window and carrying the drag handlers. The first
 * click on the button (l[5] or its caption l[6]) switches to a progress view, greys the button,
 * and starts a high-priority thread running FirmwareUpdate plus a BackgroundWorker running
 * FirmwareDoWork. The two share only the running flag: the thread clears it, the worker loop stops
 * on it, and the progress handler turns the button yellow. A later click closes the dialog only
 * when the button is yellow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
namespace Nfirmware_form
{
	internal partial class Cfirmware_form : System.Windows.Forms.Form
	{
		/// <summary>
		/// Construction order matters: l[0] needs its size before the centring sums read its Width,
		/// and each AutoSize caption needs its text before its own Width is used.
		/// </summary>
		public Cfirmware_form()
		{
			this.running = true;
			this.mouse_down = false;
			this.firmware_worker = new System.ComponentModel.BackgroundWorker();
			this.packetnum = 1024;
			// Tracks whether the try block finished; if any step throws, such as loading an image
			// file that cannot be read, the finally block disposes the partly built form and the
			// exception still propagates.
			bool constructed = false;
			try
			{
				this.InitializeComponent();
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				Module1.Transparent(this);
				// l is static, so a second dialog replaces the labels of the first.
				Cfirmware_form.l = new MyLabel[9];
				Cfirmware_form.l[0] = new MyLabel();
				int num = 1;
				// Creates l[1] to l[8] as children of l[0], so they paint over its background
				// image; l[6] and l[8] are moved under l[5] and l[7] further down.
				do
				{
					Cfirmware_form.l[num] = new MyLabel();
					Cfirmware_form.l[num].Parent = Cfirmware_form.l[0];
					num++;
				}
				while (num <= 8);
				Cfirmware_form.l[0].Parent = this;
				// base.Size already reflects the 330 by 210 client size and borderless style set
				// in InitializeComponent, so the surface covers the whole window.
				Cfirmware_form.l[0].Size = base.Size;
				Cfirmware_form.l[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "message_box.png");
				// The drag handlers go on l[0] rather than the form, because l[0] covers the form
				// and receives the mouse events.
				Cfirmware_form.l[0].MouseDown += this.OnMouseDown;
				Cfirmware_form.l[0].MouseMove += this.OnMouseMove;
				Cfirmware_form.l[0].MouseUp += this.OnMouseUp;
				Cfirmware_form.l[1].AutoSize = true;
				Cfirmware_form.l[1].Font = new Font("Source Han Sans SC Normal", 9f);
				Cfirmware_form.l[1].Text = "方向盘固件更新";
				Cfirmware_form.l[1].Location = new Point(15, 10);
				Cfirmware_form.l[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "alert.png");
				Cfirmware_form.l[3].Size = new Size(98, 85);
				Cfirmware_form.l[3].Top = 25;
				// Centres the icon: for a 330-pixel-wide surface, 330 / 2 - 98 / 2 = 165 - 49 =
				// 116.
				Cfirmware_form.l[3].Left = Cfirmware_form.l[0].Width / 2 - Cfirmware_form.l[3].Width / 2;
				Cfirmware_form.l[4].AutoSize = true;
				Cfirmware_form.l[4].Font = new Font("Source Han Sans SC Medium", 9f);
				Cfirmware_form.l[4].Text = "需要更新方向盘固件";
				Cfirmware_form.l[4].Left = Cfirmware_form.l[0].Width / 2 - Cfirmware_form.l[4].Width / 2;
				Cfirmware_form.l[4].Top = 125;
				// l[5] is the button; its yellow back colour is also the state OnUpdate tests to
				// decide whether a click closes the dialog.
				Cfirmware_form.l[5].Size = new Size(300, 32);
				Cfirmware_form.l[5].Location = new Point(15, 165);
				Cfirmware_form.l[5].BackColor = Color.FromArgb(255, 184, 0);
				Cfirmware_form.l[5].MouseDown += this.OnUpdate;
				Cfirmware_form.l[6].AutoSize = true;
				Cfirmware_form.l[6].Font = new Font("Source Han Sans SC Medium", 9f);
				Cfirmware_form.l[6].Text = "更新";
				Cfirmware_form.l[6].ForeColor = Color.Black;
				Cfirmware_form.l[6].Parent = Cfirmware_form.l[5];
				Cfirmware_form.l[6].Top = Cfirmware_form.l[5].Height / 2 - Cfirmware_form.l[6].Height / 2;
				Cfirmware_form.l[6].Left = Cfirmware_form.l[5].Width / 2 - Cfirmware_form.l[6].Width / 2;
				// The caption covers part of the button, so it needs the same handler or clicks on
				// the text would do nothing.
				Cfirmware_form.l[6].MouseDown += this.OnUpdate;
				// The progress track starts hidden at the height of the alert text, which OnUpdate
				// moves up to 100 when it shows the track.
				Cfirmware_form.l[7].Size = new Size(305, 10);
				Cfirmware_form.l[7].Location = new Point(15, 125);
				Cfirmware_form.l[7].BackColor = Color.FromArgb(53, 53, 53);
				Cfirmware_form.l[7].Hide();
				Cfirmware_form.l[8].Parent = Cfirmware_form.l[7];
				// The bar inside the track starts 1 pixel wide; FirmwareProgressChanged widens it.
				Cfirmware_form.l[8].Size = new Size(1, 10);
				Cfirmware_form.l[8].BackColor = Color.FromArgb(255, 184, 0);
				Cfirmware_form.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "close_normal.png");
				Cfirmware_form.l[2].Location = new Point(275, 10);
				Cfirmware_form.l[2].Size = new Size(45, 28);
				Cfirmware_form.l[2].MouseEnter += this.OnCloseEnter;
				Cfirmware_form.l[2].MouseLeave += this.OnCloseLeave;
				Cfirmware_form.l[2].MouseDown += this.OnClosePressed;
				Cfirmware_form.l[2].MouseUp += this.OnClose;
				Cfirmware_form.l[1].Text = "方向盘固件更新";
				// Each Chinese caption is overwritten at once by its English text, so the English
				// text is what shows.
				Cfirmware_form.l[1].Text = "Firmware Update";
				Cfirmware_form.l[4].Text = "需要更新方向盘固件";
				Cfirmware_form.l[4].Text = "New Firmware is required";
				// The caption is AutoSize, so the new text changes its width and it must be
				// centred again.
				Cfirmware_form.l[4].Left = Cfirmware_form.l[0].Width / 2 - Cfirmware_form.l[4].Width / 2;
				Cfirmware_form.l[6].Text = "更新";
				Cfirmware_form.l[6].Text = "Update";
				Cfirmware_form.l[6].Left = Cfirmware_form.l[5].Width / 2 - Cfirmware_form.l[6].Width / 2;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}
		/// <summary>
		/// With disposing false, only base disposal runs; the component container is released only on an
		/// explicit Dispose.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (this.components != null)
					{
						this.components.Dispose();
					}
				}
			}
			finally
			{
				// Runs in finally so the base form is disposed even if disposing the container
				// throws.
				base.Dispose(disposing);
			}
		}
		/// <summary>
		/// Sets a 330 by 210 client area with no border, which the constructor relies on when it
		/// sizes l[0] from base.Size.
		/// </summary>
		public void InitializeComponent()
		{
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			base.ClientSize = new System.Drawing.Size(330, 210);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "方向盘固件更新";
			this.Name = "Firmware Update";
			base.PerformLayout();
		}
		/// <summary>
		/// Stores the grab point relative to l[0]; since l[0] is at the form's origin, this is also
		/// the offset inside the window.
		/// </summary>
		public void OnMouseDown(object sender, MouseEventArgs e)
		{
			this.mouse_down = true;
			this.mouse_location_to_controller = e.Location;
		}
		public void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (this.mouse_down)
			{
				// Keeps the grab point under the cursor: with a grab at (40, 20) and the cursor at
				// (500, 300) on screen, the form moves to (459, 279).
				base.Location = new Point(Control.MousePosition.X - 1 - this.mouse_location_to_controller.X, Control.MousePosition.Y - 1 - this.mouse_location_to_controller.Y);
			}
		}
		public void OnMouseUp(object sender, MouseEventArgs e)
		{
			this.mouse_down = false;
		}
		public void OnCloseEnter(object sender, EventArgs e)
		{
			// Each hover or press state disposes the current bitmap before assigning the next one.
			Cfirmware_form.l[2].BackgroundImage.Dispose();
			Cfirmware_form.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "close_enter.png");
		}
		public void OnCloseLeave(object sender, EventArgs e)
		{
			Cfirmware_form.l[2].BackgroundImage.Dispose();
			Cfirmware_form.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "close_normal.png");
		}
		public void OnClose(object sender, MouseEventArgs e)
		{
			Cfirmware_form.l[2].BackgroundImage.Dispose();
			Cfirmware_form.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "close_normal.png");
			base.Close();
		}
		public void OnClosePressed(object sender, MouseEventArgs e)
		{
			Cfirmware_form.l[2].BackgroundImage.Dispose();
			Cfirmware_form.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + "close_pressed.png");
		}
		/// <summary>
		/// Shared by the button and its caption.
		/// </summary>
		public void OnUpdate(object sender, MouseEventArgs e)
		{
			// The alert icon is visible only before the first click, so this branch runs once per
			// dialog: it swaps to the progress view and starts the update.
			if (Cfirmware_form.l[3].Visible)
			{
				Cfirmware_form.l[3].Hide();
				Cfirmware_form.l[7].Show();
				Cfirmware_form.l[4].Top = 100;
				Cfirmware_form.l[4].Text = "正在更新";
				Cfirmware_form.l[4].Left = Cfirmware_form.l[0].Width / 2 - Cfirmware_form.l[4].Width / 2;
				Cfirmware_form.l[6].Text = "完成";
				Cfirmware_form.l[4].Text = "正在更新";
				Cfirmware_form.l[4].Text = "Updating";
				Cfirmware_form.l[4].Left = Cfirmware_form.l[0].Width / 2 - Cfirmware_form.l[4].Width / 2;
				Cfirmware_form.l[6].Text = "完成";
				Cfirmware_form.l[6].Text = "Finished";
				Cfirmware_form.l[6].ForeColor = Color.White;
				// Greying the button makes the check below fail on this same click, so the first
				// click never closes; the progress handler later restores yellow.
				Cfirmware_form.l[5].BackColor = Color.FromArgb(82, 82, 82);
				// FirmwareUpdate clears running on its own thread; whatever the timing, the
				// worker's do-while body runs at least once.
				Thread thread = new Thread(new ThreadStart(this.FirmwareUpdate));
				thread.Priority = ThreadPriority.Highest;
				thread.Start();
				this.firmware_worker.WorkerReportsProgress = true;
				// Handlers are attached here rather than in the constructor; this branch runs only
				// once, so they are never attached twice.
				this.firmware_worker.DoWork += this.FirmwareDoWork;
				this.firmware_worker.ProgressChanged += this.FirmwareProgressChanged;
				this.firmware_worker.RunWorkerAsync();
			}
			// On later clicks this closes only when the update has finished and the button is
			// yellow; while it is still grey the click does nothing.
			if (Cfirmware_form.l[5].BackColor == Color.FromArgb(255, 184, 0))
			{
				base.Close();
			}
		}
		public void FirmwareDoWork(object sender, DoWorkEventArgs e)
		{
			// Raises the system timer resolution to 1 ms so Sleep(10) lasts close to 10 ms, until
			// the loop ends.
			Module1.timeBeginPeriod(1u);
			// i counts ticks of about 10 ms and travels as the user-state string, which
			// FirmwareProgressChanged converts back to a pixel width; the percentage argument is
			// always 0.
			int i = 0;
			do
			{
				this.firmware_worker.ReportProgress(0, i.ToString());
				i++;
				Module1.Sleep(10u);
			}
			while (this.running);
			Module1.timeEndPeriod(1u);
			// This last report comes after running is false, so the handler turns the button
			// yellow even if no earlier report did.
			this.firmware_worker.ReportProgress(0, i.ToString());
		}
		/// <summary>
		/// The update thread. This version holds no firmware image and no transfer command, so there
		/// is nothing to send: it ends running, and the worker's last report completes the dialog.
		/// </summary>
		public void FirmwareUpdate()
		{
			this.running = false;
		}
		/// <summary>
		/// Widens the progress bar l[8] to the count the worker reports, up to the track l[7], and
		/// turns the button l[5] yellow again once the update is done, so the next click closes.
		/// </summary>
		public void FirmwareProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Convert.ToInt32 parses the string from FirmwareDoWork; a count of 400 would be
			// capped at the 305-pixel track width.
			Cfirmware_form.l[8].Width = Math.Min(Convert.ToInt32(e.UserState), Cfirmware_form.l[7].Width);
			if (!this.running)
			{
				Cfirmware_form.l[5].BackColor = Color.FromArgb(255, 184, 0);
			}
		}
		/// <summary>
		/// Written by the update thread and read by the worker loop and the progress handler; true
		/// until FirmwareUpdate runs.
		/// </summary>
		public bool running;
		public System.ComponentModel.Container components;
		public bool mouse_down;
		/// <summary>
		/// Cursor offset inside l[0], captured on mouse down and subtracted while dragging.
		/// </summary>
		public Point mouse_location_to_controller;
		public BackgroundWorker firmware_worker;
		public int packetnum;
		public static MyLabel[] l;
	}
}
