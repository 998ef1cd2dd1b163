/*
 * Builds the right-hand settings panel for the seven-direction layout and fills its seven
 * dropdowns with function names. Set creates eight labels, with l[0] as the framed container at
 * (825, 70) inside the static parent, plus seven Ccombobox objects with ids 0 to 6. Boxes 0 to 5
 * sit on l[0]. Box 6 is built on parent.Parent, and each Update then moves its first item label
 * back into l[0]. Update shares the static arrays with Set and needs Set to have run first, and
 * parent must have its own Parent by the first Update.
 */
using System.Windows.Forms;

using System.Drawing;


using Newtonsoft.Json;

namespace N_7dir_panel
{
    public class C_7dir_panel
    {

        public static Control parent;
        public static bool ready = false;
        public static MyLabel[] l;
        public static Ccombobox[] _7dir;
        public void Set()
        {
            // Labels 1 to 7 get l[0] as parent, so their positions below are panel-relative.
            l = new MyLabel[8];
            l[0] = new MyLabel();

            for (int i = 1; i < 8; i++)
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

            l[2].Location = new Point(144, 155);
            l[2].Size = new Size(74, 74);
            l[2].BackgroundImage = (new Bitmap(Application.StartupPath + "/images/7dir1.png"));

            l[3].Location = new Point(26, 359);
            l[3].Size = new Size(308, 118);
            l[3].BackgroundImage = (new Bitmap(Application.StartupPath + "/images/7dir2.png"));


            l[4].Location = new Point(15, 565);
            l[4].Size = new Size(330, 32);
            l[4].BackgroundImage = ((
            Module1.PaintLabelA(4, 1, 330, 32, Color.FromArgb(46, 255, 255, 255), Color.FromArgb(38, 38, 38), Color.FromArgb(38, 38, 38))));

            for (int i = 5; i <= 7; i++)
            {
                l[i].AutoSize = true;

            }
            l[5].Text = "当前按钮设置";
            l[5].Location = new Point(15, 10);
            l[5].Font = new Font("Source Han Sans SC Normal", 10.5F);
            l[5].ForeColor = Color.FromArgb(79, 255, 255, 255);

            l[6].Text = "功能选择";
            l[6].Location = new Point(15, 65);
            l[6].Font = new Font("Source Han Sans SC Medium", 10.5F);

            l[7].Text = "保存";
            l[7].Font = new Font("Source Han Sans SC Medium", 10.5F);
            // Centres the text on the 330x32 bar. The font comes first because the auto-sized
            // width depends on it, and then l[7] is moved onto l[4].
            l[7].Left = l[4].Width / 2 - l[7].Width / 2;
            l[7].Top = l[4].Height / 2 - l[7].Height / 2;
            l[7].Parent = l[4];

            //初始化第三级面板上的按钮
            _7dir = new Ccombobox[7];
            for (int i = 0; i < 7; i++)
            {
                _7dir[i] = new Ccombobox();
                _7dir[i].parent = l[0];
            }
            // The boxes are laid out in mirrored pairs, plus one full-width box: 0 and 1 are
            // centred (55 + 255 + 50 = 360), 2 and 3 sit at the left and right edges (225 + 120 =
            // 345), and 4 and 5 are side by side.
            _7dir[0].size = new Size(255, 32);
            _7dir[1].size = new Size(255, 32);

            _7dir[0].location = new Point(55, 105);
            _7dir[1].location = new Point(55, 250);

            _7dir[2].size = new Size(120, 32);
            _7dir[3].size = new Size(120, 32);
            _7dir[2].location = new Point(15, 175);
            _7dir[3].location = new Point(225, 175);

            _7dir[4].size = new Size(160, 32);
            _7dir[5].size = new Size(160, 32);
            _7dir[4].location = new Point(15, 325);
            _7dir[5].location = new Point(190, 325);

            _7dir[6].size = new Size(330, 32);
            // Box 6 is positioned in the coordinates of l[0]'s container rather than of l[0]. With
            // l[0] at (825, 70) it lands at (840, 545), which is (15, 475) inside the panel.
            _7dir[6].location.X = l[0].Left + 15;
            _7dir[6].location.Y = l[0].Top + 475;

            //初始化每个按钮的编号
            for (int i = 0; i < 7; i++)
            {
                _7dir[i].id = i;
            }

        }

        public static void Update(string[] str)
        {


            for (int i = 0; i < 7; i++)
            {
                _7dir[i].str = str;
            }

            if (!ready)
            {
                ready = true;
                // Only boxes 0 to 5 go through the loop. Box 6 gets parent.Parent as its parent
                // before its own Set call, so it is built outside l[0].
                for (int i = 0; i < 6; i++)
                {
                    _7dir[i].Set();
                }
                _7dir[6].parent = parent.Parent;
                _7dir[6].Set();
            }
            else
            {
                for (int i = 0; i < 6; i++)
                {
                    _7dir[i].Update();
                }
                // Later calls refresh box 6 separately, mirroring the split in the first branch.
                _7dir[6].Update();
            }
            
            // After both first and later calls, box 6's item1 label l[0] is moved into the panel
            // at (15, 475), the same spot its outer location pointed to. It is given RGB 28,28,28,
            // the colour passed to PaintLabelA for the panel.
            _7dir[6].item1.l[0].Parent = l[0];
            _7dir[6].item1.l[0].Location = new Point(15, 475);

            _7dir[6].item1.l[0].BackColor = Color.FromArgb(28, 28, 28);
            
        }
    }
}
