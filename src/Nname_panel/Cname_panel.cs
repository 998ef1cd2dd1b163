/*
 * Builds an editor where each of 28 channels (12 outputs, 12 inputs, 2 analog and 2 gear-switch
 * channels) gets a custom name, typed into a box that sits under a grey placeholder label. Index
 * 0–27 is the channel number in every array, and each control's Name holds that index so the
 * handlers can find its partner controls. Set must run after parent is assigned and before any
 * handler fires, because it creates the shared arrays. Done writes the names into the settings
 * panel's four lists and pushes them to other panels, Reset reads those lists back, and Clear only
 * empties the boxes.
 */
using Nname_panel;
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Nname_panel
{
	public partial class Cname_panel
	{
		public static MyLabel @base = new MyLabel();

		public int row;

		public int column;

		public int max;

		public bool begin;

		public Control parent;

		/// <summary>
		/// Channel tags 0–27 plus section headings 28–32; a blank box falls back to its channel's
		/// tag text.
		/// </summary>
		public static MyLabel[] textl;

		public static MyLabel[] buttonl;

		public MyLabel[] basel;

		/// <summary>
		/// Placeholder for each channel, stacked in the same spot of basel as its box; whichever of
		/// the two is in front decides whether the hint or the box shows.
		/// </summary>
		public MyLabel[] noticel;

		public static MyTextBox[] textbox;

		public Cname_panel()
		{
			begin = false;
		}

		public void Set()
		{
			@base.Parent = parent;
			@base.Location = new Point(0, 50);
			@base.Size = new Size(1200, 640);
			textl = new MyLabel[33];
			basel = new MyLabel[28];
			noticel = new MyLabel[28];
			textbox = new MyTextBox[28];
			// One bitmap is shared as the background of all 28 boxes.
			Bitmap bitmap = Module1.PaintLabelA(2, 1, 140, 30, Color.FromArgb(45, 45, 45), Color.FromArgb(3, 3, 3), Color.FromArgb(3, 3, 3));
			for (int i = 0; i < 28; i++)
			{
				textl[i] = new MyLabel();
				textl[i].Size = new Size(45, 20);
				textl[i].Parent = @base;
				textl[i].Font = new Font("Source Han Sans SC Medium", 10.5f);
				basel[i] = new MyLabel();
				basel[i].Size = new Size(140, 30);
				basel[i].BackgroundImage = bitmap;
				basel[i].Parent = @base;
				noticel[i] = new MyLabel();
				noticel[i].Size = new Size(130, 24);
				noticel[i].Top = 4;
				noticel[i].Left = 6;
				noticel[i].Parent = basel[i];
				noticel[i].ForeColor = Color.FromArgb(96, 96, 96);
				noticel[i].BackColor = Color.FromArgb(3, 3, 3);
				noticel[i].Font = new Font("Source Han Sans SC Normal", 10.5f);
				// Handlers parse this index back out of Name.
				noticel[i].Name = i.ToString();
				noticel[i].Text = "请输入自定义名称";
				noticel[i].MouseDown += ShowTextbox;
				textbox[i] = new MyTextBox();
				textbox[i].Size = new Size(130, 24);
				textbox[i].Top = 4;
				textbox[i].Left = 6;
				textbox[i].Parent = basel[i];
				textbox[i].Name = i.ToString();
				textbox[i].BackColor = Color.FromArgb(3, 3, 3);
				textbox[i].TextAlign = HorizontalAlignment.Left;
				textbox[i].Font = new Font("Source Han Sans SC Normal", 10.5f);
				textbox[i].KeyPress += OnKeyPress;
				textbox[i].LostFocus += OnLostFocus;
				textbox[i].GotFocus += OnGotFocus;
				textbox[i].ImeMode = ImeMode.HangulFull;
			}
			// Left steps through 63, 260, 457, 654, 851 and 1048 (six columns) and top through 60
			// and 112 (two rows); index starts at the column and adds 6 per row, so row one holds
			// OUT1–OUT6 (indices 0–5) and row two OUT7–OUT12 (6–11).
			int columnIndex = 0;
			for (int left = 63; left < 1245; left += 197)
			{
				int index = columnIndex;
				for (int top = 60; top < 164; top += 52)
				{
					textl[index].Top = top + 5;
					textl[index].Left = left - 48;
					textl[index].Text = "OUT" + Convert.ToString(index + 1);
					basel[index].Top = top;
					basel[index].Left = left;
					index += 6;
				}
				columnIndex++;
			}
			// Same grid 261 px lower for indices 12–23; subtracting 11 makes their tags IN1–IN12.
			columnIndex = 0;
			for (int left = 63; left < 1245; left += 197)
			{
				int index = columnIndex + 12;
				for (int top = 321; top < 425; top += 52)
				{
					textl[index].Top = top + 5;
					textl[index].Left = left - 46;
					textl[index].Text = "IN" + Convert.ToString(index - 11);
					basel[index].Top = top;
					basel[index].Left = left;
					index += 6;
				}
				columnIndex++;
			}
			// Indices 24 and 25 go to lefts 143 and 340 with tags AN1 and AN2.
			int analogLeft = 143;
			for (int i = 24; i < 26; i++)
			{
				textl[i].Top = 217;
				textl[i].Left = analogLeft - 47;
				textl[i].Text = "AN" + Convert.ToString(i - 23);
				basel[i].Top = 212;
				basel[i].Left = analogLeft;
				analogLeft += 197;
			}
			// Indices 26 and 27 go to lefts 805 and 1048, with the tag widened to 83 px for the
			// range tags set below.
			int gearLeft = 805;
			for (int i = 26; i < 28; i++)
			{
				textl[i].Top = 217;
				textl[i].Left = gearLeft - 83;
				textl[i].Size = new Size(83, 20);
				basel[i].Top = 212;
				basel[i].Left = gearLeft;
				gearLeft += 243;
			}
			textl[26].Text = "OUT13-20";
			textl[27].Text = "OUT21-28";
			for (int i = 28; i < 33; i++)
			{
				textl[i] = new MyLabel();
				textl[i].AutoSize = true;
				textl[i].Parent = @base;
			}
			for (int i = 28; i < 31; i++)
			{
				textl[i].Left = 16;
				textl[i].Font = new Font("Source Han Sans SC Medium", 12f);
			}
			textl[28].Top = 19;
			textl[29].Top = 169;
			textl[30].Top = 273;
			textl[28].Text = "按钮发送通道";
			textl[29].Text = "旋钮发送通道";
			textl[30].Text = "接收通道";
			for (int i = 31; i < 33; i++)
			{
				textl[i].Top = 217;
				textl[i].ForeColor = Color.FromArgb(113, 113, 113);
				textl[i].Font = new Font("Source Han Sans SC Medium", 10.5f);
			}
			textl[31].Left = 16;
			textl[32].Left = 604;
			textl[31].Text = "AN输出";
			textl[32].Text = "8档位开关输出";
			// Entries 0–2 are button backgrounds; entries 3–5 are captions, each placed inside the
			// background three below it.
			buttonl = new MyLabel[6];
			for (int i = 0; i < 6; i++)
			{
				buttonl[i] = new MyLabel();
			}
			for (int i = 0; i < 3; i++)
			{
				buttonl[i].Parent = @base;
				buttonl[i].Top = 571;
				buttonl[i].Height = 32;
			}
			buttonl[0].Left = 16;
			buttonl[0].Width = 107;
			buttonl[0].BackColor = Color.FromArgb(38, 38, 38);
			buttonl[1].Left = 133;
			buttonl[1].Width = 138;
			buttonl[1].BackColor = Color.FromArgb(38, 38, 38);
			buttonl[2].Left = 1015;
			buttonl[2].Width = 166;
			buttonl[2].BackColor = Color.FromArgb(255, 187, 0);
			for (int i = 3; i < 6; i++)
			{
				buttonl[i].Font = new Font("Source Han Sans SC Medium", 10.5f);
				buttonl[i].AutoSize = true;
				buttonl[i].Parent = buttonl[i - 3];
			}
			buttonl[3].Text = "清空配置";
			buttonl[4].Text = "恢复到修改前";
			buttonl[5].ForeColor = Color.Black;
			buttonl[5].Text = "完成编辑";
			for (int i = 3; i < 6; i++)
			{
				// Centers each caption in its background using its AutoSize size, e.g. a 60-px
				// caption in the 107-px background gets Left 23.
				buttonl[i].Left = buttonl[i].Parent.Width / 2 - buttonl[i].Width / 2;
				buttonl[i].Top = buttonl[i].Parent.Height / 2 - buttonl[i].Height / 2;
			}
			// Background and caption share a handler, so a click lands whichever one is hit.
			buttonl[0].MouseUp += OnClear;
			buttonl[3].MouseUp += OnClear;
			buttonl[1].MouseUp += OnReset;
			buttonl[4].MouseUp += OnReset;
			buttonl[2].MouseUp += OnDone;
			buttonl[5].MouseUp += OnDone;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Empties every box and puts it behind its placeholder so the hint shows; the settings
		/// lists stay as they are until Done.
		/// </summary>
		public void OnClear(object sender, MouseEventArgs e)
		{
			int num = 0;
			do
			{
				textbox[num].Text = "";
				textbox[num].SendToBack();
				num++;
			}
			while (num < 28);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Reloads the last kept names, dropping unsaved edits.
		/// </summary>
		public void OnReset(object sender, MouseEventArgs e)
		{
			Update();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Done: keeps the typed names in the settings panel's lists, a blank box keeping the
		/// channel's own name, hands the lists to the control panels' drop-downs and hides the panel.
		/// </summary>
		public void OnDone(object sender, MouseEventArgs e)
		{
			setting_panel.Csetting_panel setting = (setting_panel.Csetting_panel)CCommon.PanelPtrs[1];
			setting.output_str = Names(0, 12);
			setting.input_str = Names(12, 12);
			setting.en_an_str = Names(24, 2);
			setting.en_di_str = Names(26, 2);
			clutch_panel.Cclutch_panel.Update(setting.output_str);
			Nkeil_panel.Ckeil_panel.Update(setting.output_str, setting.input_str);
			Nt80a_panel.Ct80a_panel.Update(setting.output_str, setting.input_str);
			Nencoder_panel.Cencoder_panel.Update(setting.en_an_str, setting.en_di_str);
			Nrespond_led.Crespond_led.Update(setting.input_str);
			@base.Hide();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Reads count boxes from index first; an empty box yields its channel tag, e.g. Names(24,
		/// 2) with box 24 empty and box 25 holding "Wiper" gives {"AN1", "Wiper"}.
		/// </summary>
		string[] Names(int first, int count)
		{
			string[] names = new string[count];
			for (int i = 0; i < count; i++)
			{
				names[i] = textbox[first + i].Text == "" ? textl[first + i].Text : textbox[first + i].Text;
			}
			return names;
		}

		/// <summary>
		/// Puts the last kept names back into the boxes; a channel that kept its own name gets an
		/// empty box with its placeholder.
		/// </summary>
		public void Update()
		{
			setting_panel.Csetting_panel setting = (setting_panel.Csetting_panel)CCommon.PanelPtrs[1];
			// The concatenation order matches box indices (outputs 0–11, inputs 12–23, analog
			// 24–25, gear 26–27), and the four lists must hold at least 28 names in total for
			// kept[i] to exist.
			string[] kept = setting.output_str.Concat(setting.input_str).Concat(setting.en_an_str).Concat(setting.en_di_str).ToArray();
			for (int i = 0; i < 28; i++)
			{
				// A name equal to the tag is what Names keeps for a blank box, so it becomes a
				// blank box again.
				textbox[i].Text = kept[i] == textl[i].Text ? "" : kept[i];
				if (textbox[i].Text == "")
				{
					noticel[i].BringToFront();
				}
				else
				{
					noticel[i].SendToBack();
				}
			}
		}

		public void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter walks focus through the boxes in index order; after box 27 it goes to the
			// base, so the last box still loses focus and gets its placeholder back.
			int num = Convert.ToInt16(((MyTextBox)sender).Name);
			if (e.KeyChar == '\r')
			{
				if (num < 27)
				{
					textbox[num + 1].Focus();
				}
				else
				{
					@base.Focus();
				}
				// Marking Enter handled stops the keystroke from reaching the box.
				e.Handled = true;
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Clicking a placeholder uncovers its box and gives it focus.
		/// </summary>
		public void ShowTextbox(object sender, MouseEventArgs e)
		{
			int num = Convert.ToInt16(((MyLabel)sender).Name);
			noticel[num].SendToBack();
			textbox[num].Focus();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// A box left empty shows its hint again.
		/// </summary>
		public void OnLostFocus(object sender, EventArgs e)
		{
			int num = Convert.ToInt16(((MyTextBox)sender).Name);
			if (textbox[num].Text == "")
			{
				noticel[num].BringToFront();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Hides the hint however the box gets focus, including Enter from the previous box.
		/// </summary>
		public void OnGotFocus(object sender, EventArgs e)
		{
			int num = Convert.ToInt16(((MyTextBox)sender).Name);
			noticel[num].SendToBack();
			GC.KeepAlive(this);
		}
	}
}
