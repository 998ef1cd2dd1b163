/*
 * Builds the right-hand settings panel for the three-direction layout and fills its six dropdowns
 * with function names. Set creates nine labels, with l[0] as the framed container at (825, 70)
 * inside parent, plus six Ccombobox objects positioned on l[0] with ids 0 to 5. The static Update
 * passes the same string array to every dropdown. On its first call it calls each dropdown's Set,
 * and on later calls each dropdown's Update. parent must be assigned before Set, and Set must run
 * before Update.
 */
using System.Windows.Forms;

using System.Drawing;

using System;

using Newtonsoft.Json;

namespace N_3dir_panel
{
    public class C_3dir_panel
    {

        public Control parent;
        /// <summary>
        /// The arrays are static so that the static Update can reach them; a second instance's Set
        /// replaces them.
        /// </summary>
        public static MyLabel[] l;
        public static bool ready = false;
        public static Ccombobox[] _3dir;
        public void Set()
        {
            l = new MyLabel[9];
            l[0] = new MyLabel();

            // Labels 1 to 8 are given l[0] as parent first, so the Locations below are relative to
            // the panel, not to the form.
            for (int i = 1; i < 9; i++)
            {
                l[i] = new MyLabel();
                l[i].Parent = l[0];

            }

            l[0].Location = new Point(825, 70);
            l[0].Size = new Size(360, 615);
            l[0].Parent = parent;

            l[0].BackgroundImage = (Module1.PaintLabelA(1, 1, 360, 615, Color.FromArgb(30, 255, 255, 255), Color.FromArgb(28, 28, 28), Color.FromArgb(28, 28, 28)));

            l[1].Location = new Point(320, 10);
            l[1].Size = new Size(30, 30);
            l[1].BackgroundImage = (new Bitmap(Application.StartupPath + "/images/back_2.png"));

            l[2].Location = new Point(23, 143);
            l[2].Size = new Size(314, 33);
            l[2].BackgroundImage = (new Bitmap(Application.StartupPath + "/images/3dir1.png"));

            l[3].Location = new Point(124, 180);
            l[3].Size = new Size(113, 53);
            l[3].BackgroundImage = (new Bitmap(Application.StartupPath + "/images/3dir2.png"));

            l[4].Location = new Point(23, 236);
            l[4].Size = new Size(314, 33);
            l[4].BackgroundImage = (new Bitmap(Application.StartupPath + "/images/3dir3.png"));

            l[5].Location = new Point(15, 565);
            l[5].Size = new Size(330, 32);
            l[5].BackgroundImage = ((
            Module1.PaintLabelA(4, 1, 330, 32, Color.FromArgb(46, 255, 255, 255), Color.FromArgb(38, 38, 38), Color.FromArgb(38, 38, 38))));

            for (int i = 6; i <= 8; i++)
            {
                // The text labels size themselves to their text, and the centring of l[8] below
                // relies on that measured size.
                l[i].AutoSize = true;

            }
            l[6].Text = "当前按钮设置";
            l[6].Location = new Point(15, 10);
            l[6].Font = new Font("Source Han Sans SC Normal", 10.5F);
            l[6].ForeColor = Color.FromArgb(79, 255, 255, 255);

            l[7].Text = "功能选择";
            l[7].Location = new Point(15, 65);
            l[7].Font = new Font("Source Han Sans SC Medium", 10.5F);

            l[8].Text = "保存";
            l[8].Font = new Font("Source Han Sans SC Medium", 10.5F);
            // Centres the text on the 330x32 bar. The font is set before this because the
            // auto-sized width depends on it, and only then is l[8] moved from l[0] onto l[5].
            l[8].Left = l[5].Width / 2 - l[8].Width / 2;
            l[8].Top = l[5].Height / 2 - l[8].Height / 2;
            l[8].Parent = l[5];

            //初始化第三级面板上的按钮
            _3dir = new Ccombobox[6];
            for (int i = 0; i < 6; i++)
            {
                _3dir[i] = new Ccombobox();
                _3dir[i].parent = l[0];
                _3dir[i].size = new Size(160, 32);


            }
            // The two middle boxes are narrower: at x 15 and 240 with width 105, they end at 120
            // and 345 inside the 360-wide panel.
            _3dir[4].size = new Size(105, 32);
            _3dir[5].size = new Size(105, 32);

            _3dir[0].location = new Point(15, 110);
            _3dir[1].location = new Point(15, 270);
            _3dir[2].location = new Point(185, 110);
            _3dir[3].location = new Point(185, 270);
            _3dir[4].location = new Point(15, 190);
            _3dir[5].location = new Point(240, 190);

            //初始化每个按钮的编号
            for (int i = 0; i < 6; i++)
            {
                _3dir[i].id = i;
            }
            GC.KeepAlive(this);

        }

        public static void Update(string[] str)
        {
            for (int i = 0; i < 6; i++)
            {
                _3dir[i].str = str;
            }

            // The ready flag makes the dropdowns build themselves once; after that, new strings
            // only go through their Update.
            if (!ready)
            {
                ready = true;
                for (int i = 0; i < 6; i++)
                {
                    _3dir[i].Set();
                }

            }
            else
            {
                for (int i = 0; i < 6; i++)
                {
                    _3dir[i].Update();
                }
            }
        }
    }
}
