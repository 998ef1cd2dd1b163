/*
 * Builds the main borderless window of the hub configuration tool. The constructor creates twelve
 * panel objects, stores each in the shared static CCommon.PanelPtrs table and in a typed field,
 * gives them one common background label as parent and calls Set() on each. It then routes mouse
 * events from the panels' save labels, colour slots, palette labels and navigation images to
 * handlers of this form and starts a progress-reporting BackgroundWorker. Translate runs last,
 * once every panel is created and set: it writes all captions and realigns labels whose position
 * depends on caption width. Disposal goes through the Dispose override, which frees the components
 * container before Form's own cleanup.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace OEM_HUB_STUDIO
{
	public partial class OEM_HUB_STUDIO : Form
	{
		/// <summary>
		/// Set to false at the start of the constructor; nothing else in this file writes it.
		/// </summary>
		public bool data_ready;

		/// <summary>
		/// A fresh CCommon instance. The panel table used below is the static CCommon.PanelPtrs,
		/// not a member of this instance.
		/// </summary>
		private CCommon ccommon;

		/// <summary>
		/// Holds the same object as CCommon.PanelPtrs[0]. Each panel field below likewise mirrors
		/// one slot of that table: setting 1, clutch 2, encoder 3, keil 4, t80a 5, respond_led 6,
		/// rpm 7, name 8, motec_panel 9, motec_activate 10, lock 11.
		/// </summary>
		public Chome_panel panel_home;

		public global::clutch_panel.Cclutch_panel clutch_panel;

		public Nkeil_panel.Ckeil_panel keil_panel;

		public Nt80a_panel.Ct80a_panel t80a_panel;

		public Nencoder_panel.Cencoder_panel encoder_panel;

		public Nrespond_led.Crespond_led respond_led;

		public Nrpm_panel.Crpm_panel rpm_panel;

		public Nname_panel.Cname_panel name_panel;

		/// <summary>
		/// Made visible and brought to the front by ShowMotec.
		/// </summary>
		public Cmotec_panel motec_panel;

		public Cmotec_activate motec_activate;

		/// <summary>
		/// Made visible and brought to the front by ShowLock.
		/// </summary>
		public Clock_panel lock_panel;

		public global::setting_panel.Csetting_panel setting_panel;

		/// <summary>
		/// Its DoWork and ProgressChanged handlers are attached, and the work is started, near the
		/// end of the constructor.
		/// </summary>
		protected BackgroundWorker oem_worker;

		private Label label6;

		/// <summary>
		/// Disposed by DisposeComponents when not null. InitializeComponent does not assign it.
		/// </summary>
		private Container components;

		public OEM_HUB_STUDIO(string[] args)
		{
			// Integer overflow inside this block throws OverflowException. The loop counters here
			// stay far below that, ending at 14 or 5.
			checked
			{
				this.data_ready = false;
				this.ccommon = new CCommon();
				this.oem_worker = new BackgroundWorker();
				bool constructed = false;
				try
				{
					// Sets the 1200x900 borderless client area and loads the icon from disk. If
					// the icon file is missing, the exception lands in the finally block below.
					this.InitializeComponent();
					base.StartPosition = FormStartPosition.CenterScreen;
					Module1.Transparent(this);
					// Twelve slots, indices 0 to 11, each filled exactly once below, but in the
					// order 0, 2, 4, 5, 3, 6, 7, 8, 9, 10, 11, 1. So while an earlier panel's
					// Set() runs, the slots of panels created after it are still null.
					CCommon.PanelPtrs = new object[12];
					// One shared label covering the top 1200x700 of the 1200x900 client area. It
					// acts as the parent of every panel.
					MyLabel myLabel = new MyLabel();
					myLabel.Parent = this;
					myLabel.Size = new Size(1200, 700);
					// The path is built from Application.StartupPath, so the images folder must
					// sit next to the executable. If the file cannot be loaded, the Bitmap
					// constructor throws and the form is disposed by the finally block.
					myLabel.BackgroundImage = new Bitmap(Application.StartupPath + "/images/home.png");
					// Every panel follows the same steps: store it in its slot, cast the slot back
					// into the typed field, assign parent, then call Set(). Keep parent assigned
					// before Set() when adding a panel.
					CCommon.PanelPtrs[0] = new Chome_panel();
					this.panel_home = (global::Chome_panel)CCommon.PanelPtrs[0];
					this.panel_home.parent = myLabel;
					this.panel_home.Set();
					CCommon.PanelPtrs[2] = new global::clutch_panel.Cclutch_panel();
					this.clutch_panel = (global::clutch_panel.Cclutch_panel)CCommon.PanelPtrs[2];
					this.clutch_panel.parent = myLabel;
					this.clutch_panel.Set();
					CCommon.PanelPtrs[4] = new Nkeil_panel.Ckeil_panel();
					this.keil_panel = (global::Nkeil_panel.Ckeil_panel)CCommon.PanelPtrs[4];
					this.keil_panel.parent = myLabel;
					this.keil_panel.Set();
					CCommon.PanelPtrs[5] = new Nt80a_panel.Ct80a_panel();
					this.t80a_panel = (global::Nt80a_panel.Ct80a_panel)CCommon.PanelPtrs[5];
					this.t80a_panel.parent = myLabel;
					this.t80a_panel.Set();
					CCommon.PanelPtrs[3] = new Nencoder_panel.Cencoder_panel();
					this.encoder_panel = (global::Nencoder_panel.Cencoder_panel)CCommon.PanelPtrs[3];
					this.encoder_panel.parent = myLabel;
					this.encoder_panel.Set();
					CCommon.PanelPtrs[6] = new Nrespond_led.Crespond_led();
					this.respond_led = (global::Nrespond_led.Crespond_led)CCommon.PanelPtrs[6];
					this.respond_led.parent = myLabel;
					this.respond_led.Set();
					CCommon.PanelPtrs[7] = new Nrpm_panel.Crpm_panel();
					this.rpm_panel = (global::Nrpm_panel.Crpm_panel)CCommon.PanelPtrs[7];
					this.rpm_panel.parent = myLabel;
					this.rpm_panel.Set();
					CCommon.PanelPtrs[8] = new Nname_panel.Cname_panel();
					this.name_panel = (global::Nname_panel.Cname_panel)CCommon.PanelPtrs[8];
					this.name_panel.parent = myLabel;
					this.name_panel.Set();
					CCommon.PanelPtrs[9] = new Cmotec_panel();
					this.motec_panel = (global::Cmotec_panel)CCommon.PanelPtrs[9];
					this.motec_panel.parent = myLabel;
					this.motec_panel.Set();
					CCommon.PanelPtrs[10] = new Cmotec_activate();
					this.motec_activate = (global::Cmotec_activate)CCommon.PanelPtrs[10];
					this.motec_activate.parent = myLabel;
					this.motec_activate.Set();
					CCommon.PanelPtrs[11] = new Clock_panel();
					this.lock_panel = (global::Clock_panel)CCommon.PanelPtrs[11];
					this.lock_panel.parent = myLabel;
					this.lock_panel.Set();
					// The setting panel fills slot 1 last, after all the other panels have been
					// created and set.
					CCommon.PanelPtrs[1] = new global::setting_panel.Csetting_panel();
					this.setting_panel = (global::setting_panel.Csetting_panel)CCommon.PanelPtrs[1];
					this.setting_panel.parent = myLabel;
					this.setting_panel.Set();
					// The drop-downs start with the channels' own names.
					this.name_panel.OnDone(null, null);
					// Ten labels, two from each of the keil, t80a, clutch, encoder and respond_led
					// panels, all raise OnSave on mouse release. Translate captions keil l[5],
					// t80a l[5], clutch l[6], encoder l[6] and respond_led l[5] as Save.
					foreach (MyLabel save in new[] { Nkeil_panel.Ckeil_panel.l[2], Nkeil_panel.Ckeil_panel.l[5], Nt80a_panel.Ct80a_panel.l[2], Nt80a_panel.Ct80a_panel.l[5], global::clutch_panel.Cclutch_panel.l[3], global::clutch_panel.Cclutch_panel.l[6], Nencoder_panel.Cencoder_panel.l[3], Nencoder_panel.Cencoder_panel.l[6], Nrespond_led.Crespond_led.l[2], Nrespond_led.Crespond_led.l[5] })
					{
						save.MouseUp += this.OnSave;
					}
					// Each of the four LED panels (t80a, keil, respond_led, rpm) has 14 colour
					// slots, indices 0 to 13. For each slot, the base and item_add both go to
					// AddColor, item_delete goes to DeleteColor and slot goes to PickColor.
					for (int i = 0; i < 14; i++)
					{
						// The shared Module1.color_id is set to the slot index just before that
						// slot's Update(). After all four loops it is left at 13.
						Module1.color_id = i;
						Nt80a_panel.Ct80a_panel.led_panel.color_slot[i].Update();
						Nt80a_panel.Ct80a_panel.led_panel.color_slot[i].@base.MouseUp += this.AddColor;
						Nt80a_panel.Ct80a_panel.led_panel.color_slot[i].item_add.MouseUp += this.AddColor;
						Nt80a_panel.Ct80a_panel.led_panel.color_slot[i].item_delete.MouseUp += this.DeleteColor;
						Nt80a_panel.Ct80a_panel.led_panel.color_slot[i].slot.MouseUp += this.PickColor;
					}
					for (int j = 0; j < 14; j++)
					{
						Module1.color_id = j;
						Nkeil_panel.Ckeil_panel.led_panel.color_slot[j].Update();
						Nkeil_panel.Ckeil_panel.led_panel.color_slot[j].@base.MouseUp += this.AddColor;
						Nkeil_panel.Ckeil_panel.led_panel.color_slot[j].item_add.MouseUp += this.AddColor;
						Nkeil_panel.Ckeil_panel.led_panel.color_slot[j].item_delete.MouseUp += this.DeleteColor;
						Nkeil_panel.Ckeil_panel.led_panel.color_slot[j].slot.MouseUp += this.PickColor;
					}
					for (int k = 0; k < 14; k++)
					{
						Module1.color_id = k;
						Nrespond_led.Crespond_led.led_panel.color_slot[k].Update();
						Nrespond_led.Crespond_led.led_panel.color_slot[k].@base.MouseUp += this.AddColor;
						Nrespond_led.Crespond_led.led_panel.color_slot[k].item_add.MouseUp += this.AddColor;
						Nrespond_led.Crespond_led.led_panel.color_slot[k].item_delete.MouseUp += this.DeleteColor;
						Nrespond_led.Crespond_led.led_panel.color_slot[k].slot.MouseUp += this.PickColor;
					}
					for (int l = 0; l < 14; l++)
					{
						Module1.color_id = l;
						Nrpm_panel.Crpm_panel.led_panel.color_slot[l].Update();
						Nrpm_panel.Crpm_panel.led_panel.color_slot[l].@base.MouseUp += this.AddColor;
						Nrpm_panel.Crpm_panel.led_panel.color_slot[l].item_add.MouseUp += this.AddColor;
						Nrpm_panel.Crpm_panel.led_panel.color_slot[l].item_delete.MouseUp += this.DeleteColor;
						Nrpm_panel.Crpm_panel.led_panel.color_slot[l].slot.MouseUp += this.PickColor;
					}
					// For the keil, t80a and respond_led LED panels, mouse movement over l[6] and
					// l[7] goes to OnCursorMove, and pressing on l[6] goes to OnPaletteDown.
					Nkeil_panel.Ckeil_panel.led_panel.l[7].MouseMove += this.OnCursorMove;
					Nkeil_panel.Ckeil_panel.led_panel.l[6].MouseMove += this.OnCursorMove;
					Nkeil_panel.Ckeil_panel.led_panel.l[6].MouseDown += this.OnPaletteDown;
					Nt80a_panel.Ct80a_panel.led_panel.l[7].MouseMove += this.OnCursorMove;
					Nt80a_panel.Ct80a_panel.led_panel.l[6].MouseMove += this.OnCursorMove;
					Nt80a_panel.Ct80a_panel.led_panel.l[6].MouseDown += this.OnPaletteDown;
					// The rpm panel attaches its own palette handlers.
					Nrespond_led.Crespond_led.led_panel.l[7].MouseMove += this.OnCursorMove;
					Nrespond_led.Crespond_led.led_panel.l[6].MouseMove += this.OnCursorMove;
					Nrespond_led.Crespond_led.led_panel.l[6].MouseDown += this.OnPaletteDown;
					// ProgressChanged is raised through the synchronization context current when
					// RunWorkerAsync is called. That happens here, after InitializeComponent has
					// created controls on this thread.
					this.oem_worker.WorkerReportsProgress = true;
					this.oem_worker.DoWork += this.ZlinkDoWork;
					this.oem_worker.ProgressChanged += this.ZlinkProgressChanged;
					// The worker starts before the handler wiring below and before Translate.
					// ZlinkDoWork can therefore already be running while captions are still being
					// set.
					this.oem_worker.RunWorkerAsync();
					// motec_hub.limage[1] to limage[4] open the data-stream panel. limage[0] is
					// excluded because it opens the activation panel instead.
					for (int m = 1; m < 5; m++)
					{
						this.setting_panel.motec_hub.limage[m].MouseDown += this.ShowMotec;
					}
					// ltext[2] and ltext[7], both captioned as data-stream settings in Translate,
					// also open that panel.
					this.setting_panel.motec_hub.ltext[2].MouseDown += this.ShowMotec;
					this.setting_panel.motec_hub.ltext[7].MouseDown += this.ShowMotec;
					this.setting_panel.motec_hub.limage[0].MouseDown += this.ShowMotecActivate;
					this.setting_panel.motec_hub.ltext[0].MouseDown += this.ShowMotecActivate;
					// On the activation panel, ltext[15] and limage[6] both trigger Activate.
					this.motec_activate.ltext[15].MouseDown += this.Activate;
					this.motec_activate.limage[6].MouseDown += this.Activate;
					// Either of setting_panel.l[51] or l[52] opens the lock panel.
					this.setting_panel.l[52].MouseDown += this.ShowLock;
					this.setting_panel.l[51].MouseDown += this.ShowLock;
					// Runs last because it writes to members of every panel, including motec_hub
					// and led_panel, and positions labels from their widths.
					this.Translate();
					// constructed is set only if every step above completed. If any step throws, the
					// finally block disposes the half-built form and the exception still
					// propagates to the caller.
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						// base.Dispose(true) calls Form's implementation directly, so the Dispose
						// override further down, and with it DisposeComponents, does not run on
						// this path.
						base.Dispose(true);
					}
				}
			}
		}

		/// <summary>
		/// Reached only through Dispose(true) in the override below.
		/// </summary>
		private void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
			// GC.KeepAlive keeps this form reachable until this point and has no other effect. The
			// same call ends most methods here.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Wired to six controls in the constructor. BringToFront puts the panel's base control
		/// above its siblings, so it draws over whatever panel was showing.
		/// </summary>
		public void ShowMotec(object sender, MouseEventArgs e)
		{
			this.motec_panel.@base.Show();
			this.motec_panel.@base.BringToFront();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Wired to setting_panel.l[51] and l[52]. It works the same way as ShowMotec, but for the
		/// lock panel.
		/// </summary>
		public void ShowLock(object sender, MouseEventArgs e)
		{
			this.lock_panel.@base.Show();
			this.lock_panel.@base.BringToFront();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Many captions are assigned twice in a row: a Chinese text first, then an English one.
		/// The later assignment overwrites the earlier, so the English text is what remains. Edit
		/// that later line to change a visible caption. Layout lines come after the caption lines
		/// they depend on, so they read Width and Right once the final text is in place.
		/// </summary>
		public void Translate()
		{
			checked
			{
				Chome_panel.l[7].Text = "如需设置请联系您的ECU电脑技师，由专业人士操作，因非专业操作造成的设备损害概不负责";
				Chome_panel.l[7].Text = "Torsarix is not responsible for any damage caused by improper operaton.";
				// Puts l[8] 10 px before l[7]'s right edge. For example, with l[7].Left 100 and
				// Width 500, Right is 600 and l[8].Left becomes 590.
				Chome_panel.l[8].Left = Chome_panel.l[7].Right - 10;
				Chome_panel.l[8].Text = "（此设备仅用于赛车）";
				Chome_panel.l[8].Text = "（This device is only for racing.）";
				Chome_panel.l[10].Text = "将您的设备成功连接至PC";
				Chome_panel.l[10].Text = "Connect your hub to PC";
				Chome_panel.l[11].Text = "将进入设置";
				Chome_panel.l[11].Text = "Loading...";
				global::clutch_panel.Cclutch_panel.l[4].Text = "当前按钮设置";
				global::clutch_panel.Cclutch_panel.l[4].Text = "Paddle Shifters Setting";
				global::clutch_panel.Cclutch_panel.l[5].Text = "功能选择";
				global::clutch_panel.Cclutch_panel.l[5].Text = "Mapping Functions";
				global::clutch_panel.Cclutch_panel.l[6].Text = "Save";
				Nkeil_panel.Ckeil_panel.l[3].Text = "当前按钮设置";
				Nkeil_panel.Ckeil_panel.l[3].Text = "Selected Button Setting";
				Nkeil_panel.Ckeil_panel.l[4].Text = "功能选择";
				Nkeil_panel.Ckeil_panel.l[4].Text = "Mapping Functions";
				Nkeil_panel.Ckeil_panel.l[5].Text = "保存";
				Nkeil_panel.Ckeil_panel.l[5].Text = "Save";
				Nkeil_panel.Ckeil_panel.buttonl[1].Text = "单击模式";
				Nkeil_panel.Ckeil_panel.buttonl[1].Text = "Press";
				Nkeil_panel.Ckeil_panel.buttonl[3].Text = "锁定模式";
				Nkeil_panel.Ckeil_panel.buttonl[3].Text = "Lock";
				Nkeil_panel.Ckeil_panel.led_panel.l[1].Text = "照明灯光";
				Nkeil_panel.Ckeil_panel.led_panel.l[1].Text = "Lighting";
				Nkeil_panel.Ckeil_panel.led_panel.l[2].Text = "功能反馈灯光";
				Nkeil_panel.Ckeil_panel.led_panel.l[2].Text = "Trigger Reaction";
				Nkeil_panel.Ckeil_panel.led_panel.l[8].Text = "常亮";
				Nkeil_panel.Ckeil_panel.led_panel.l[8].Text = "On";
				Nkeil_panel.Ckeil_panel.led_panel.l[9].Text = "闪烁";
				Nkeil_panel.Ckeil_panel.led_panel.l[9].Text = "Flash";
				// Each LED panel labels its 14 colour-slot menu items Delete and Add. The same
				// loop repeats for the t80a, respond_led and rpm panels.
				for (int i = 0; i < 14; i++)
				{
					Nkeil_panel.Ckeil_panel.led_panel.color_slot[i].item_delete.Text = "Delete";
					Nkeil_panel.Ckeil_panel.led_panel.color_slot[i].item_add.Text = "Add";
				}
				Nt80a_panel.Ct80a_panel.l[3].Text = "当前按钮设置";
				Nt80a_panel.Ct80a_panel.l[3].Text = "Selected Toggle Switch Setting";
				Nt80a_panel.Ct80a_panel.l[4].Text = "功能选择";
				Nt80a_panel.Ct80a_panel.l[4].Text = "Mapping Functions";
				Nt80a_panel.Ct80a_panel.l[5].Text = "Save";
				Nt80a_panel.Ct80a_panel.led_panel.l[1].Text = "照明灯光";
				Nt80a_panel.Ct80a_panel.led_panel.l[1].Text = "Lighting";
				Nt80a_panel.Ct80a_panel.led_panel.l[2].Text = "功能反馈灯光";
				Nt80a_panel.Ct80a_panel.led_panel.l[2].Text = "Trigger Reaction";
				Nt80a_panel.Ct80a_panel.led_panel.l[8].Text = "常亮";
				Nt80a_panel.Ct80a_panel.led_panel.l[8].Text = "On";
				Nt80a_panel.Ct80a_panel.led_panel.l[9].Text = "闪烁";
				Nt80a_panel.Ct80a_panel.led_panel.l[9].Text = "Flash";
				for (int j = 0; j < 14; j++)
				{
					Nt80a_panel.Ct80a_panel.led_panel.color_slot[j].item_delete.Text = "Delete";
					Nt80a_panel.Ct80a_panel.led_panel.color_slot[j].item_add.Text = "Add";
				}
				Nrespond_led.Crespond_led.l[3].Text = "功能反馈灯设置";
				Nrespond_led.Crespond_led.l[3].Text = "Trigger Reaction LED Setting";
				Nrespond_led.Crespond_led.l[5].Text = "保存";
				Nrespond_led.Crespond_led.l[5].Text = "Save";
				Nrespond_led.Crespond_led.led_panel.l[1].Text = "照明灯光";
				Nrespond_led.Crespond_led.led_panel.l[1].Text = "Lighting";
				Nrespond_led.Crespond_led.led_panel.l[2].Text = "功能反馈灯光";
				Nrespond_led.Crespond_led.led_panel.l[2].Text = "Trigger Reaction";
				Nrespond_led.Crespond_led.led_panel.l[8].Text = "常亮";
				Nrespond_led.Crespond_led.led_panel.l[8].Text = "On";
				Nrespond_led.Crespond_led.led_panel.l[9].Text = "闪烁";
				Nrespond_led.Crespond_led.led_panel.l[9].Text = "Flash";
				for (int k = 0; k < 14; k++)
				{
					Nrespond_led.Crespond_led.led_panel.color_slot[k].item_delete.Text = "Delete";
					Nrespond_led.Crespond_led.led_panel.color_slot[k].item_add.Text = "Add";
				}
				Nencoder_panel.Cencoder_panel.l[4].Text = "旋钮设置";
				Nencoder_panel.Cencoder_panel.l[4].Text = "Knob Setting";
				Nencoder_panel.Cencoder_panel.l[5].Text = "输出模式";
				Nencoder_panel.Cencoder_panel.l[5].Text = "Output Mode";
				Nencoder_panel.Cencoder_panel.l[6].Text = "保存";
				Nencoder_panel.Cencoder_panel.l[6].Text = "Save";
				Nencoder_panel.Cencoder_panel.l[7].Text = "0-5V AN输出";
				Nencoder_panel.Cencoder_panel.l[7].Text = "AN";
				Nencoder_panel.Cencoder_panel.l[8].Text = "8位置开关";
				Nencoder_panel.Cencoder_panel.l[8].Text = "8 Position Switch";
				Nrpm_panel.Crpm_panel.l[2].Text = "转速灯map设置";
				Nrpm_panel.Crpm_panel.l[2].Text = "RPM Light Map Setting";
				Nrpm_panel.Crpm_panel.l[3].Text = "转速/RPM";
				Nrpm_panel.Crpm_panel.l[3].Text = "RPM";
				Nrpm_panel.Crpm_panel.l[4].Text = "灯光/LED";
				Nrpm_panel.Crpm_panel.l[4].Text = "LED";
				Nrpm_panel.Crpm_panel.l[5].Text = "换挡提示";
				Nrpm_panel.Crpm_panel.l[5].Text = "Shift Indicator";
				Nrpm_panel.Crpm_panel.l[6].Text = "MAP表格灯光";
				Nrpm_panel.Crpm_panel.l[6].Text = "RPM Table LED Setting";
				Nrpm_panel.Crpm_panel.l[7].Text = "清空配置";
				Nrpm_panel.Crpm_panel.l[7].Text = "Clear Configuration";
				Nrpm_panel.Crpm_panel.l[8].Text = "恢复到修改前";
				Nrpm_panel.Crpm_panel.l[8].Text = "Restore to Previous Settings";
				Nrpm_panel.Crpm_panel.l[9].Text = "完成编辑";
				Nrpm_panel.Crpm_panel.l[9].Text = "Done";
				// Sizes the three rpm buttons 50 px wider than their captions and places l[11] 10
				// px right of l[10]. For example, if l[7] is 120 wide, l[10] becomes 170.
				Nrpm_panel.Crpm_panel.l[10].Width = Nrpm_panel.Crpm_panel.l[7].Width + 50;
				Nrpm_panel.Crpm_panel.l[11].Left = Nrpm_panel.Crpm_panel.l[10].Right + 10;
				Nrpm_panel.Crpm_panel.l[11].Width = Nrpm_panel.Crpm_panel.l[8].Width + 50;
				Nrpm_panel.Crpm_panel.l[12].Width = Nrpm_panel.Crpm_panel.l[9].Width + 50;
				for (int l = 0; l < 14; l++)
				{
					Nrpm_panel.Crpm_panel.led_panel.color_slot[l].item_delete.Text = "Delete";
					Nrpm_panel.Crpm_panel.led_panel.color_slot[l].item_add.Text = "Add";
				}
				// noticel is reached through the name_panel instance and has 28 entries, 0 to 27.
				// textl and buttonl are reached as static members, and textl uses indices 28 to
				// 32.
				for (int m = 0; m < 28; m++)
				{
					this.name_panel.noticel[m].Text = "Edit Label Here";
				}
				Nname_panel.Cname_panel.textl[28].Text = "按钮发送通道";
				Nname_panel.Cname_panel.textl[28].Text = "Button Output Channel";
				Nname_panel.Cname_panel.textl[29].Text = "旋钮发送通道";
				Nname_panel.Cname_panel.textl[29].Text = "Knob Output Channel";
				Nname_panel.Cname_panel.textl[30].Text = "接收通道";
				Nname_panel.Cname_panel.textl[30].Text = "Input Channel";
				Nname_panel.Cname_panel.textl[31].Text = "AN输出";
				Nname_panel.Cname_panel.textl[31].Text = "AN Output";
				Nname_panel.Cname_panel.textl[32].Text = "8档位开关输出";
				Nname_panel.Cname_panel.textl[32].Text = "8 Position Switch Output";
				Nname_panel.Cname_panel.buttonl[3].Text = "清空配置";
				Nname_panel.Cname_panel.buttonl[3].Text = "Clear Configuration";
				Nname_panel.Cname_panel.buttonl[4].Text = "恢复到修改前";
				Nname_panel.Cname_panel.buttonl[4].Text = "Restore to Previous Settings";
				Nname_panel.Cname_panel.buttonl[5].Text = "完成编辑";
				Nname_panel.Cname_panel.buttonl[5].Text = "Done";
				// For n = 3, 4, 5, buttonl[n-3] (0, 1, 2) is made 50 px wider than buttonl[n], and
				// buttonl[n] is centred in its own parent with integer division. For example, a
				// parent 200 wide and a caption 90 wide give Left = 100 - 45 = 55.
				for (int n = 3; n < 6; n++)
				{
					Nname_panel.Cname_panel.buttonl[n - 3].Width = Nname_panel.Cname_panel.buttonl[n].Width + 50;
					Nname_panel.Cname_panel.buttonl[n].Left = Nname_panel.Cname_panel.buttonl[n].Parent.Width / 2 - Nname_panel.Cname_panel.buttonl[n].Width / 2;
					Nname_panel.Cname_panel.buttonl[n].Top = Nname_panel.Cname_panel.buttonl[n].Parent.Height / 2 - Nname_panel.Cname_panel.buttonl[n].Height / 2;
				}
				// Runs after the loop, so buttonl[0].Right already reflects its new width.
				Nname_panel.Cname_panel.buttonl[1].Left = Nname_panel.Cname_panel.buttonl[0].Right + 10;
				this.setting_panel.distributor_button.Text = "用户管理";
				this.setting_panel.distributor_button.Text = "User Setting";
				this.setting_panel.developer_button.Text = "经销商管理";
				this.setting_panel.developer_button.Text = "Distributor Setting";
				this.setting_panel.l[5].Text = "CAN总线设置";
				this.setting_panel.l[5].Text = "CAN BUS";
				this.setting_panel.l[6].Text = "按钮状态";
				this.setting_panel.l[6].Text = "Button Status";
				this.setting_panel.l[7].Text = "接收状态";
				this.setting_panel.l[7].Text = "Info Status";
				this.setting_panel.l[10].Text = "LED功能灯亮度";
				this.setting_panel.l[10].Text = "LED Brightness";
				this.setting_panel.l[11].Text = "按钮灯光亮度";
				this.setting_panel.l[11].Text = "Button Brightness";
				this.setting_panel.l[8].Text = "帮助文档";
				this.setting_panel.l[8].Text = "Help";
				// Centres the pair l[53] and l[8] roughly across l[3]'s width. For example, with
				// l[3] 300 wide, l[8] 40 and l[53] 20: l[53].Left = 150 - 20 - 10 = 120, and the
				// next line gives l[8].Left = 143. The pair spans 120 to 183.
				this.setting_panel.l[53].Left = this.setting_panel.l[3].Width / 2 - this.setting_panel.l[8].Width / 2 - this.setting_panel.l[53].Width / 2;
				this.setting_panel.l[8].Left = this.setting_panel.l[53].Right + 3;
				this.setting_panel.l[9].Text = "编辑功能菜单";
				this.setting_panel.l[9].Text = "Edit Function Menu";
				// Same centring for l[54] and l[9] across l[4]'s width.
				this.setting_panel.l[54].Left = this.setting_panel.l[4].Width / 2 - this.setting_panel.l[9].Width / 2 - this.setting_panel.l[54].Width / 2;
				this.setting_panel.l[9].Left = this.setting_panel.l[54].Right + 3;
				this.setting_panel.l[35].Text = "CAN比特率";
				this.setting_panel.l[35].Text = "CAN bit rate";
				this.setting_panel.l[36].Text = "左侧旋钮";
				this.setting_panel.l[36].Text = "Left Knob";
				this.setting_panel.l[37].Text = "右侧旋钮";
				this.setting_panel.l[37].Text = "Right Knob";
				// l[38] and l[39] sit 5 px to the right of the status captions l[6] and l[7].
				this.setting_panel.l[38].Left = this.setting_panel.l[6].Right + 5;
				this.setting_panel.l[39].Left = this.setting_panel.l[7].Right + 5;
				this.motec_panel.ltext[0].Text = "MOTEC CAN 数据流设置";
				this.motec_panel.ltext[0].Text = "MOTEC CAN Data Steam Setting";
				this.motec_panel.ltext[1].Text = "MOTEC ECU 型号/协议";
				this.motec_panel.ltext[1].Text = "MOTEC ECU Model";
				this.motec_panel.ltext[2].Text = "发送 CAN ID (10进制)";
				this.motec_panel.ltext[2].Text = "Sending CAN ID(decimal)";
				this.motec_panel.ltext[3].Text = "CAN接收信息状态";
				this.motec_panel.ltext[3].Text = "CAN Reception Status";
				this.motec_panel.ltext[4].Text = "燃油压力";
				this.motec_panel.ltext[4].Text = "Fuel Pressure";
				this.motec_panel.ltext[5].Text = "曲轴箱压力";
				this.motec_panel.ltext[5].Text = "Crankcase Pressure";
				this.motec_panel.ltext[6].Text = "爆震";
				this.motec_panel.ltext[6].Text = "Knock";
				this.motec_panel.ltext[7].Text = "机油压力";
				this.motec_panel.ltext[7].Text = "Oil Pressure";
				this.motec_panel.ltext[8].Text = "机油温度";
				this.motec_panel.ltext[8].Text = "Oil Temp";
				this.motec_panel.ltext[9].Text = "引擎速度";
				this.motec_panel.ltext[9].Text = "Engine Speed";
				this.motec_panel.ltext[10].Text = "冷却液压力";
				this.motec_panel.ltext[10].Text = "Coolant Pressure";
				this.motec_panel.ltext[11].Text = "冷却液温度";
				this.motec_panel.ltext[11].Text = "Coolant Temp";
				this.motec_panel.ltext[12].Text = "燃油泵状态";
				this.motec_panel.ltext[12].Text = "Fuel Pump Status";
				this.motec_panel.ltext[13].Text = "Anti Lag";
				this.motec_panel.ltext[14].Text = "起步控制";
				this.motec_panel.ltext[14].Text = "Launch Control";
				this.motec_panel.ltext[15].Text = "挡位";
				this.motec_panel.ltext[15].Text = "Gear";
				this.motec_panel.lresult[0].Text = "     开启";
				this.motec_panel.lresult[0].Text = "     Enable";
				// lresult[4] to lresult[11], eight entries, start as Error.
				for (int num5 = 4; num5 < 12; num5++)
				{
					this.motec_panel.lresult[num5].Text = "Error";
				}
				this.motec_panel.lresult[19].Text = "     启用";
				this.motec_panel.lresult[19].Text = "     Enable";
				this.motec_panel.lresult[20].Text = "倒车档";
				this.motec_panel.lresult[20].Text = "Reverse Gear";
				this.motec_panel.lresult[21].Text = "Neutral Gear";
				this.motec_panel.lresult[22].Text = "1挡";
				this.motec_panel.lresult[22].Text = "1st Gear";
				this.motec_panel.lresult[23].Text = "2挡";
				this.motec_panel.lresult[23].Text = "2nd Gear";
				this.motec_panel.lresult[24].Text = "3挡";
				this.motec_panel.lresult[24].Text = "3rd Gear";
				this.motec_panel.lresult[25].Text = "4挡";
				this.motec_panel.lresult[25].Text = "4th Gear";
				this.motec_panel.lresult[26].Text = "5挡";
				this.motec_panel.lresult[26].Text = "5th Gear";
				this.motec_panel.lresult[27].Text = "6挡";
				this.motec_panel.lresult[27].Text = "6th Gear";
				this.motec_panel.combobox1.str[0] = "M1 系列";
				this.motec_panel.combobox1.str[0] = "M1 Series";
				// ltext[16] to ltext[23] are filled by two loops; the second loop's text replaces
				// the first's.
				for (int num6 = 0; num6 < 8; num6++)
				{
					this.motec_panel.ltext[num6 + 16].Text = "正常";
				}
				for (int num7 = 0; num7 < 8; num7++)
				{
					this.motec_panel.ltext[num7 + 16].Text = "Normal";
				}
				// ltext[25] and ltext[26] both start as 未启用.
				this.motec_panel.ltext[25].Text = "未启用";
				this.motec_panel.ltext[25].Text = "Disabled";
				this.motec_panel.ltext[26].Text = "Disabled";
				this.setting_panel.motec_hub.ltext[0].Text = "开通MOTEC 协议模式";
				this.setting_panel.motec_hub.ltext[0].Text = "Activate Motec Mode";
				// Centres ltext[0] in its parent. The same formula is used for ltext[1], ltext[2]
				// and ltext[7].
				this.setting_panel.motec_hub.ltext[0].Left = this.setting_panel.motec_hub.ltext[0].Parent.Width / 2 - this.setting_panel.motec_hub.ltext[0].Width / 2;
				this.setting_panel.motec_hub.ltext[1].Text = "暂时仅支持M1系列";
				this.setting_panel.motec_hub.ltext[1].Text = "For now, support M1 series only";
				this.setting_panel.motec_hub.ltext[1].Left = this.setting_panel.motec_hub.ltext[1].Parent.Width / 2 - this.setting_panel.motec_hub.ltext[1].Width / 2;
				this.setting_panel.motec_hub.ltext[2].Text = "MOTEC CAN 数据流设置";
				this.setting_panel.motec_hub.ltext[2].Text = "MOTEC Data Stream Setting";
				this.setting_panel.motec_hub.ltext[2].Left = this.setting_panel.motec_hub.ltext[2].Parent.Width / 2 - this.setting_panel.motec_hub.ltext[2].Width / 2;
				this.setting_panel.motec_hub.ltext[3].Text = "当前can协议模式: ";
				this.setting_panel.motec_hub.ltext[3].Text = "Current Protocol Type:";
				this.setting_panel.motec_hub.ltext[5].Text = "切换至";
				this.setting_panel.motec_hub.ltext[5].Text = "Switch to";
				this.setting_panel.motec_hub.ltext[6].Text = "通用模式";
				this.setting_panel.motec_hub.ltext[6].Text = "General";
				this.setting_panel.motec_hub.ltext[7].Text = "MOTEC CAN 数据流设置";
				this.setting_panel.motec_hub.ltext[7].Text = "MOTEC Data Stream Setting";
				this.setting_panel.motec_hub.ltext[7].Left = this.setting_panel.motec_hub.ltext[7].Parent.Width / 2 - this.setting_panel.motec_hub.ltext[7].Width / 2;
				this.setting_panel.motec_hub.ltext[8].Text = "当前can协议模式: ";
				this.setting_panel.motec_hub.ltext[8].Text = "Current Protocol Type:";
				this.setting_panel.motec_hub.ltext[9].Text = "通用";
				this.setting_panel.motec_hub.ltext[9].Text = "General";
				this.setting_panel.motec_hub.ltext[10].Text = "切换至";
				this.setting_panel.motec_hub.ltext[10].Text = "Switch to";
				this.setting_panel.motec_hub.ltext[11].Text = "MOTEC模式";
				this.setting_panel.motec_hub.ltext[11].Text = "MOTEC";
				this.motec_activate.ltext[0].Text = "开通MOTEC协议模式";
				this.motec_activate.ltext[0].Text = "Activate Motec Protocol";
				this.motec_activate.ltext[1].Text = "设备ID:";
				this.motec_activate.ltext[1].Text = "Device ID:";
				this.motec_activate.ltext[5].Text = "与您的经销商或者ZESTEK官方";
				this.motec_activate.ltext[5].Text = "Contact your dealer or Torsarix";
				this.motec_activate.ltext[6].Text = "燃氪 TORSARIX 官方售前邮箱 :";
				this.motec_activate.ltext[6].Text = "Torsarix official email:";
				this.motec_activate.ltext[8].Text = "查询经销商";
				this.motec_activate.ltext[8].Text = "Find your dealer";
				this.motec_activate.ltext[9].Text = "告知经销商或者ZESTEK官方购买意向,并提供您的6位设备ID,\n并支付激活费用";
				this.motec_activate.ltext[9].Text = "Provide your 6 digit device ID to our dealer\nor Torsarix while purchasing";
				this.motec_activate.ltext[10].Text = "收到 XX 位激活密钥 并激活设备";
				this.motec_activate.ltext[10].Text = "Activate the device after receiving the activation code";
				this.motec_activate.ltext[11].Text = "服务条款与售价";
				this.motec_activate.ltext[11].Text = "Term of condition pricing";
				this.motec_activate.ltext[12].Text = "请输入您的激活密钥";
				this.motec_activate.ltext[12].Text = "Enter your code";
				this.motec_activate.ltext[13].Text = "开通MOTEC 协议模式";
				this.motec_activate.ltext[13].Text = "Activate MOTEC Protocol";
				this.motec_activate.ltext[14].Text = "激活失败请重试";
				this.motec_activate.ltext[14].Text = "Activation Failed";
				this.motec_activate.ltext[15].Text = "开通MOTEC 协议模式";
				this.motec_activate.ltext[15].Text = "Activate MOTEC Protocol";
				this.motec_activate.ltext[16].Text = "激活成功";
				this.motec_activate.ltext[16].Text = "Activation Succeed";
				// The two images are placed directly at the right edges of ltext[8] and ltext[11],
				// which have just been given their final captions.
				this.motec_activate.limage[2].Left = this.motec_activate.ltext[8].Right;
				this.motec_activate.limage[3].Left = this.motec_activate.ltext[11].Right;
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// AutoScaleMode.None keeps the fixed pixel sizes used throughout this form unscaled. The
		/// icon is loaded from the images folder under Application.StartupPath and throws if that
		/// file is missing.
		/// </summary>
		public void InitializeComponent()
		{
			checked
			{
				base.AutoScaleDimensions = new SizeF(6f, 12f);
				base.AutoScaleMode = AutoScaleMode.None;
				base.BackgroundImageLayout = ImageLayout.Stretch;
				base.ClientSize = new Size(1200, 900);
				base.FormBorderStyle = FormBorderStyle.None;
				this.Name = "CAN_HUB_STUDIO";
				this.Text = "CAN_HUB_STUDIO";
				base.Icon = new Icon(Application.StartupPath + "/images/CAN HUB.ico");
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Each call starts another thread running DownloadFwThread at highest priority. The thread
		/// is not marked as background, so it keeps the process alive until it finishes.
		/// </summary>
		public void label2_Click(object sender, EventArgs e)
		{
			Thread thread = new Thread(this.DownloadFwThread)
			{
				Priority = ThreadPriority.Highest
			};
			thread.Start();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// With disposing true, the components container is freed first, and the finally block
		/// still runs Form's cleanup if that throws. With disposing false, only Form's own cleanup
		/// runs and the managed components are not touched.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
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
	}
}
