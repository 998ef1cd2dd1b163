/*
 * Builds a hidden activation panel on the parent control and handles its key-entry field. Set
 * creates every label and the text box, so parent must be assigned before it, and Set must run
 * before Update or any handler, since they all index into the arrays it fills. Update writes the
 * device ID into the centered banner. Four bars of one size sit at the same spot near the bottom,
 * and the focus and key handlers choose which one shows by bringing it to the front. The close
 * icon and the last bar hide the whole panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;
using System.Data.OleDb;

public class Cmotec_activate
{
	/// <summary>
	/// Root panel; every other control here hangs under it, directly or through limage and
	/// textboxbase, so hiding it hides the whole panel.
	/// </summary>
	public MyLabel @base = new MyLabel();
	public MyLabel[] limage;
	public MyLabel[] ltext;
	public MyLabel[] lresult;
	public MyTextBoxB textbox = new MyTextBoxB();
	public MyLabel textboxbase = new MyLabel();
	public Ccombobox combobox1 = new Ccombobox();
	public Control parent;
	
	public void Set()
	{
		@base.Location = new Point(825, 60);
		@base.Size = new Size(360, 615);
		@base.Parent = this.parent;
		@base.BringToFront();
		@base.BackgroundImage = Module1.PaintLabelA(5,1,360,615,Color.FromArgb(30,255,255,255),Color.FromArgb(28,28,28),Color.FromArgb(28,28,28));
		// Set leaves the panel hidden after building it, so nothing appears until a caller shows
		// @base.
		@base.Hide();
		limage = new MyLabel[8];
		for (int i = 0; i < limage.Length; i++) {
			limage[i] = new MyLabel();
			limage[i].Parent = @base;
		}
		// limage[0] is the dark strip that holds the device ID label ltext[1].
		limage[0].Size = new Size(330,60);
		limage[0].Location = new Point(15,75);
			
		limage[0].BackgroundImage = Module1.PaintLabelA(7,1,330,60,Color.FromArgb(16,16,16),Color.FromArgb(16,16,16),Color.FromArgb(16,16,16));
		
		limage[1].Location = new Point(325,15);
		limage[1].Size = new Size(20,20);
		limage[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_icon.png");
		limage[1].MouseDown += HideBase;
		limage[2].Size = new Size(20,20);
		limage[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/back_2.png");

		limage[3].Size = new Size(20,20);
		limage[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/back_2.png");
		
		// limage[4] to limage[7] share size and location (20,570), so only the one last brought to
		// front is visible; the two red bars are the highlighted states.
		limage[4].Size = new Size(320,32);
		limage[4].Location = new Point(20,570);
		limage[4].BackColor = Color.FromArgb(55,55,55);
		limage[5].Size = new Size(320,32);
		limage[5].Location = new Point(20,570);
		limage[5].BackColor = Color.FromArgb(55,55,55);
		limage[6].Size = new Size(320,32);
		limage[6].Location = new Point(20,570);
		limage[6].BackColor = Color.Red;
		limage[7].Size = new Size(320,32);
		limage[7].Location = new Point(20,570);
		limage[7].BackColor = Color.Red;
		
		
		ltext = new MyLabel[17];
		for (int i = 0; i < ltext.Length; i++) {
			ltext[i] = new MyLabel();
			ltext[i].Parent = @base;
			ltext[i].AutoSize = true;
			ltext[i].Font = new Font("Source Han Sans SC Medium",9F);
			ltext[i].Left = 15;
		}
		// The first five labels, the title and the step headings, get a larger font than the
		// 9-point default set in the loop above.
		for (int i = 0; i < 5; i++) 
			ltext[i].Font = new Font("Source Han Sans SC Medium",10.5F);
		
		ltext[0].Location = new Point(15,15);
		ltext[0].Text = "开通MOTEC协议模式";
		ltext[1].Font = new Font("Source Han Sans SC Normal",24F);
		ltext[1].Text = "设备ID:";
		ltext[1].Parent = limage[0];
		// Centering needs Text and Font set first, because AutoSize derives the width from them;
		// e.g. a 130-wide label in the 330-wide strip gets Left 165 - 65 = 100.
		ltext[1].Left = ltext[1].Parent.Width/2 - ltext[1].Width/2;
		ltext[1].Top = ltext[1].Parent.Height/2 - ltext[1].Height/2;
		ltext[2].Top = 165;
		ltext[2].Text = "Step1";
		ltext[3].Top = 280;
		ltext[3].Text = "Step2";
		ltext[4].Top = 355;
		ltext[4].Text = "Step3";
		
		ltext[5].Top = 195;
		ltext[5].ForeColor = Color.FromArgb(147, 147, 147);
		ltext[5].Text = "与您的经销商或者ZESTEK官方";
		ltext[6].Top = 220;
		ltext[6].ForeColor = Color.FromArgb(147, 147, 147);
		ltext[6].Text = "mitazo TORSARIX 官方售前邮箱 :";
		ltext[7].Top = ltext[6].Top;
		// ltext[7] continues ltext[6] on the same row, so its Left depends on ltext[6] already
		// having its text and final width.
		ltext[7].Left = ltext[6].Right;
		ltext[7].Text = "sale@vendor.example";
		ltext[8].Top = 245;
		ltext[8].Text = "查询经销商";
		// The arrow icons go just right of their link labels, which works only because those
		// labels already hold their text and width.
		limage[2].Top = ltext[8].Top;
		limage[2].Left = ltext[8].Right;
		ltext[9].Top = 305;
		ltext[9].ForeColor = Color.FromArgb(147, 147, 147);
		ltext[9].Text = "告知经销商或者ZESTEK官方购买意向,并提供您的6位设备ID,\n并支付激活费用";
		ltext[10].Top = 385;
		ltext[10].ForeColor = Color.FromArgb(147, 147, 147);
		ltext[10].Text = "收到 XX 位激活密钥 并激活设备";
		ltext[11].Top = 430;
		ltext[11].Text = "服务条款与售价";
		limage[3].Top = ltext[11].Top;
		limage[3].Left = ltext[11].Right;

		textboxbase.Parent = @base;
		textboxbase.Size = new Size(325,32);
		textboxbase.Location = new Point(20,520);
		textboxbase.BackgroundImage = Module1.PaintLabelA(2,1,325,32,Color.FromArgb(45,45,45),Color.FromArgb(3,3,3),Color.FromArgb(3,3,3));
		
		// This hint label lies over the text box inside textboxbase; clicking it hides it and
		// passes focus to the box.
		ltext[12].AutoSize = true;
		ltext[12].Text = "请输入您的激活密钥";
		ltext[12].ForeColor = Color.FromArgb(183,183,183);
		ltext[12].Location = new Point(8,4);
		ltext[12].Parent = textboxbase;
		ltext[12].MouseDown += HideNotice;
		
		textbox.Size = new Size(310,24);
	
		textbox.Top = 4;
		textbox.Left = 2;
		textbox.TextAlign = HorizontalAlignment.Left;
		textbox.BackColor = Color.FromArgb(3,3,3);
		textbox.Parent = textboxbase;
		textbox.Font = new Font("Source Han Sans SC Normal",10.5F);
		// These handlers drive the hint and the bottom bar: a key press raises the red bar, and
		// leaving an empty box restores the hint and the grey bar.
		textbox.KeyDown += OnKeyDown;
		textbox.LostFocus += OnLostFocus;
		textbox.GotFocus += OnGotFocus;
		
		ltext[13].AutoSize = true;
		ltext[13].Text = "开通MOTEC 协议模式";
		ltext[13].Parent = limage[4];
		ltext[13].Left = ltext[13].Parent.Width/2 - ltext[13].Width/2;
		ltext[13].Top = ltext[13].Parent.Height/2 - ltext[13].Height/2;
		ltext[13].ForeColor = Color.FromArgb(146, 146, 146);
		
		ltext[14].AutoSize = true;
		ltext[14].Text = "激活失败请重试";
		ltext[14].Parent = limage[5];
		ltext[14].Left = ltext[14].Parent.Width/2 - ltext[14].Width/2;
		ltext[14].Top = ltext[14].Parent.Height/2 - ltext[14].Height/2;
		ltext[14].ForeColor = Color.FromArgb(146, 146, 146);
		
		ltext[15].AutoSize = true;
		ltext[15].Text = "开通MOTEC 协议模式";
		ltext[15].Parent = limage[6];
		ltext[15].Left = ltext[15].Parent.Width/2 - ltext[15].Width/2;
		ltext[15].Top = ltext[15].Parent.Height/2 - ltext[15].Height/2;
		ltext[16].AutoSize = true;
		ltext[16].Text = "激活成功";
		ltext[16].Parent = limage[7];
		ltext[16].Left = ltext[16].Parent.Width/2 - ltext[16].Width/2;
		ltext[16].Top = ltext[16].Parent.Height/2 - ltext[16].Height/2;
		// Clicks on the success bar or its text close the panel, just as the close icon does.
		ltext[16].MouseDown += HideBase;
		limage[7].MouseDown += HideBase;
		
		GC.KeepAlive(this);
	}
	
	public void Update(int id)
	{
        // Each change of text resizes the AutoSize label, so it is recentered in limage[0] after
        // the text is set.
        ltext[1].Text = "设备ID:" + Convert.ToString(id);
        ltext[1].Text = "Device ID:" + Convert.ToString(id);
        ltext[1].Left = ltext[1].Parent.Width/2 - ltext[1].Width/2;
		ltext[1].Top = ltext[1].Parent.Height/2 - ltext[1].Height/2;
		GC.KeepAlive(this);
	}
	
	public void OnKeyDown(object sender, KeyEventArgs e)
	{
		// Any key, not only Return, brings the red bar limage[6] to the front.
		limage[6].BringToFront();
		if(e.KeyCode == Keys.Return)
		{
			// Moving focus to the root panel takes it off the text box, which raises OnLostFocus.
			this.@base.Focus();
		}
		GC.KeepAlive(this);
	}
	
	public void OnLostFocus(object sender, EventArgs e)
	{
		// Only an empty box brings back the hint and the grey bar; with text in it, the red bar
		// stays in front.
		if (textbox.Text == "")
		{
			ltext[12].Show();
			limage[4].BringToFront();
		}
		GC.KeepAlive(this);
	}
	public void OnGotFocus(object sender, EventArgs e)
	{
		ltext[12].Hide();
		textbox.Focus();
		GC.KeepAlive(this);
	}
	
	/// <summary>
	/// Shared by the close icon and the success bar and its text.
	/// </summary>
	public void HideBase(object sender, MouseEventArgs e)
	{
		@base.Hide();
		GC.KeepAlive(this);
	}
	
	public void HideNotice(object sender, MouseEventArgs e)
	{
		// Clicking the hint hides it and hands focus to the text box underneath.
		ltext[12].Hide();
		textbox.Focus();
		GC.KeepAlive(this);
	}
}
