/*
 * Shows a borderless 330x210 dialog that asks for a name for a new custom preset. The constructor
 * builds a background label covering the form, a title, a close button, a confirm button with its
 * caption, and a text box; dragging the background moves the form. Enter in the text box or a
 * click on confirm checks the name, and an accepted name sets the static savef and closes the
 * form. The labels and the text box are static, so each new dialog rebuilds the labels and
 * reparents the same text box. Dispose removes this dialog's KeyPress handler from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nsave_as_form
{
	internal class Csave_as_form : Form
	{
		public Csave_as_form()
		{
			this.mouse_down = false;
			// If any step below throws, constructed stays false and the finally block disposes the
			// half-built form before the exception leaves.
			bool constructed = false;
			try
			{
				this.InitializeComponent();
				this.StartPosition = FormStartPosition.CenterScreen;
				Module1.Transparent(this);
				Csave_as_form.l = new MyLabel[5];
				Csave_as_form.l[0] = new MyLabel();
				int num = 1;
				do
				{
					Csave_as_form.l[num] = new MyLabel();
					Csave_as_form.l[num].Parent = Csave_as_form.l[0];
					num++;
				}
				while (num < 5);
				Csave_as_form.l[0].Parent = this;
				// Set after InitializeComponent so the background covers the full 330x210
				// borderless form.
				Csave_as_form.l[0].Size = base.Size;
				Csave_as_form.l[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/message_box.png");
				Csave_as_form.l[0].MouseDown += new MouseEventHandler(this.OnMouseDown);
				Csave_as_form.l[0].MouseMove += new MouseEventHandler(this.OnMouseMove);
				Csave_as_form.l[0].MouseUp += new MouseEventHandler(this.OnMouseUp);
				Csave_as_form.l[1].AutoSize = true;
				Csave_as_form.l[1].Font = new Font("Source Han Sans SC Normal", 9f);
				Csave_as_form.l[1].Text = "新建自定义预设";
				Csave_as_form.l[1].Location = new Point(15, 10);
				Csave_as_form.l[3].Size = new Size(300, 32);
				Csave_as_form.l[3].Location = new Point(15, 165);
				Csave_as_form.l[3].BackColor = Color.FromArgb(255, 184, 0);
				Csave_as_form.l[3].MouseDown += new MouseEventHandler(this.OnConfirmDown);
				Csave_as_form.l[3].MouseUp += new MouseEventHandler(this.OnConfirm);
				Csave_as_form.l[4].AutoSize = true;
				Csave_as_form.l[4].Font = new Font("Source Han Sans SC Normal", 9f);
				Csave_as_form.l[4].Text = "确定";
				Csave_as_form.l[4].ForeColor = Color.Black;
				Csave_as_form.l[4].Parent = Csave_as_form.l[3];
				// Centring uses the caption's size after AutoSize has applied its text.
				Csave_as_form.l[4].Left = Csave_as_form.l[3].Width / 2 - Csave_as_form.l[4].Width / 2;
				Csave_as_form.l[4].Top = Csave_as_form.l[3].Height / 2 - Csave_as_form.l[4].Height / 2;
				Csave_as_form.l[4].MouseDown += new MouseEventHandler(this.OnConfirmDown);
				Csave_as_form.l[4].MouseUp += new MouseEventHandler(this.OnConfirm);
				Csave_as_form.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_normal.png");
				Csave_as_form.l[2].Location = new Point(275, 10);
				Csave_as_form.l[2].Size = new Size(45, 28);
				Csave_as_form.l[2].MouseEnter += new EventHandler(this.OnCloseEnter);
				Csave_as_form.l[2].MouseLeave += new EventHandler(this.OnCloseLeave);
				Csave_as_form.l[2].MouseDown += new MouseEventHandler(this.OnClosePressed);
				Csave_as_form.l[2].MouseUp += new MouseEventHandler(this.OnClose);
				Csave_as_form.textbox.Parent = Csave_as_form.l[0];
				Csave_as_form.textbox.Size = new Size(300, 32);
				Csave_as_form.textbox.Location = new Point(15, 85);
				Csave_as_form.textbox.ForeColor = Color.FromArgb(96, 96, 96);
				// The grey prompt acts as a placeholder; both handlers treat this exact text as no
				// name.
				Csave_as_form.textbox.Text = "请输入自定义名称";
				Csave_as_form.textbox.KeyPress += new KeyPressEventHandler(this.OnKeyPress);
				GC.KeepAlive(this);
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

		private void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
			// The text box is static, so this dialog's handler leaves it with the dialog.
			Csave_as_form.textbox.KeyPress -= new KeyPressEventHandler(this.OnKeyPress);
			GC.KeepAlive(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The base class is disposed in finally, so it runs even if releasing components
				// or removing the handler throws.
				try
				{
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		public void InitializeComponent()
		{
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			base.ClientSize = new Size(330, 210);
			base.FormBorderStyle = FormBorderStyle.None;
			this.Name = "新建自定义预设";
			base.PerformLayout();
		}

		public void OnMouseDown(object sender, MouseEventArgs e)
		{
			this.mouse_down = true;
			// The grab point is taken inside the background label, which starts at the form's
			// corner, so it equals the offset inside the form.
			this.mouse_location_to_controller = e.Location;
			GC.KeepAlive(this);
		}

		public void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (this.mouse_down)
			{
				// Keeps that grab point under the pointer, less one pixel. Example: grabbed at
				// (40,12) with the pointer at screen (500,300) puts the form at (459,287).
				this.Location = new Point(Control.MousePosition.X - 1 - this.mouse_location_to_controller.X, Control.MousePosition.Y - 1 - this.mouse_location_to_controller.Y);
				GC.KeepAlive(this);
			}
		}

		public void OnMouseUp(object sender, MouseEventArgs e)
		{
			this.mouse_down = false;
		}

		public void OnCloseEnter(object sender, EventArgs e)
		{
			// The previous bitmap is disposed before the next is loaded, so repeated hovering does
			// not pile up image handles.
			Csave_as_form.l[2].BackgroundImage.Dispose();
			Csave_as_form.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_enter.png");
			GC.KeepAlive(this);
		}

		public void OnCloseLeave(object sender, EventArgs e)
		{
			Csave_as_form.l[2].BackgroundImage.Dispose();
			Csave_as_form.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_normal.png");
			GC.KeepAlive(this);
		}

		public void OnClose(object sender, MouseEventArgs e)
		{
			// Restores the normal image before closing.
			Csave_as_form.l[2].BackgroundImage.Dispose();
			Csave_as_form.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_normal.png");
			base.Close();
		}

		public void OnClosePressed(object sender, MouseEventArgs e)
		{
			Csave_as_form.l[2].BackgroundImage.Dispose();
			Csave_as_form.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_pressed.png");
			GC.KeepAlive(this);
		}

		public void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				// Enter types nothing into the box, so the error text stays as it is shown.
				e.Handled = true;
				// On Enter, "默认设置", empty text, the grey prompt and the error message are
				// rejected and replaced with a red error message. Anything else is accepted.
				if (Csave_as_form.textbox.Text == "默认设置" || Csave_as_form.textbox.Text == "" || Csave_as_form.textbox.Text == "请输入自定义名称" || Csave_as_form.textbox.Text == "非法输入")
				{
					Csave_as_form.textbox.Text = "";
					Csave_as_form.textbox.ForeColor = Color.Red;
					Csave_as_form.textbox.Text = "非法输入";
					GC.KeepAlive(this);
				}
				else
				{
					Csave_as_form.savef = true;
					base.Close();
				}
			}
			else
			{
				// Any other key turns the text white, dropping the grey prompt or red error look.
				Csave_as_form.textbox.ForeColor = Color.White;
				GC.KeepAlive(this);
			}
		}

		public void OnConfirmDown(object sender, MouseEventArgs e)
		{
			// Pressing darkens the button and its caption; acceptance in OnConfirm restores the
			// colour.
			Csave_as_form.l[3].BackColor = Color.FromArgb(249, 164, 0);
			Csave_as_form.l[4].BackColor = Color.FromArgb(249, 164, 0);
			GC.KeepAlive(this);
		}

		public void OnConfirm(object sender, MouseEventArgs e)
		{
			// Unlike the Enter check, this one leaves the prompt text to the separate test below.
			if (Csave_as_form.textbox.Text == "默认设置" || Csave_as_form.textbox.Text == "" || Csave_as_form.textbox.Text == "非法输入")
			{
				Csave_as_form.textbox.Text = "";
				Csave_as_form.textbox.ForeColor = Color.Red;
				Csave_as_form.textbox.Text = "非法输入";
				// Focus moves to the form itself, away from the text box.
				this.Focus();
			}
			else
			{
				// The untouched prompt text is refused on click without an error message.
				if (Csave_as_form.textbox.Text == "请输入自定义名称")
				{
					Csave_as_form.textbox.ForeColor = Color.FromArgb(96, 96, 96);
					GC.KeepAlive(this);
				}
				else
				{
					Csave_as_form.l[3].BackColor = Color.FromArgb(255, 184, 0);
					Csave_as_form.l[4].BackColor = Color.FromArgb(255, 184, 0);
					// savef is set before Close, so it is already true by the time the form
					// closes.
					Csave_as_form.savef = true;
					base.Close();
				}
			}
		}

		/// <summary>
		/// True from a press to a release on the background; only then do moves drag the form.
		/// </summary>
		public bool mouse_down;

		public Point mouse_location_to_controller;

		public Container components;

		public static MyLabel[] l;

		public static MyTextBox textbox = new MyTextBox();

		public static bool savef = false;
	}
}
