/*
 * Drives the RPM panel's light map, its RPM limit boxes and its flash knob on the one shared main
 * form. Each test works on the panels' static controls only inside Ui.Get or Ui.Do, so every step
 * runs on the form's UI thread. Presses and drags are played as reflected mouse events, and
 * results are copied out inside that same call before they are asserted.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nrpm_panel;
using Xunit;

public class RpmTests
{
    /// <summary>Moves the pointer onto a point of a control, where the map and the knob read it.</summary>
    static void Point(Control control, int x, int y) => Cursor.Position = control.PointToScreen(new Point(x, y));

    [Fact]
    public void A_dragged_rectangle_takes_the_palette_colour_and_the_switch_turns_it_off()
    {
        // The array is cloned inside the call, so the later switch press cannot change the cells
        // being checked.
        var cells = Ui.Get(f =>
        {
            Ui.Click(f.setting_panel.l[38]);
            // Index 9 * row + column on a grid nine cells wide: this corner is row 1, column 1,
            // cell 10.
            Ui.Mouse(Crpm_panel.map.l[9 * 1 + 1], "OnMouseDown");
            // (145, 90) falls in column 3, row 2 with cells 45 by 40 pixels, the same cell as
            // lbase[21].
            Point(Crpm_panel.map.@base, 45 * 3 + 10, 40 * 2 + 10);
            Ui.Mouse(Crpm_panel.map.lbase[9 * 2 + 3], "OnMouseUp");
            Ui.Click(Crpm_panel.led_panel.l[6], 146, 56);
            return (int[])Crpm_panel.map.v.Clone();
        });
        int colour = Ui.Get(f => f.setting_panel.color.ToArgb());
        int[] selected = { 10, 11, 12, 19, 20, 21 };
        // Cells 10 to 21 span rows 1 and 2, columns 1 to 3. The count check proves that no cell
        // outside them took the colour.
        Assert.All(selected, i => Assert.Equal(colour, cells[i]));
        Assert.Equal(6, cells.Count(v => v != 0));
        Assert.Equal(Color.FromArgb(colour), Ui.Get(f => Crpm_panel.map.l[12].BackColor));
        Ui.Do(f => Ui.Click(Crpm_panel.led_panel.l[5]));
        Assert.All(Ui.Get(f => Crpm_panel.map.v), v => Assert.Equal(0, v));
    }

    [Fact]
    public void Clear_empties_the_map_and_Restore_brings_back_the_opened_one()
    {
        var map = Ui.Get(f => Crpm_panel.map);
        Ui.Do(f =>
        {
            Ui.Click(f.setting_panel.l[39]);
            map.SetV(0, 0, 0, 0, Color.Red.ToArgb());
            Ui.Click(Crpm_panel.l[9]);
            Ui.Click(f.setting_panel.l[39]);
            map.SetV(1, 1, 2, 2, Color.Blue.ToArgb());
            Ui.Click(Crpm_panel.l[11]);
        });
        // After l[11], the red cell set before l[9] is back, and the blue square from (1, 1) to
        // (2, 2), which covers v[10] and v[20], is gone.
        Assert.Equal(new[] { Color.Red.ToArgb(), 0, 0 }, new[] { map.v[0], map.v[10], map.v[20] });
        Ui.Do(f => Ui.Click(Crpm_panel.l[10]));
        Assert.All(map.v, v => Assert.Equal(0, v));
        Ui.Do(f => Ui.Click(Crpm_panel.l[12]));
        Assert.False(Ui.Get(f => Crpm_panel.l[0].Visible));
    }

    [Fact]
    public void An_RPM_limit_stays_strictly_between_its_neighbours()
    {
        var limits = Ui.Get(f =>
        {
            var boxes = Crpm_panel.rpm_interval.textbox;
            // Lower boxes hold higher limits, as the expected results show. Empty boxes are left
            // as typed.
            string[] typed = { "70000", "", "", "5000", "6000", "1000", "x", "", "", "0" };
            for (int i = 0; i < 10; i++)
                boxes[i].Text = typed[i];
            // Box 4 is checked before box 5, so box 5 is judged against the already corrected
            // 4999.
            foreach (int i in new[] { 0, 4, 5, 6, 9 })
                Crpm_panel.rpm_interval.OnLostFocus(boxes[i], System.EventArgs.Empty);
            return boxes.Select(b => b.Text).ToArray();
        });
        // 70000 drops to 59999. 6000 must stay below box 3's 5000, so it becomes 4999. 1000
        // already sits below 4999 and stays. "x" and "0" both become 1.
        Assert.Equal(new[] { "59999", "4999", "1000", "1", "1" }, new[] { limits[0], limits[4], limits[5], limits[6], limits[9] });
    }

    [Fact]
    public void The_flash_knob_drags_along_its_track_only_while_pressed()
    {
        var tops = Ui.Get(f =>
        {
            var knob = Csparkle.l[3];
            var track = Crpm_panel.sparkle.@base;
            Ui.Mouse(knob, "OnMouseDown", 5, 5);
            // Pointer positions far outside the track show the knob is clamped to 360 at the
            // bottom and 0 at the top.
            Point(track, 5, 1000);
            Ui.Mouse(knob, "OnMouseMove");
            int bottom = knob.Top;
            Point(track, 5, -500);
            Ui.Mouse(knob, "OnMouseMove");
            int top = knob.Top;
            Ui.Mouse(knob, "OnMouseUp");
            // After the release, this move must leave the knob at 0.
            Point(track, 5, 200);
            Ui.Mouse(knob, "OnMouseMove");
            return new[] { bottom, top, knob.Top, Csparkle.l[2].Height };
        });
        Assert.Equal(new[] { 360, 0, 0, 3 }, tops);
        Assert.False(OEM_HUB_STUDIO.Module1.sparkle_mouse_down);
    }
}
