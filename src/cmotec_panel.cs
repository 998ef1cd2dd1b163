/*
 * Builds a hidden 1160×615 MOTEC CAN data-stream panel with an ECU model drop-down, a CAN ID box
 * and twelve status rows. Each row bar holds a name, a default status and several result labels,
 * all right-aligned on top of one another. Set must run before either Update. Update(int*) picks
 * the one visible status label in each row, and leaving the ID box sends the ID to the hub.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

public partial class Cmotec_panel
{
	public MyLabel @base = new MyLabel();

	public Control parent;

	public MyLabel[] limage;

	public MyLabel[] ltext;

	public MyLabel[] lresult;

	public Ccombobox combobox1 = new Ccombobox();

	public MyTextBoxA textbox = new MyTextBoxA();

	public MyLabel textboxbase = new MyLabel();

	public void Set()
	{
		@base.Location = new Point(20, 60);
		@base.Size = new Size(1160, 615);
		@base.Parent = parent;
		@base.BringToFront();
		@base.BackgroundImage = Module1.PaintLabelA(5, 1, 1160, 615, Color.FromArgb(30, 255, 255, 255), Color.FromArgb(28, 28, 28), Color.FromArgb(28, 28, 28));
		@base.Hide();
		limage = new MyLabel[14];
		for (int i = 0; i < limage.Length; i++)
		{
			limage[i] = new MyLabel();
			limage[i].Parent = @base;
		}
		limage[0].Size = new Size(20, 20);
		limage[0].Location = new Point(30, 15);
		limage[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/ecu_icon.png");
		limage[1].Location = new Point(1110, 10);
		limage[1].Size = new Size(30, 30);
		limage[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/back_2.png");
		limage[1].MouseDown += HideBase;
		// Left values 30 and 588 give two columns and tops 225–435 in 42-px steps give six rows;
		// index starts at column + 2 and adds 2, so bars 2, 4, …, 12 form the left column and 3,
		// 5, …, 13 the right.
		int column = 0;
		for (int left = 30; left < 1146; left += 558)
		{
			int index = column + 2;
			for (int top = 225; top < 477; top += 42)
			{
				limage[index].Size = new Size(540, 32);
				limage[index].Left = left;
				limage[index].Top = top;
				limage[index].BackColor = Color.FromArgb(54, 54, 54);
				index += 2;
			}
			column++;
		}
		ltext = new MyLabel[28];
		for (int i = 0; i < ltext.Length; i++)
		{
			ltext[i] = new MyLabel();
			ltext[i].Parent = @base;
			ltext[i].AutoSize = true;
		}
		// Tops 25, 80, 135 and 190 place ltext 0–3 as form captions; ltext[0] then moves beside
		// the icon.
		int row = 0;
		for (int top = 25; top < 245; top += 55)
		{
			ltext[row].Font = new Font("Source Han Sans SC Medium", 10.5f);
			ltext[row].Left = 30;
			ltext[row].Top = top;
			row++;
		}
		ltext[0].Location = new Point(55, 15);
		ltext[0].Text = "MOTEC CAN 数据流设置";
		ltext[1].Text = "MOTEC ECU 型号/协议";
		ltext[2].Text = "发送 CAN ID (10进制)";
		ltext[3].Text = "CAN接收信息状态";
		ltext[4].Text = "燃油压力";
		ltext[5].Text = "曲轴箱压力";
		ltext[6].Text = "爆震";
		ltext[7].Text = "机油压力";
		ltext[8].Text = "机油温度";
		ltext[9].Text = "引擎速度";
		ltext[10].Text = "冷却液压力";
		ltext[11].Text = "冷却液温度";
		ltext[12].Text = "燃油泵状态";
		ltext[13].Text = "Anti Lag";
		ltext[14].Text = "起步控制";
		ltext[15].Text = "挡位";
		for (int i = 4; i < 16; i++)
		{
			ltext[i].AutoSize = true;
			ltext[i].Parent = limage[i - 2];
			ltext[i].Top = 5;
			ltext[i].Left = 10;
			ltext[i].Font = new Font("Source Han Sans SC Normal", 10.5f);
			ltext[i].ForeColor = Color.FromArgb(183, 183, 183);
		}
		// By bar, lresult[0] goes in bar 12, 4–11 in bars 2–9, 12–16 in bar 10, 18–19 in bar 11
		// and 20–27 in bar 13; 1–3 and 17 stay on the base and belong to no row.
		lresult = new MyLabel[28];
		for (int i = 0; i < lresult.Length; i++)
		{
			lresult[i] = new MyLabel();
			lresult[i].Font = new Font("Source Han Sans SC Medium", 10.5f);
			lresult[i].AutoSize = true;
			lresult[i].Parent = @base;
		}
		lresult[0].Parent = @base;
		lresult[0].Text = "     开启";
		lresult[0].Parent = limage[12];
		lresult[1].Text = "";
		lresult[2].Text = "";
		lresult[3].Text = "";
		for (int i = 4; i < 12; i++)
		{
			lresult[i].Text = "异常";
			lresult[i].Parent = limage[i - 2];
		}
		lresult[12].Text = "     On";
		lresult[13].Text = "     Off";
		lresult[14].Text = "     Prime";
		lresult[15].Text = "     Hold";
		lresult[16].Text = "     Test";
		for (int i = 0; i < 5; i++)
		{
			lresult[i + 12].Parent = limage[10];
		}
		lresult[17].Text = "";
		lresult[18].Text = "     Armed";
		lresult[19].Text = "     启用";
		for (int i = 0; i < 2; i++)
		{
			lresult[i + 18].Parent = limage[11];
		}
		lresult[20].Text = "倒车档";
		lresult[21].Text = "空挡";
		lresult[22].Text = "1挡";
		lresult[23].Text = "2挡";
		lresult[24].Text = "3挡";
		lresult[25].Text = "4挡";
		lresult[26].Text = "5挡";
		lresult[27].Text = "6挡";
		for (int i = 0; i < 8; i++)
		{
			lresult[i + 20].Parent = limage[13];
		}
		for (int i = 0; i < lresult.Length; i++)
		{
			// Right-aligns 5 px from the parent's edge, e.g. a 40-px label in a 540-px bar gets
			// Left 495.
			lresult[i].Left = lresult[i].Parent.Width + (-5 - lresult[i].Width);
			lresult[i].Top = 5;
			lresult[i].Hide();
		}
		// ltext 16–27 are the default statuses of bars 2–13, shown when no result of that bar is
		// picked.
		for (int i = 16; i < 28; i++)
		{
			ltext[i].AutoSize = true;
			ltext[i].Parent = limage[i - 14];
			ltext[i].Font = new Font("Source Han Sans SC Medium", 10.5f);
		}
		for (int i = 0; i < 8; i++)
		{
			ltext[i + 16].Text = "正常";
		}
		ltext[24].Text = "";
		ltext[25].Text = "未启用";
		ltext[26].Text = "未启用";
		ltext[27].Text = "";
		for (int i = 16; i < 28; i++)
		{
			ltext[i].Left = ltext[i].Parent.Width + (-5 - ltext[i].Width);
			ltext[i].Top = 5;
		}
		combobox1.parent = @base;
		combobox1.size = new Size(140, 32);
		combobox1.location = new Point(195, 75);
		combobox1.str = new string[1] { "M1 系列" };
		combobox1.Set();
		textboxbase.Parent = @base;
		textboxbase.Size = new Size(140, 32);
		textboxbase.Location = new Point(195, 130);
		textboxbase.BackgroundImage = Module1.PaintLabelA(2, 1, 140, 32, Color.FromArgb(45, 45, 45), Color.FromArgb(19, 19, 19), Color.FromArgb(19, 19, 19));
		textbox.Size = new Size(130, 24);
		textbox.Top = 4;
		textbox.Left = 2;
		textbox.Parent = textboxbase;
		textbox.TextAlign = HorizontalAlignment.Left;
		textbox.BackColor = Color.FromArgb(19, 19, 19);
		textbox.Font = new Font("Source Han Sans SC Normal", 10.5f);
		textbox.KeyDown += OnKeyDown;
		textbox.LostFocus += OnLostFocus;
		GC.KeepAlive(this);
	}

	public void Update(int id)
	{
		// Only shows the ID; nothing is sent until the box loses focus.
		textbox.Text = Convert.ToString(id);
		GC.KeepAlive(this);
	}

	public void OnKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			// Moving focus to the base makes the box lose focus, which sends the ID.
			@base.Focus();
		}
		GC.KeepAlive(this);
	}

	public void HideBase(object sender, MouseEventArgs e)
	{
		@base.Hide();
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Sends the typed CAN ID to the hub (index 0, slots 6 and 7, low byte first).
	/// </summary>
	public unsafe void OnLostFocus(object sender, EventArgs e)
	{
		// Non-integer text sends nothing; (byte) keeps bits 0–7 and id >> 8 gives bits 8–15, e.g.
		// 1280 sends 0 then 5.
		if (int.TryParse(textbox.Text, out int id))
		{
			Module1.SetFunction(Module1.oem, (byte)id, 0, 6);
			Module1.SetFunction(Module1.oem, (byte)(id >> 8), 0, 7);
		}
	}

	/// <summary>
	/// Shows the hub's data stream: v[0..7] the sensors (0 normal), v[8] the fuel pump, v[9] anti
	/// lag, v[10] launch control and v[11] the gear.
	/// </summary>
	public unsafe void Update(int* v)
	{
		for (int i = 0; i < 8; i++)
		{
			// v must hold at least 12 values; a nonzero v[i] shows lresult[4 + i] in bar 2 + i,
			// while -1 matches nothing, so the default shows.
			ShowResult(16 + i, v[i] != 0 ? 4 + i : -1);
		}
		// v[8] from 0 to 4 picks lresult 12–16 (0 gives On, 2 gives Prime); other values match
		// nothing in bar 10.
		ShowResult(24, 12 + v[8]);
		// v[9] of 1 or 2 picks lresult 18 or 19; any other value leaves the default.
		ShowResult(25, v[9] != 0 ? 17 + v[9] : -1);
		ShowResult(26, v[10] != 0 ? 0 : -1);
		// v[11] from 0 to 7 picks lresult 20–27 in bar 13.
		ShowResult(27, 20 + v[11]);
	}

	/// <summary>
	/// On the row of ltext[text], shows lresult[result] alone, or the row's default text when no
	/// result of that row has that number.
	/// </summary>
	void ShowResult(int text, int result)
	{
		bool found = false;
		for (int i = 0; i < lresult.Length; i++)
		{
			// Results are matched by shared parent bar, so a number belonging to another bar
			// counts as not found.
			if (lresult[i].Parent == ltext[text].Parent)
			{
				lresult[i].Visible = i == result;
				found |= i == result;
			}
		}
		ltext[text].Visible = !found;
	}
}
