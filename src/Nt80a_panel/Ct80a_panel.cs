/*
 * Builds a side panel that holds a picture, two function pickers, a LED panel and a save bar, and
 * later fills the pickers' lists. The labels and pickers are static, so one layout is shared and
 * other classes reach l[0] and l[1] directly; Set must run before they do and before Update. Set
 * only places the pickers, while Update builds them on its first call and refreshes them on later
 * calls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Nt80a_panel {
    public class Ct80a_panel {
        public Control parent;
        /// <summary>
        /// l[0] is the panel base; l[1] to l[6] are its children: the back icon, the save bar,
        /// three texts and the picture.
        /// </summary>
        public static MyLabel[] l;
        /// <summary>
        /// Static, so only the first Update ever builds the pickers, even when there is more than
        /// one instance.
        /// </summary>
        public static bool ready = false;
        public static Ccombobox combobox_up = new Ccombobox();
        public static Ccombobox combobox_down = new Ccombobox();
        public static Nled_panel.Cled_panel led_panel = new Nled_panel.Cled_panel();
        public void Set() {
            l = new MyLabel[7];
            l[0] = new MyLabel();
            // Creates l[1] to l[6] under l[0] before any of them is placed, so the locations below
            // are relative to l[0].
            int a = 1;
            do {
                l[a] = new MyLabel();
                l[a].Parent = l[0];
                a = a + 1;
            }
            while (a < 7);
            l[0].Location = new Point(825, 70);
            l[0].Size = new Size(360, 615);
            l[0].Parent = parent;
            l[0].BackgroundImage = Module1.PaintLabelA(1, 1, 360, 615, Color.FromArgb(30, 255, 255, 255), Color.FromArgb(28, 28, 28), Color.FromArgb(28, 28, 28));
            //back
            l[1].Location = new Point(320, 10);
            l[1].Size = new Size(30, 30);
            l[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/back_2.png");
            //save
            l[2].Location = new Point(15, 565);
            l[2].Size = new Size(330, 32);
            l[2].BackgroundImage = Module1.PaintLabelA(4, 1, 330, 32, Color.FromArgb(46, 255, 255, 255), Color.FromArgb(38, 38, 38), Color.FromArgb(38, 38, 38));
            for (int b = 3; b <= 5; b++) {
                l[b].AutoSize = true;
            }
            l[3].Text = "当前按钮设置";
            l[3].Location = new Point(15, 10);
            l[3].Font = new Font(familyName: "Source Han Sans SC Normal", emSize: 10.5F);
            l[3].ForeColor = Color.FromArgb(79, 255, 255, 255);

            l[4].Text = "功能选择";
            l[4].Location = new Point(15, 65);
            l[4].Font = new Font(familyName: "Source Han Sans SC Medium", emSize: 10.5F);

            l[5].Text = "保存";
            l[5].Font = new Font(familyName: "Source Han Sans SC Medium", emSize: 10.5F);
            // AutoSize has already sized l[5] from its text and font, so this centres it in the
            // 330x32 save bar before it moves into it.
            l[5].Left = l[2].Width / 2 - l[5].Width / 2;
            l[5].Top = l[2].Height / 2 - l[5].Height / 2;
            l[5].Parent = l[2];

            //picture
            l[6].Location = new Point(15, 116);
            l[6].Size = new Size(72, 73);
            l[6].BackgroundImage = new Bitmap(Application.StartupPath + "/images/t80a.png");
            combobox_up.parent = l[0];
            combobox_up.size = new Size(width: 255, height: 32);
            combobox_up.location = new Point(90, 105);
            combobox_down.parent = l[0];
            combobox_down.size = new Size(width: 255, height: 32);
            combobox_down.location = new Point(90, 165);
            // The ids 0, 1 and 2 tell the two pickers and the LED panel's picker apart.
            combobox_up.id = 0;
            combobox_down.id = 1;
            led_panel.combobox.id = 2;
            led_panel.parent = l[0];
            led_panel.location = new Point(5, 210);
            // The LED panel is laid out here, but its picker is built only by Update.
            led_panel.Set();
            GC.KeepAlive(this);
        }
        public static void Update(string[] str, string[] str2) {
            // Both pickers share the same list str; the LED picker gets str2.
            combobox_up.str = str;
            combobox_down.str = str;
            led_panel.combobox.str = str2;
            // The first call builds the pickers with the parent, size, location and id that Set
            // gave them; later calls only refresh them with the new lists.
            if (ready == false) {
                ready = true;
                combobox_up.Set();
                combobox_down.Set();
                led_panel.combobox.Set();
            }
            else {
                combobox_up.Update();
                combobox_down.Update();
                led_panel.combobox.Update();
            }
        }
    }
}
