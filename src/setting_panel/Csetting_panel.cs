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
        public void OpenHelpPage(object sender, MouseEventArgs e) {
            // Opens the guidebook with the shell's default handler for .htm files.
            System.Diagnostics.Process.Start(Application.StartupPath + @"\files\can hub guidebook.htm");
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

            GC.KeepAlive(this);
        }
    }
}
