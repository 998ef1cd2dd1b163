/*
 * Builds the encoder settings panel, a 360 by 615 label tree at (825, 70) on parent, and lets the
 * user pick one of two output modes, each with its own drop-down. Set must run first, since it
 * creates l and gives both drop-downs their parent, size, location and id. The static Update then
 * feeds the item lists. Its first call builds both drop-downs and shows mode 0; later calls only
 * refresh them. Clicking a mode label shows that mode and passes its number to
 * Module1.SetFunction.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Nencoder_panel
{
    public class Cencoder_panel
    {
        public static MyLabel[] l = null;

        public Control parent = null;

        public void Set()
        {
            #region construct
            // Indices: l[0] is the background and l[1] the back icon. l[2] is the encoder icon and
            // l[3] the save button, with caption l[6]. l[4] is the title and l[5] the heading.
            // l[7] and l[8] are the mode texts, and l[9] and l[10] their indicators.
            l = new MyLabel[11];

            l[0] = new MyLabel();
            for (int i=1;i<11;i++)
            {
                l[i] = new MyLabel();
                l[i].Parent = l[0];
            }
            #endregion

            #region set location
            l[0].Location = new Point(825, 70);
            l[0].Size = new Size(360, 615);
            l[0].Parent = parent;
            l[0].BackgroundImage = Module1.PaintLabelA(1, 1, 360, 615, Color.FromArgb(30, 255, 255, 255), Color.FromArgb(28, 28, 28), Color.FromArgb(28, 28, 28));

            l[1].Location = new Point(320, 10);
            l[1].Size = new Size(30, 30);
            l[1].BackgroundImage = new Bitmap(System.Windows.Forms.Application.StartupPath + "/images/back_2.png");

            l[2].Location = new Point(14, 66);
            l[2].Size = new Size(69, 69);
            l[2].BackgroundImage = new Bitmap(System.Windows.Forms.Application.StartupPath + "/images/encoder_icon.png");

            l[3].Location = new Point(15, 565);
            l[3].Size = new Size(330, 32);
            l[3].BackgroundImage = Module1.PaintLabelA(4, 1, 330, 32, Color.FromArgb(46, 255, 255, 255), Color.FromArgb(38, 38, 38), Color.FromArgb(38, 38, 38));

            for (int i=4;i<9;i++)
                l[i].AutoSize = true;

            l[4].Text = "旋钮设置";
            l[4].Location = new Point(15, 10);
            l[4].Font = new Font("Source Han Sans SC Normal", 10.5f);
            l[4].ForeColor = Color.FromArgb(79, 255, 255, 255);

            l[5].Text = "输出模式";
            l[5].Location = new Point(106, 65);
            l[5].Font = new Font("Source Han Sans SC Medium", 12f);

            l[6].Text = "保存";
            l[6].Font = new Font("Source Han Sans SC Medium", 10.5f);
            l[6].Left = l[3].Width / 2 - l[6].Width / 2;
            l[6].Top = l[3].Height / 2 - l[6].Height / 2;
            l[6].Parent = l[3];
            
            l[9].Location = new Point(108, 106);
            l[9].Size = new Size(16, 16);
            l[9].Name = "0";

            l[7].Text = "0-5V AN输出";
            l[7].Location = new Point(129, 101);
            l[7].Top = 101;
            // Each item is placed from the Right edge of the one before. l[7] starts at 108 + 16 +
            // 5 = 129, l[10] 20 pixels after l[7], and l[8] 5 pixels after l[10]. These lines must
            // keep this order.
            l[7].Left = l[9].Right + 5;
            l[7].Font = new Font("Source Han Sans SC Normal", 10.5f);
            l[7].Name = "0";

            l[10].Top = l[9].Top;
            l[10].Left = l[7].Right + 20;
            l[10].Size = new Size(12, 12);
            l[10].Name = "1";

            l[8].Text = "8位置开关";
            l[8].Top = l[7].Top;
            l[8].Left = l[10].Right + 5;
            l[8].Font = new Font("Source Han Sans SC Normal", 10.5f);
            l[8].Name = "1";
            // Each text shares its indicator's Name, "0" or "1", so clicking either one reports
            // the same mode.
            for (int i = 7; i <= 10; i++)
                l[i].MouseDown += OnMode;
            #endregion

            #region set controller
            combobox_an.parent = l[0];
            combobox_an.size = new Size(332, 32);
            combobox_an.location = new Point(14, 161);
            combobox_an.id = 0;

            combobox_di.parent = l[0];
            combobox_di.size = new Size(332, 32);
            // Both drop-downs take the same spot, and ShowMode keeps only one of them visible.
            combobox_di.location = new Point(14, 161);
            combobox_di.id = 1;
            #endregion
        }

        public static bool ready = false;
        public static Ccombobox combobox_an = new Ccombobox();
        public static Ccombobox combobox_di = new Ccombobox();

        public static void Update(string[] str1, string[] str2)
        {
            combobox_an.str = str1;
            combobox_di.str = str2;
            
            // ready is static and never cleared, so only the first call runs Set and selects mode
            // 0.
            if (!ready)
            {
                ready = true;
                combobox_an.Set();
                combobox_di.Set();
                ShowMode(0);
            }
            else
            {
                combobox_an.Update();
                combobox_di.Update();
            }
        }

        /// <summary>
        /// AN (Name "0") or 8-position switch (Name "1"); the choice goes to slot 3.
        /// </summary>
        public unsafe void OnMode(object sender, MouseEventArgs e)
        {
            // Name "0" gives 0 and "1" gives 1. This is also the value passed to SetFunction.
            int mode = System.Convert.ToInt16(((MyLabel)sender).Name);
            ShowMode(mode);
            Module1.SetFunction(Module1.oem, (byte)mode, Module1.control_id, 3);
        }

        /// <summary>
        /// Marks the output mode and shows its drop-down: 0 AN, 1 the 8-position switch.
        /// </summary>
        public static void ShowMode(int mode)
        {
            // Mode 0 passes l[9] then l[10], and mode 1 passes l[10] then l[9], so the chosen
            // indicator always comes first.
            Module1.Mark(l[9 + mode], l[10 - mode]);
            combobox_an.item1.l[0].Visible = mode == 0;
            combobox_di.item1.l[0].Visible = mode == 1;
        }
    }
}
