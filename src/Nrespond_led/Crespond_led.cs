/*
 * Builds a feedback-light settings side panel: a 360×615 frame at (825, 70) with a back icon, a
 * title, a save button and an embedded Cled_panel. The panel's drop-down is filled with
 * input-channel names through the static Update.
 */
using Nled_panel;
using Nrespond_led;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nrespond_led
{
	public class Crespond_led
	{
		public Control parent;

		public static MyLabel[] l;

		public static bool ready = false;

		public static Cled_panel led_panel = new Cled_panel();

		public void Set()
		{
			// l[0] is the frame and parent of l[1]–l[5]; l[5] is centered from l[2]'s size and
			// then moved into that button bar.
			l = new MyLabel[6];
			l[0] = new MyLabel();
			int num = 1;
			do
			{
				l[num] = new MyLabel();
				l[num].Parent = l[0];
				num++;
			}
			while (num < 6);
			l[0].Location = new Point(825, 70);
			l[0].Size = new Size(360, 615);
			l[0].Parent = parent;
			l[0].BackgroundImage = Module1.PaintLabelA(1, 1, 360, 615, Color.FromArgb(30, 255, 255, 255), Color.FromArgb(28, 28, 28), Color.FromArgb(28, 28, 28));
			l[1].Location = new Point(320, 10);
			l[1].Size = new Size(30, 30);
			l[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/back_2.png");
			l[2].Location = new Point(15, 565);
			l[2].Size = new Size(330, 32);
			l[2].BackgroundImage = Module1.PaintLabelA(4, 1, 330, 32, Color.FromArgb(46, 255, 255, 255), Color.FromArgb(38, 38, 38), Color.FromArgb(38, 38, 38));
			int num2 = 3;
			do
			{
				l[num2].AutoSize = true;
				num2++;
			}
			while (num2 <= 5);
			l[3].Text = "功能反馈灯设置";
			l[3].Location = new Point(15, 10);
			l[3].Font = new Font("Source Han Sans SC Normal", 10.5f);
			l[3].ForeColor = Color.FromArgb(79, 255, 255, 255);
			l[5].Text = "保存";
			l[5].Font = new Font("Source Han Sans SC Medium", 10.5f);
			l[5].Left = l[2].Width / 2 - l[5].Width / 2;
			l[5].Top = l[2].Height / 2 - l[5].Height / 2;
			l[5].Parent = l[2];
			led_panel.combobox.id = 0;
			led_panel.parent = l[0];
			led_panel.location = new Point(5, 50);
			led_panel.Set();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Stores the names as the drop-down's items; the first call builds the drop-down with Set
		/// and later calls refresh it, so ready turns true only after that first Set.
		/// </summary>
		public static void Update(string[] str1)
		{
			led_panel.combobox.str = str1;
			if (!ready)
			{
				ready = true;
				led_panel.combobox.Set();
			}
			else
			{
				led_panel.combobox.Update();
			}
		}
	}
}
