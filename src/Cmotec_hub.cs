/*
 * Builds a 360 by 75 strip of three stacked panels on the parent control, one for the
 * not-activated state and one for each CAN mode, and switches among them. Set creates all the
 * labels once; it must run after parent is assigned and before Update or the mode handlers. Update
 * picks a panel from the activation flag and the mode. The two click handlers send the new mode
 * through Module1.SetFunction, then bring up the matching panel at once without reading any state
 * back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;
using System.Data.OleDb;

public partial class Cmotec_hub
{
	/// <summary>
	/// Root of the strip; the three state panels are parented to it at the same size and origin, so
	/// whichever is in front covers the other two.
	/// </summary>
	public MyLabel @base = new MyLabel();
	public MyLabel unactivate_base = new MyLabel();
	public MyLabel motec_base = new MyLabel();
	public MyLabel general_base = new MyLabel();
	public MyLabel[] limage;
	public MyLabel[] ltext;

	public Control parent;

	public void Set()
	{
		@base.Location = new Point(820, 574);
		@base.Size = new Size(360,75);
		@base.Parent = this.parent;
		@base.BringToFront();
		

		unactivate_base.Size = new Size(360,75);
		unactivate_base.Parent = @base;
		
		motec_base.Size = new Size(360,75);
		motec_base.Parent = @base;
		general_base.Size = new Size(360,75);
		general_base.Parent = @base;

		// limage[0], [1] and [3] are the red header bars of the three panels, [2] and [4] the
		// icons inside the two mode headers, and [5] and [6] the mode switch buttons.
		limage = new MyLabel[7];
		for (int i = 0; i < limage.Length; i++) {
			limage[i] = new MyLabel();
		}
		limage[0].Parent = unactivate_base;
		limage[0].Size = new Size(360,32);
		limage[0].BackColor = Color.Red;
		limage[1].Parent = motec_base;
		limage[1].Size = new Size(360,32);
		limage[1].BackColor = Color.Red;
		limage[2].Parent = limage[1];
		limage[2].Size = new Size(20,20);
		limage[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/ecu_icon.png");
		limage[3].Parent = general_base;
		limage[3].Size = new Size(360,32);
		limage[3].BackColor = Color.Red;
		limage[4].Parent = limage[3];
		limage[4].Size = new Size(20,20);
		limage[4].BackgroundImage = new Bitmap(Application.StartupPath + "/images/ecu_icon.png");
		limage[5].Parent = motec_base;
		limage[5].Height = 24;
		limage[5].BackColor = Color.FromArgb(54,54,54);
		
		limage[6].Parent = general_base;
		limage[6].Height = 24;
		limage[6].BackColor = Color.FromArgb(54,54,54);
		
		// Labels are AutoSize, so a width is known only after Text and Font are set; the layout
		// below sets those before any position that depends on width.
		ltext = new MyLabel[12];
		for (int i = 0; i < ltext.Length; i++) {
			ltext[i] = new MyLabel();
			ltext[i].AutoSize = true;
		}
		ltext[0].Parent = limage[0];
		ltext[0].Font = new Font("Source Han Sans SC Medium",10.5F);
		ltext[0].Text = "开通MOTEC 协议模式";
		ltext[0].Left = ltext[0].Parent.Width/2 - ltext[0].Width/2;
		ltext[0].Top = ltext[0].Parent.Height/2 - ltext[0].Height/2;

		ltext[1].Parent = unactivate_base;
		ltext[1].Font = new Font("Source Han Sans SC Medium",9F);
		ltext[1].ForeColor = Color.FromArgb(108,108,108);
		ltext[1].Text = "暂时仅支持M1系列";
		ltext[1].Left = ltext[1].Parent.Width/2 - ltext[1].Width/2;
		// limage[0] sits at the panel's origin, so this row starts at 32 + 10 = 42.
		ltext[1].Top = limage[0].Bottom + 10;
		ltext[2].Parent = limage[1];
		ltext[2].Font = new Font("Source Han Sans SC Medium",10.5F);
		ltext[2].Text = "MOTEC CAN 数据流设置";
		// Icon and title are centered as a pair: with a 150-wide title and a 20-wide icon in the
		// 360-wide bar, the icon goes to 180 - 75 - 10 = 95 and the title starts 5 past its right
		// edge, at 120.
		limage[2].Left = ltext[2].Parent.Width/2 - ltext[2].Width/2 - limage[2].Width/2;
		limage[2].Top = limage[2].Parent.Height/2 - limage[2].Height/2;
		ltext[2].Left = limage[2].Right + 5;
		ltext[2].Top = ltext[2].Parent.Height/2 - ltext[2].Height/2;

		ltext[3].Parent = motec_base;
		ltext[3].Font = new Font("Source Han Sans SC Medium",9F);
		ltext[3].ForeColor = Color.FromArgb(108,108,108);
		ltext[3].Text = "当前can协议模式: ";
		ltext[3].Top = limage[1].Bottom + 10;
		ltext[4].Parent = motec_base;
		ltext[4].Font = new Font("Source Han Sans SC Normal",9F);
		ltext[4].ForeColor = Color.Red;
		ltext[4].Text = "MOTEC";
		ltext[4].Left = ltext[3].Right;
		ltext[4].Top = limage[1].Bottom + 10;
		
		ltext[5].Parent = limage[5];
		ltext[5].Font = new Font("Source Han Sans SC Normal",9F);
		ltext[5].Text = "切换至";
		ltext[5].Location = new Point(8,3);
		ltext[6].Parent = limage[5];
		ltext[6].Font = new Font("Source Han Sans SC Normal",9F);
		ltext[6].ForeColor = Color.FromArgb(255, 199, 0);
		ltext[6].Text = "通用模式";
		ltext[6].Left = ltext[5].Right;
		ltext[6].Top = ltext[5].Top;
		// The switch button is sized to fit both labels plus 10 and right-aligned in the strip;
		// e.g. label widths 40 and 55 give a width of 105 and a Left of 360 - 105 = 255.
		limage[5].Width = ltext[5].Width + ltext[6].Width + 10;
		limage[5].Left = @base.Width - limage[5].Width;
		limage[5].Top = limage[1].Bottom + 10;
		// The handler is hooked on both labels and on their button, because each label takes the
		// clicks over the part of the button it covers.
		ltext[5].MouseDown += ToGeneralMode;
		ltext[5].Parent.MouseDown += ToGeneralMode;
		ltext[6].MouseDown += ToGeneralMode;
		
		ltext[7].Parent = limage[3];
		ltext[7].Font = new Font("Source Han Sans SC Medium",10.5F);
		ltext[7].Text = "MOTEC CAN 数据流设置";
		
		// Same pair centering as the MOTEC header, here in the general panel's bar limage[3].
		limage[4].Left = ltext[7].Parent.Width/2 - ltext[7].Width/2 - limage[4].Width/2;
		limage[4].Top = limage[4].Parent.Height/2 - limage[4].Height/2;
		ltext[7].Left = limage[4].Right + 5;
		ltext[7].Top = ltext[7].Parent.Height/2 - ltext[7].Height/2;

		ltext[8].Parent = general_base;
		ltext[8].Font = new Font("Source Han Sans SC Medium",9F);
		ltext[8].ForeColor = Color.FromArgb(108,108,108);
		ltext[8].Text = "当前can协议模式: ";
		ltext[8].Top = limage[3].Bottom + 10;
		ltext[9].Parent = general_base;
		ltext[9].Font = new Font("Source Han Sans SC Normal",9F);
		ltext[9].ForeColor = Color.FromArgb(255, 199, 0);
		ltext[9].Text = "通用";
		ltext[9].Left = ltext[8].Right;
		ltext[9].Top = limage[3].Bottom + 10;
		
		ltext[10].Parent = limage[6];
		ltext[10].Font = new Font("Source Han Sans SC Medium",9F);
		ltext[10].Text = "切换至";
		ltext[10].Location = new Point(8,3);
		ltext[11].Parent = limage[6];
		ltext[11].Font = new Font("Source Han Sans SC Medium",9F);
		ltext[11].ForeColor = Color.Red;
		ltext[11].Text = "MOTEC模式";
		ltext[11].Left = ltext[10].Right;
		ltext[11].Top = ltext[10].Top;
		// Same sizing and right alignment as the MOTEC panel's switch button.
		limage[6].Width = ltext[10].Width + ltext[11].Width + 10;
		limage[6].Left = @base.Width - limage[6].Width;
		limage[6].Top = limage[3].Bottom + 10;
		ltext[10].MouseDown += ToMotecMode;
		ltext[10].Parent.MouseDown += ToMotecMode;
		ltext[11].MouseDown += ToMotecMode;
		GC.KeepAlive(this);
	}
	/// <summary>
	/// Shows unactivate_base while the protocol is not activated, else the base of the hub's mode
	/// (1 MOTEC, otherwise general).
	/// </summary>
	public void Update(int activated, int mode)
	{
		(activated == 0 ? unactivate_base : mode == 1 ? motec_base : general_base).BringToFront();
	}

	/// <summary>
	/// The mode goes to the hub (index 0, slot 5), and the bar shows the other mode.
	/// </summary>
	public unsafe void ToGeneralMode(object sender, MouseEventArgs e)
	{
		Module1.SetFunction(Module1.oem, 0, 0, 5);
		general_base.BringToFront();
	}

	/// <summary>
	/// Sends 1, the value Update reads as MOTEC, through the same call and slot that ToGeneralMode
	/// uses.
	/// </summary>
	public unsafe void ToMotecMode(object sender, MouseEventArgs e)
	{
		Module1.SetFunction(Module1.oem, 1, 0, 5);
		motec_base.BringToFront();
	}
}
