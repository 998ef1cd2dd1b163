/*
 * Builds the clutch settings panel, a 360 by 615 label tree at (825, 70) on parent, with a picture
 * and two drop-downs side by side. Set must run first, since it creates l and places both
 * drop-downs. The static Update then gives both drop-downs the same item list, building them on
 * its first call and only refreshing them afterwards.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace clutch_panel
{
    public class Cclutch_panel
    {
        public static MyLabel[] l = null;

        public Control parent = null;

        public void Set()
        {
            #region construct
            // Indices: l[0] is the background and l[1] the back icon. l[2] is the picture and l[3]
            // the save button, with caption l[6]. l[4] is the title and l[5] the heading.
            l = new MyLabel[7];

            l[0] = new MyLabel();
            for (int i=1;i<7;i++)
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

            l[2].Location = new Point(25, 170);
            l[2].Size = new Size(314, 207);
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/clutch.png");

            l[3].Location = new Point(15, 565);
            l[3].Size = new Size(330, 32);
            l[3].BackgroundImage = Module1.PaintLabelA(4, 1, 330, 32, Color.FromArgb(46, 255, 255, 255), Color.FromArgb(38, 38, 38), Color.FromArgb(38, 38, 38));

            for (int i=4;i<7;i++)
                l[i].AutoSize = true;

            l[4].Text = "当前按钮设置";
            l[4].Location = new Point(15, 10);
            l[4].Font = new Font("Source Han Sans SC Normal", 10.5f);
            l[4].ForeColor = Color.FromArgb(79, 255, 255, 255);

            l[5].Text = "功能选择";
            l[5].Location = new Point(15, 65);
            l[5].Font = new Font("Source Han Sans SC Medium", 10.5f);

            l[6].Text = "保存";
            l[6].Font = new Font("Source Han Sans SC Medium", 10.5f);
            l[6].Left = l[3].Width / 2 - l[6].Width / 2;
            // These run after the text and font are set, so the centring uses the caption's final
            // auto size within the 330 by 32 button.
            l[6].Top = l[3].Height / 2 - l[6].Height / 2;
            l[6].Parent = l[3];
            #endregion

            #region set controller
            clutch_left.parent = l[0];
            clutch_left.size = new Size(155, 32);
            clutch_left.location = new Point(15, 135);
            clutch_left.id = 0;

            clutch_right.parent = l[0];
            clutch_right.size = new Size(155, 32);
            // The left drop-down sits at 15 and the right at 190, each 155 wide. 15 + 155 = 170
            // leaves a 20-pixel gap, and 190 + 155 = 345 leaves the same 15-pixel margin as on the
            // left.
            clutch_right.location = new Point(190, 135);
            clutch_right.id = 1;
            #endregion
        }

        public static bool ready = false;
        public static Ccombobox clutch_left = new Ccombobox();
        public static Ccombobox clutch_right = new Ccombobox();

        public static void Update(string[] str)
        {
            clutch_left.str = str;
            clutch_right.str = str;
            
            // ready is static and never cleared, so Set runs for the two drop-downs only on the
            // first call.
            if (!ready)
            {
                ready = true;
                clutch_left.Set();
                clutch_right.Set();
            }
            else
            {
                clutch_left.Update();
                clutch_right.Update();
            }
        }
    }
}
