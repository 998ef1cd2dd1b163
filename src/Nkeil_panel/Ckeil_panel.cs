/*
 * Builds a fixed-position side panel of labels for one control's settings, with a combobox and an
 * LED sub-panel, and sends the chosen press or lock mode to the device. Set must run first: it
 * creates the label arrays, gives both comboboxes their parent and placement, and builds the LED
 * panel. Update later fills the comboboxes with item strings. On its first call it builds them,
 * and on later calls it refreshes them. The label arrays, the comboboxes and the ready flag are
 * static, so every instance shares them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Nkeil_panel
{
    public class Ckeil_panel
    {

        public System.Windows.Forms.Control parent;
        /// <summary>
        /// Static, so a second call to Set replaces the labels every instance sees. Index 0 is the
        /// panel container, and 1 to 5 sit inside it, with 5 later moved into 2.
        /// </summary>
        public static MyLabel[] l = null;
        public static MyLabel[] buttonl = null;
        public void Set()
        {

            l = new MyLabel[6];

            l[0] = new MyLabel();
            // Children are parented to l[0] before l[0] gets its own parent, so every Location set
            // below is relative to the container.
            for (int i = 1; i < l.Length; i++)
            {
                l[i] = new MyLabel();
                l[i].Parent = l[0];
            }
            l[0].Location = new Point(825,70);
            l[0].Size = new Size(360, 615);
            l[0].Parent = parent;

            l[0].BackgroundImage = Module1.PaintLabelA(1,1, 360, 615, Color.FromArgb(30,255,255,255), Color.FromArgb(28,28,28), Color.FromArgb(28,28,28));
            l[1].Location = new Point(320, 10);
            l[1].Size = new Size(30, 30);
            l[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/back_2.png");
            l[2].Location = new Point(15, 565);
            l[2].Size = new Size(330, 32);
            l[2].BackgroundImage = Module1.PaintLabelA(4,1, 330, 32, Color.FromArgb(46,255,255,255), Color.FromArgb(38,38,38), Color.FromArgb(38, 38, 38));

            for(int i = 3; i <= 5; i++)
            {
                l[i].AutoSize = true;
            }

            l[3].Text = "当前按钮设置";
            l[3].Location = new Point(15,10);
            l[3].Font = new Font("Source Han Sans SC Normal", 10.5f);
            l[3].ForeColor = Color.FromArgb(79, 255, 255, 255);
            l[4].Text = "功能选择";
            l[4].Location = new Point(15,65);
            l[4].Font = new Font("Source Han Sans SC Medium", 10.5f);

            l[5].Text = "保存";
            l[5].Font = new Font("Source Han Sans SC Medium", 10.5f);
            // l[5] is AutoSize and already has its text and font, so its Width and Height here are
            // the final text size. Once l[5] moves into l[2] on the next lines, these offsets
            // count from l[2]'s corner and centre the text on it.
            l[5].Left = l[2].Width / 2 - l[5].Width / 2;
            l[5].Top = l[2].Height / 2 - l[5].Height / 2;
            l[5].Parent = l[2];

            // Only placement and id are set here; the combobox itself is built by the first Update
            // call, not by Set.
            combobox.parent = l[0];
            combobox.size = new Size(330, 32);
            combobox.location = new Point(15,110);
            combobox.id = 0;

            led_panel.combobox.id = 1;
            led_panel.parent = l[0];
            led_panel.location = new Point(5,165);
            led_panel.Set();

            // Two marker/text pairs: indices 0 and 1 share Name "0", and 2 and 3 share Name "1",
            // which OnMode turns into the mode number. The drawing below matches what ShowMode(0)
            // produces.
            buttonl = new MyLabel[4] ;
            for (int i = 0; i < 4; i++)
            {
                buttonl[i] = new MyLabel();
                buttonl[i].Parent = l[0];
            }
            buttonl[0].Size = new Size(16, 16);
            buttonl[1].AutoSize = true;
            buttonl[2].Size = new Size(12, 12);
            buttonl[3].AutoSize = true;
            buttonl[0].Location = new Point(185,73);
            buttonl[1].Location = new Point(206,68);
            buttonl[2].Location = new Point(269,73);
            buttonl[3].Location = new Point(290,68);
            buttonl[0].Name = "0";
            buttonl[1].Name = "0";
            buttonl[2].Name = "1";
            buttonl[3].Name = "1";

            buttonl[1].Text = "单击模式";
            buttonl[3].Text = "锁定模式";
            buttonl[1].Font = new Font("Source Han Sans SC Medium", 10.5f);
            buttonl[3].Font = new Font("Source Han Sans SC Normal", 10.5f);
            buttonl[1].ForeColor = Color.White;
            buttonl[3].ForeColor = Color.FromArgb(169, 169 ,169);

            buttonl[0].BackgroundImage = Module1.PaintCircle(12, 3, Color.FromArgb(73, 73, 73), Color.White);
            buttonl[2].BackgroundImage = Module1.PaintCircle(12, 0, Color.FromArgb(73, 73, 73), Color.FromArgb(73, 73, 73));
            for (int i = 0; i < 4; i++)
            {
                buttonl[i].MouseDown += OnMode;
            }
            System.GC.KeepAlive(this);

        }
        /// <summary>
        /// Press (Name "0") or Lock (Name "1"); the choice goes to slot 3.
        /// </summary>
        public unsafe void OnMode(object sender, MouseEventArgs e)
        {
            // For these labels the Name parses to 0 or 1. The display is updated before the value
            // goes to function slot 3 of the current control_id.
            int mode = Convert.ToInt16(((MyLabel)sender).Name);
            ShowMode(mode);
            Module1.SetFunction(Module1.oem, (byte)mode, Module1.control_id, 3);
        }
        /// <summary>
        /// Marks the mode: 0 Press, 1 Lock.
        /// </summary>
        public static void ShowMode(int mode)
        {
            // Index arithmetic picks the pair. Mode 0 makes marker 0 the chosen one, marker 2 the
            // other, text 1 white and text 3 grey. Mode 1 swaps them to marker 2, marker 0, text 3
            // white and text 1 grey. Only 0 and 1 stay inside the four-element array.
            Module1.Mark(buttonl[2 * mode], buttonl[2 - 2 * mode]);
            buttonl[1 + 2 * mode].ForeColor = Color.White;
            buttonl[3 - 2 * mode].ForeColor = Color.FromArgb(169, 169, 169);
        }
                    /// <summary>
                    /// Shared by all instances; false until the first Update has built the
                    /// comboboxes.
                    /// </summary>
                    public static bool ready = false;
        public static Ccombobox combobox = new Ccombobox();
        public static Nled_panel.Cled_panel led_panel = new Nled_panel.Cled_panel();
        public static void Update(String[] str1, String[] str2)
        {
            // The strings are stored before either Set or Update runs, so both paths see the new
            // items. str1 feeds this panel's combobox (id 0) and str2 the LED panel's (id 1).
            combobox.str = str1;
            led_panel.combobox.str = str2;
            if (ready == false)
            {
                ready = true;
                combobox.Set();
                led_panel.combobox.Set();
            }
            else
            {
                combobox.Update();
                led_panel.combobox.Update();
            }
         }
     }

   
}
