using System;
using System.Drawing;
using System.Windows.Forms;

namespace setting_panel {
    public class Csetting_panel {
        public Control parent;
        public MyLabel[] l = new MyLabel[40];
        public static Ndistributor_form.Cdistributor_form distributor_form = new Ndistributor_form.Cdistributor_form();
        public static Ndeveloper_form.Cdeveloper_form developer_form = new Ndeveloper_form.Cdeveloper_form();
        public Ccombobox combobox1 = new Ccombobox();
        public Ctrackbar led_brightness = new Ctrackbar();
        public Ctrackbar button_brightness = new Ctrackbar();
        public Clight_board output_board = new Clight_board();
        public Clight_board input_board = new Clight_board();
        public Cmotec_hub motec_hub = new Cmotec_hub();
        public string[] input_str;
        public string[] motec_str;
        public string[] output_str;
        public string[] en_an_str;
        public string[] en_di_str;
        public int last_rpm = 0, counter = 0, timer = 0;
        public int index = 0;
        public Color color;
        public double H = 0, S = 0, V = 100;
        public string path;
        public MyLabel distributor_button = new MyLabel();
        public MyLabel developer_button = new MyLabel();
        /// <summary>
        /// Builds the settings panel on a base label as large as the window: Help, Edit Function
        /// Menu and the lock button above the hub picture, Left Knob and Right Knob below it, and on
        /// the right the CAN bus, the channel lights, the brightness bars, the two dialogs and the
        /// MOTEC bar. Set runs after the other panels, which it sends behind it.
        /// </summary>
        public void Set() {
            l = new MyLabel[55];
            l[0] = new MyLabel();
            l[0].Parent = parent;
            l[0].Size = new Size(1200, 700);
            foreach (int i in new int[] { 3, 4, 5, 6, 7, 10, 11, 35, 36, 37, 38, 39, 52 }) {
                l[i] = new MyLabel();
                l[i].Parent = l[0];
            }
            // Help (l[3]) and Edit Function Menu (l[4]) hold an icon and a text, which Translate
            // centres together.
            for (int i = 3; i <= 4; i++) {
                l[i].Location = new Point(30 + (i - 3) * 200, 120);
                l[i].Size = new Size(190, 32);
                l[i].BackgroundImage = Module1.PaintLabelA(4, 1, 190, 32, Color.FromArgb(46, 255, 255, 255), Color.FromArgb(38, 38, 38), Color.FromArgb(38, 38, 38));
                l[i + 5] = new MyLabel();
                l[i + 50] = new MyLabel();
                l[i + 5].Parent = l[i];
                l[i + 50].Parent = l[i];
                l[i + 5].AutoSize = true;
                l[i + 5].Font = new Font("Source Han Sans SC Medium", 10.5f);
                l[i + 5].Top = 8;
                l[i + 50].Size = new Size(14, 14);
                l[i + 50].Top = 9;
                l[i + 50].BackgroundImage = Module1.PaintCircle(14, 2, Color.White, Color.FromArgb(38, 38, 38));
                l[i].MouseUp += i == 3 ? new MouseEventHandler(OpenHelpPage) : ShowNamePanel;
                l[i + 5].MouseUp += i == 3 ? new MouseEventHandler(OpenHelpPage) : ShowNamePanel;
                l[i + 50].MouseUp += i == 3 ? new MouseEventHandler(OpenHelpPage) : ShowNamePanel;
            }
            // The lock button: the settings icon l[51] on l[52].
            l[52].Location = new Point(430, 120);
            l[52].Size = new Size(40, 32);
            l[52].BackgroundImage = l[3].BackgroundImage;
            l[51] = new MyLabel();
            l[51].Parent = l[52];
            l[51].Size = new Size(20, 20);
            l[51].Location = new Point(10, 6);
            l[51].BackgroundImage = new Bitmap(Application.StartupPath + "/images/setting_icon.png");
            l[36].Location = new Point(190, 610);
            l[37].Location = new Point(560, 610);
            foreach (int i in new int[] { 5, 6, 7, 10, 11, 35, 36, 37 }) {
                l[i].AutoSize = true;
                l[i].Font = new Font("Source Han Sans SC Medium", 10.5f);
            }
            l[5].Font = new Font("Source Han Sans SC Medium", 12f);
            l[5].Location = new Point(835, 80);
            l[35].Location = new Point(835, 122);
            l[35].ForeColor = Color.FromArgb(183, 183, 183);
            combobox1.parent = l[0];
            combobox1.size = new Size(180, 32);
            combobox1.location = new Point(995, 115);
            combobox1.id = 1;
            combobox1.str = new string[] { "125Kbps", "250Kbps", "500Kbps", "1Mbps" };
            combobox1.Set();
            // Button Status holds OUT1-12 and Info Status IN1-12; the settings icon after each
            // caption opens the RPM light map, and its Name is the index ShowRPMPanel keeps.
            Clight_board[] boards = { output_board, input_board };
            for (int i = 0; i < 2; i++) {
                l[6 + i].Location = new Point(835, 170 + 70 * i);
                l[38 + i].Top = 172 + 70 * i;
                l[38 + i].Size = new Size(16, 16);
                l[38 + i].BackgroundImage = l[51].BackgroundImage;
                l[38 + i].Name = Convert.ToString(i);
                l[38 + i].MouseUp += ShowRPMPanel;
                boards[i].length = 12;
                boards[i].width = 12;
                boards[i].height = 1;
                boards[i].gapx = 4;
                boards[i].bmp1 = Module1.PaintCircle(24, 0, Color.FromArgb(54, 54, 54), Color.FromArgb(54, 54, 54));
                boards[i].bmp2 = Module1.PaintCircle(24, 0, Color.FromArgb(255, 187, 0), Color.FromArgb(255, 187, 0));
                boards[i].font = new Font("Source Han Sans SC Normal", 8f);
                boards[i].parent = l[0];
                boards[i].location = new Point(835, 198 + 70 * i);
                boards[i].Set();
            }
            Ctrackbar[] bars = { led_brightness, button_brightness };
            for (int i = 0; i < 2; i++) {
                l[10 + i].Location = new Point(835, 315 + 70 * i);
                bars[i].parent = l[0];
                bars[i].location = new Point(830, 340 + 70 * i);
                bars[i].id = 2 + i;
                bars[i].Set();
            }
            MyLabel[] buttons = { distributor_button, developer_button };
            for (int i = 0; i < 2; i++) {
                buttons[i].Parent = l[0];
                buttons[i].AutoSize = true;
                buttons[i].Font = new Font("Source Han Sans SC Medium", 10.5f);
                buttons[i].ForeColor = Color.FromArgb(255, 199, 0);
                buttons[i].Location = new Point(835 + 170 * i, 470);
            }
            distributor_button.MouseUp += (sender, e) => OpenNameDialog(distributor_form, Ndistributor_form.Cdistributor_form.user_name, ref Ndistributor_form.Cdistributor_form.savef);
            developer_button.MouseUp += (sender, e) => OpenNameDialog(developer_form, Ndeveloper_form.Cdeveloper_form.user_name, ref Ndeveloper_form.Cdeveloper_form.savef);
            motec_hub.parent = l[0];
            motec_hub.Set();
            clutch_panel.Cclutch_panel.l[1].MouseDown += OnBack2Setting;
            Nkeil_panel.Ckeil_panel.l[1].MouseDown += OnBack2Setting;
            Nt80a_panel.Ct80a_panel.l[1].MouseDown += OnBack2Setting;
            Nencoder_panel.Cencoder_panel.l[1].MouseDown += OnBack2Setting;
            Nrespond_led.Crespond_led.l[1].MouseDown += OnBack2Setting;
            OnBack2Setting(null, null);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Opens a name dialog. It sets savef when it accepts a name, which then stays in its box;
        /// otherwise the box gets back the name it held before.
        /// </summary>
        public void OpenNameDialog(Form form, MyTextBox user_name, ref bool savef) {
            string kept = user_name.Text;
            savef = false;
            form.ShowDialog();
            if (!savef) {
                user_name.Text = kept;
            }
        }
        public void OpenHelpPage(object sender, MouseEventArgs e) {
            // Opens the guidebook with the shell's default handler for .htm files. Mono hands no
            // document to one, so elsewhere it goes to the desktop's handler, xdg-open; where there is
            // none, nothing opens.
            try {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    System.Diagnostics.Process.Start("xdg-open", "\"" + Application.StartupPath + "/files/can hub guidebook.htm\"");
                else
                    System.Diagnostics.Process.Start(Application.StartupPath + @"/files/can hub guidebook.htm");
            }
            catch (System.ComponentModel.Win32Exception) {
            }
            GC.KeepAlive(this);
        }
        public void ShowNamePanel(object sender, MouseEventArgs e) {
            // Other panels are hidden first so the name panel is the only one brought forward.
            OnBack2Setting(sender, e);
            Nname_panel.Cname_panel.@base.Show();
            Nname_panel.Cname_panel.@base.BringToFront();
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Returns to the settings view and then shows the RPM panel, remembering which button
        /// opened it.
        /// </summary>
        public void ShowRPMPanel(object sender, MouseEventArgs e) {
            OnBack2Setting(sender, e);
            Nrpm_panel.Crpm_panel.l[0].Show();
            //convert name of button to index
            index = Convert.ToInt16(((MyLabel)sender).Name);
            GC.KeepAlive(this);
        }
        public void OnBack2Setting(object sender, MouseEventArgs e) {
            clutch_panel.Cclutch_panel.l[0].SendToBack();
            Nkeil_panel.Ckeil_panel.l[0].SendToBack();
            Nt80a_panel.Ct80a_panel.l[0].SendToBack();
            Nencoder_panel.Cencoder_panel.l[0].SendToBack();
            Nrespond_led.Crespond_led.l[0].SendToBack();
            Nname_panel.Cname_panel.@base.SendToBack();
            Module1.control_id = 0;

            GC.KeepAlive(this);
        }
    }
}
