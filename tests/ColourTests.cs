/*
 * Drives the LED panel's colour wheel (l[6]) and cursor (l[7]) with simulated mouse events on the
 * form's thread, then checks the current colour and the cursor position. A second test runs a
 * colour slot through add, pick back and delete.
 */
using System;
using System.Drawing;
using Xunit;

public class ColourTests
{
    /// <summary>
    /// Computes HSV saturation as (max - min) / max. Black gives 0 / 0, which is NaN.
    /// </summary>
    static double Saturation(Color c) => (Math.Max(c.R, Math.Max(c.G, c.B)) - Math.Min(c.R, Math.Min(c.G, c.B))) / (double)Math.Max(c.R, Math.Max(c.G, c.B));

    [Fact]
    public void A_point_on_the_wheel_gives_its_colour_and_a_point_outside_is_pulled_to_the_rim()
    {
        var led = Ui.Get(f => Nkeil_panel.Ckeil_panel.led_panel);
        // The wheel's centre is at (86, 86) on the palette: 60 px right and 30 px up gives hue 26.6
        // and saturation 60 * sqrt(1.25) / 75.
        var inside = Ui.Get(f =>
        {
            Ui.Mouse(led.l[6], "OnMouseDown", 146, 56);
            Ui.Mouse(led.l[6], "OnMouseUp", 146, 56);
            return Tuple.Create(f.setting_panel.color, led.l[7].Location);
        });
        Assert.InRange(inside.Item1.GetHue(), 25, 28.5);
        Assert.InRange(Saturation(inside.Item1), 0.87, 0.91);
        // The cursor's top-left is the click point less 11 px on each axis: (146 - 11, 56 - 11) =
        // (135, 45).
        Assert.Equal(new Point(135, 45), inside.Item2);
        var rim = Ui.Get(f =>
        {
            // The press lands outside the wheel. The move then happens over the cursor's own
            // middle (11, 11), so the cursor is pulled to the rim.
            Ui.Mouse(led.l[6], "OnMouseDown", 222, 20);
            Ui.Mouse(led.l[7], "OnMouseMove", 11, 11);
            return Tuple.Create(f.setting_panel.color, led.l[7].Location);
        });
        // The button is released so that mouse_down is not left set for later tests.
        Ui.Do(f => Ui.Mouse(led.l[7], "OnMouseUp"));
        // The wheel centre (86, 86) less 11 gives (75, 75), so a cursor on the rim sits about 75
        // px from that point.
        Assert.InRange(Math.Sqrt(Math.Pow(rim.Item2.X - 75, 2) + Math.Pow(rim.Item2.Y - 75, 2)), 73.5, 75.5);
        Assert.InRange(Saturation(rim.Item1), 0.97, 1);
    }

    [Fact]
    public void A_slot_adds_the_current_colour_gives_it_back_and_is_emptied()
    {
        var led = Ui.Get(f => Nt80a_panel.Ct80a_panel.led_panel);
        var slot = led.color_slot[2];
        var added = Ui.Get(f =>
        {
            Ui.Click(led.l[6], 146, 56);
            // Clicking the slot's base stores the current colour in it.
            Ui.Click(slot.@base);
            return f.setting_panel.color;
        });
        Assert.Equal(added, slot.color);
        Assert.NotNull(Ui.Get(f => slot.slot.BackgroundImage));
        var picked = Ui.Get(f =>
        {
            // The colour at (30, 120) must differ from the stored one for the pick-back check to
            // mean anything.
            Ui.Click(led.l[6], 30, 120);
            Color other = f.setting_panel.color;
            Ui.Click(slot.slot);
            return Tuple.Create(other, f.setting_panel.color, led.l[7].Location);
        });
        Assert.NotEqual(added, picked.Item1);
        Assert.Equal(added, picked.Item2);
        // Picking the slot moves the cursor back to roughly (135, 45), where that colour was first
        // taken.
        Assert.InRange(picked.Item3.X, 133, 137);
        Assert.InRange(picked.Item3.Y, 43, 47);
        Ui.Do(f => Ui.Click(slot.item_delete));
        Assert.True(slot.color.IsEmpty);
        Assert.Null(Ui.Get(f => slot.slot.BackgroundImage));
        // SlotOf sets color_id from the clicked control's Name, so slot 2 leaves color_id at 2.
        Assert.Equal(2, OEM_HUB_STUDIO.Module1.color_id);
    }
}
