/*
 * Builds the LED sub-panel: two tabs, a steady/flash option pair, a colour wheel with a draggable
 * cursor, a 2×7 grid of colour slots and a combobox. Set reads parent and location, so they are
 * assigned before it runs. The tab and option handlers change the is_input and is_blink flags,
 * redraw through Update, then send the new value to a device function slot. Picking a colour,
 * either from a wheel point or from a Color, works out hue and saturation. It stores them with the
 * colour in the settings panel reached through CCommon.PanelPtrs[1], then moves the cursor to
 * match.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Nled_panel
{
    public class Cled_panel
    {
        public System.Windows.Forms.Control parent;
        public MyLabel[] l = null;
        public Ccolor_slot[] color_slot = null;
        public Point location;

        /// <summary>
        /// True between a press on the cursor or palette and the next mouse-up; OnCursorMove moves
        /// the cursor only while it is set.
        /// </summary>
        public bool mouse_down = false;
        public bool is_input = true;
        public bool is_blink = true;
        /// <summary>
        /// The pointer's offset inside the cursor at press time; Pick subtracts it so the cursor
        /// keeps the same grab point while dragged.
        /// </summary>
        public Point mouse_location_to_controller;
        public Ccombobox combobox = new Ccombobox();
        public int index = 0;
        public void Set ()
        {
            // Index 0 is the container. 1 and 2 are the tabs and 3 and 4 their underlines. 5 is
            // the switch image, 6 the palette and 7 the cursor, moved into the palette. 8 and 9
            // are the option texts and 10 and 11 the option markers.
            l = new MyLabel[12];
            l[0] = new MyLabel();
            for (int i = 1; i < l.Length; i++)
            {
                l[i] = new MyLabel();
                l[i].Parent = l[0];
            }
            l[0].Location = location;
            l[0].Size = new Size(350, 370);
            l[0].Parent = parent;


            l[1].AutoSize = true;
            l[1].Text = "照明灯光";
            l[1].Location = new Point(10,10);
            l[1].Font = new System.Drawing.Font("Source Han Sans SC Medium", 10.5f);
             
            l[2].AutoSize = true;
            l[2].Text = "功能反馈灯光";
            // l[1] already has its text and font, so with AutoSize its Right is final and l[2]
            // starts 20 pixels after it.
            l[2].Top = l[1].Top;
            l[2].Left = l[1].Right + 20;
            l[2].Font = new System.Drawing.Font("Source Han Sans SC Medium", 10.5f);


            // Each 4-pixel underline takes its tab's width and sits just below it; Update shows
            // only the one for the active tab.
            l[3].BackColor = System.Drawing.Color.White;
            l[3].Width = l[1].Width;
            l[3].Height = 4;
            l[3].Left = l[1].Left;
            l[3].Top = l[1].Bottom;

            l[4].BackColor = System.Drawing.Color.White;
            l[4].Width = l[2].Width;
            l[4].Height = 4;
            l[4].Left = l[2].Left;
            l[4].Top = l[2].Bottom;

            l[5].Location = new Point(22,55);
            l[5].Size = new Size(32, 18);
            l[5].BackgroundImage = new Bitmap(Application.StartupPath + "/images/switch_on.png");

            l[6].Location = new Point(90,90);
            l[6].Size = new Size(172, 172);
            l[6].BackgroundImage = new Bitmap(Application.StartupPath +  "/images/palette.png");
            // A release over the palette ends a drag, just like a release over the cursor.
            l[6].MouseUp += OnCursorUp;

            l[7].Location = new Point(33,33);
            l[7].Size = new Size(23, 23);
            l[7].BackgroundImage = Module1.PaintCircle(23, 2, Color.White, Color.Blue);
            l[7].Parent = l[6];
            l[7].MouseDown += OnCursorDown;
            l[7].MouseUp += OnCursorUp;

            for (int i =8; i <= 9; i++)
            {
                l[i].AutoSize = true;
                l[i].Font = new System.Drawing.Font("Source Han Sans SC Normal", 9.0f);
                l[i].Top = 10;
            }
            l[8].Text = "常亮";
            l[9].Text = "闪烁";
            l[10].Location = new Point(238,14);
            l[10].Size = new Size(16, 16);
            l[11].Size = new Size(12, 12);

            // The options run left to right as marker 10, text 8, marker 11, text 9. Each Left
            // uses the previous label's Right, so the texts were set first to give their widths.
            l[11].Top = l[10].Top;
            l[8].Left = l[10].Right + 5;
            l[11].Left = l[8].Right + 10;
            l[9].Left = l[11].Right + 5;

            l[1].MouseDown += OnTab;
            l[2].MouseDown += OnTab;
            for (int i = 8; i <= 11; i++)
            {
                l[i].MouseDown += OnBlink;
            }
            // The marker and text of each option share a Name, which OnBlink reads: "0" for steady
            // and "1" for flash.
            l[10].Name = "0";
            l[8].Name = "0";
            l[11].Name = "1";
            l[9].Name = "1";
            color_slot = new Ccolor_slot[14];
            for (int i = 0; i < 14; i++)
            {
                color_slot[i] = new Ccolor_slot();
                color_slot[i].parent = l[0];
                // Every part of a slot carries the slot's index as its Name.
                color_slot[i].@base.Name = Convert.ToString(i);
                color_slot[i].slot.Name = Convert.ToString(i);
                color_slot[i].item_add.Name = Convert.ToString(i);
                color_slot[i].item_delete.Name = Convert.ToString(i);
            }
            int j = 0;
            // Rows fall at y 270 and 312, and 354 ends the loop. Columns fall at x 5, 56, …, 311,
            // and 5 + 7×51 = 362 ends it. That gives 2 × 7 = 14 positions, exactly filling
            // color_slot, so j never passes 13.
            for (int i= 270; i < 354; i+=42)
            {
                for (int k = 5; k < 362; k+= 51)
                {
                    color_slot[j].location = new Point(k, i);
                    j++;
                }
            }
            // Slots are built only after every location has been assigned.
            for (int i= 0; i < 14; i++)
            {
                color_slot[i].Set();
            }
            // Only placement is set here; the combobox is built later through Ckeil_panel.Update.
            combobox.parent = l[0];
            combobox.size = new Size(255, 32);
            combobox.location = new Point(90,50);
            System.GC.KeepAlive(this);
        }
        public void OnCursorDown (object sender, MouseEventArgs e)
        {
            mouse_down = true;
            // e.Location is relative to the cursor label, so it is the grab point inside the
            // cursor.
            mouse_location_to_controller = e.Location;
            System.GC.KeepAlive(this);
        }
        public void OnCursorUp(object sender, MouseEventArgs e)
        {
            mouse_down = false;
        }
        /// <summary>
        /// A press on the palette grabs the cursor by its centre and moves it there.
        /// </summary>
        public void OnPaletteDown(object sender, MouseEventArgs e)
        {
            mouse_down = true;
            // Grabbing at the centre puts the cursor's centre on the pointer rather than its
            // corner.
            mouse_location_to_controller = new Point(l[7].Width / 2, l[7].Height / 2);
            OnCursorMove(sender, e);
        }
        /// <summary>
        /// While pressed, the cursor follows the pointer over the palette or over itself.
        /// </summary>
        public void OnCursorMove(object sender, MouseEventArgs e)
        {
            if (mouse_down)
            {
                // Events from the cursor carry coordinates relative to it, so its Left and Top are
                // added to get palette coordinates. For example, a cursor at (33,33) with the
                // pointer at (5,7) inside it gives (38,40). Events from the palette are used
                // unchanged.
                Pick(sender == l[7] ? new Point(l[7].Left + e.X, l[7].Top + e.Y) : e.Location);
            }
        }
        /// <summary>
        /// Moves the cursor to the wheel point under p (palette coordinates), pulled onto the rim
        /// when outside, and makes that point's colour the current one.
        /// </summary>
        public unsafe void Pick(Point p)
        {
            // Subtracting the grab offset turns the pointer position into the cursor's top-left
            // corner. x and y are passed by address, so Location2HSV fills h and s and can hand
            // back an adjusted position.
            double x = p.X - mouse_location_to_controller.X, y = p.Y - mouse_location_to_controller.Y, h, s;
            Module1.Location2HSV(&x, &y, &h, &s);
            byte r, g, b;
            // Hue and saturation are truncated to int for the RGB conversion, while Place stores
            // them unrounded. Brightness comes from the settings panel's V.
            Module1.HSVtoRGB(&r, &g, &b, (int)h, (int)s, (int)Setting.V);
            Place(x, y, h, s, Color.FromArgb(r, g, b));
        }
        /// <summary>
        /// Makes color the current one and places the cursor on it.
        /// </summary>
        public unsafe void Pick(Color color)
        {
            int max = Math.Max(color.R, Math.Max(color.G, color.B));
            // Saturation becomes an integer percentage, (max − min) × 100 / max. For example,
            // (200,100,50) gives 150 × 100 / 200 = 75. Black, where max is 0, gets 0 and so avoids
            // dividing by zero.
            int s = max == 0 ? 0 : (max - Math.Min(color.R, Math.Min(color.G, color.B))) * 100 / max;
            double x, y;
            // GetHue returns degrees, truncated here for the position but passed unrounded to
            // Place; the settings panel's V is left unchanged.
            Module1.HSV2Location((int)color.GetHue(), s, &x, &y);
            Place(x, y, color.GetHue(), s, color);
        }
        void Place(double x, double y, double h, double s, Color color)
        {
            // The settings panel is written before the cursor moves. x and y are truncated to
            // whole pixels, and the cursor is repainted filled with the colour.
            Setting.H = h;
            Setting.S = s;
            Setting.color = color;
            l[7].Location = new Point((int)x, (int)y);
            l[7].BackgroundImage = Module1.PaintCircle(23, 2, Color.White, color);
        }
        /// <summary>
        /// Reads and casts slot 1 on every access; if that slot holds another type the cast throws
        /// InvalidCastException.
        /// </summary>
        static setting_panel.Csetting_panel Setting => (setting_panel.Csetting_panel)CCommon.PanelPtrs[1];
        /// <summary>
        /// The tabs: Trigger Reaction (l[2]) or Lighting (l[1]); the choice goes to slot 4.
        /// </summary>
        public unsafe void OnTab(object sender, MouseEventArgs e)
        {
            // Only a press on l[2] selects the Trigger Reaction tab; any other sender selects
            // Lighting. The panel is redrawn before the value is sent.
            is_input = sender == l[2];
            Update();
            Module1.SetFunction(Module1.oem, (byte)(is_input ? 1 : 0), Module1.control_id, 4);
        }
        /// <summary>
        /// Steady (Name "0") or flash (Name "1"); the choice goes to slot 5.
        /// </summary>
        public unsafe void OnBlink(object sender, MouseEventArgs e)
        {
            // Any Name other than "1" means steady.
            is_blink = ((MyLabel)sender).Name == "1";
            Update();
            Module1.SetFunction(Module1.oem, (byte)(is_blink ? 1 : 0), Module1.control_id, 5);
        }
        public void Update()
        {
            // On the Trigger Reaction tab, l[2] turns bold and white with its underline, and the
            // steady/flash options and combobox.item1.l[0] are shown. The other branch mirrors
            // this for l[1] and hides those options.
            if (is_input)
            {
                l[2].Font = new System.Drawing.Font("Source Han Sans SC Medium", 10.5f);
                l[1].Font = new System.Drawing.Font("Source Han Sans SC Normal", 10.5f);
                l[2].ForeColor = System.Drawing.Color.White;
                l[1].ForeColor = System.Drawing.Color.FromArgb(169, 169, 169);
                l[4].Show();
                l[3].Hide();
                for (int i = 8; i <= 11; i++)
                {
                    l[i].Show();
                }
                combobox.item1.l[0].Show();
            }
            else
            {
                l[1].Font = new System.Drawing.Font("Source Han Sans SC Medium", 10.5f);
                l[2].Font = new System.Drawing.Font("Source Han Sans SC Normal", 10.5f);
                l[1].ForeColor = System.Drawing.Color.White;
                l[2].ForeColor = System.Drawing.Color.FromArgb(169, 169, 169);
                l[3].Show();
                l[4].Hide();
                for (int i = 8; i <= 11; i++)
                {
                    l[i].Hide();
                }
                combobox.item1.l[0].Hide();
            }

            // The chosen marker grows to 16×16 with a white ring and the other shrinks to a flat
            // 12×12, the same drawing as Module1.Mark.
            if (!is_blink)
            {
                l[10].Size = new Size(16, 16);
                l[11].Size = new Size(12, 12);

                l[10].BackgroundImage = Module1.PaintCircle(12, 3, Color.FromArgb(73, 73, 73), Color.White );
                l[11].BackgroundImage = Module1.PaintCircle(12, 0, Color.FromArgb(73, 73, 73), Color.FromArgb(73, 73, 73));
            }
            else
            {
                l[11].Size = new Size(16, 16);
                l[10].Size = new Size(12, 12);


                l[11].BackgroundImage = Module1.PaintCircle(12, 3, Color.FromArgb(73, 73, 73), Color.White);
                l[10].BackgroundImage = Module1.PaintCircle(12, 0, Color.FromArgb(73, 73, 73), Color.FromArgb(73, 73, 73));

            }

            // Module1.color_id must lie in 0 to 13 to index color_slot.
            color_slot[Module1.color_id].Update();
            System.GC.KeepAlive(this);

        }

    }
}
