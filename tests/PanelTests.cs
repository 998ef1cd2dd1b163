/*
 * Runs the name panel, the control panels and their switches through the Ui helpers. Ui.Press
 * makes the hub report a control of a given kind and index as pressed. Ui.Slots reads back what
 * the hub stored for a control index.
 */
using System.Linq;
using Nencoder_panel;
using Nkeil_panel;
using Nname_panel;
using Xunit;

public class PanelTests
{
    [Fact]
    public void Kept_names_fill_the_drop_downs_and_Restore_brings_them_back()
    {
        Ui.Do(f =>
        {
            Cname_panel.textbox[0].Text = "Wiper";
            Cname_panel.textbox[12].Text = "Rain";
            Cname_panel.textbox[24].Text = "Throttle";
            Cname_panel.textbox[27].Text = "Gears";
            // buttonl[2] keeps the typed names, and the drop-downs take them up. A name left empty
            // falls back to a default such as "OUT2", "AN2" or "OUT13-20".
            Ui.Click(Cname_panel.buttonl[2]);
        });
        Assert.Equal(new[] { "Wiper", "OUT2" }, Ui.Get(f => new[] { clutch_panel.Cclutch_panel.clutch_left.str[0], Nt80a_panel.Ct80a_panel.combobox_down.str[1] }));
        Assert.Equal("Wiper", Ui.Get(f => Ckeil_panel.combobox.item[0].l[1].Text));
        Assert.Equal(new[] { "Rain", "Rain" }, Ui.Get(f => new[] { Ckeil_panel.led_panel.combobox.str[0], Nrespond_led.Crespond_led.led_panel.combobox.str[0] }));
        Assert.Equal(new[] { "Throttle", "AN2", "OUT13-20", "Gears" }, Ui.Get(f => new[] { Cencoder_panel.combobox_an.str[0], Cencoder_panel.combobox_an.str[1], Cencoder_panel.combobox_di.str[0], Cencoder_panel.combobox_di.str[1] }));
        Ui.Do(f =>
        {
            Cname_panel.textbox[0].Text = "Horn";
            Cname_panel.textbox[1].Text = "Lights";
            // buttonl[4] brings back the kept names and drops the edits: textbox[0] returns to
            // "Wiper" and textbox[1] to an empty string.
            Ui.Click(Cname_panel.buttonl[4]);
        });
        Assert.Equal(new[] { "Wiper", "" }, Ui.Get(f => new[] { Cname_panel.textbox[0].Text, Cname_panel.textbox[1].Text }));
    }

    [Fact]
    public void A_pressed_control_opens_its_panel_and_shows_its_stored_choices()
    {
        var panels = Ui.Get(f => new[] { null, Ckeil_panel.l, Nt80a_panel.Ct80a_panel.l, clutch_panel.Cclutch_panel.l, Cencoder_panel.l, Nrespond_led.Crespond_led.l });
        for (int kind = 1; kind <= 5; kind++)
        {
            // Each kind is pressed with a different index, 61 to 65, so every press changes kind
            // or pressed_index and opens a panel.
            Ui.Press(kind, 60 + kind);
            Assert.True(Ui.Get(f => Ui.Front(panels[f.kind][0])));
            Ui.Do(f => Ui.Click(panels[f.kind][1]));
            // In WinForms a lower child index means nearer the front. After the panel's l[1] is
            // clicked, the settings panel lies in front of that control panel.
            Assert.True(Ui.Get(f => f.setting_panel.l[0].Parent.Controls.GetChildIndex(f.setting_panel.l[0]) < f.setting_panel.l[0].Parent.Controls.GetChildIndex(panels[f.kind][0])));
        }
        Ui.Press(1, 71);
        Ui.Do(f =>
        {
            Ui.Click(Ckeil_panel.combobox.item1.l[1]);
            Ui.Click(Ckeil_panel.combobox.item[3].l[1]);
            Ui.Click(Ckeil_panel.buttonl[3]);
            Ui.Click(Ckeil_panel.led_panel.l[2]);
            Ui.Click(Ckeil_panel.led_panel.l[11]);
        });
        Assert.Equal(Ui.Get(f => Ckeil_panel.combobox.str[3]), Ui.Get(f => Ckeil_panel.combobox.item1.l[1].Text));
        Assert.False(Ui.Get(f => Ckeil_panel.combobox.@base.Visible));
        // By the end of the clicks, item 3 of the first drop-down is stored in slot 0 of control
        // 71.
        Assert.Equal(3, Ui.Slots(71)[0]);
        Ui.Do(f =>
        {
            Ckeil_panel.led_panel.combobox.Select(4);
            // Clicking Ckeil_panel.l[5] sends the LED drop-down's choice, 4, to slot 1.
            Ui.Click(Ckeil_panel.l[5]);
        });
        Assert.Equal(4, Ui.Slots(71)[1]);
        // Control 72 has stored nothing, so its page-1 answer shows choice 0, the first mode, and
        // steady output with no trigger reaction.
        Ui.Press(1, 72);
        Ui.Wait(f => Ckeil_panel.combobox.item1.index == 0 && Ckeil_panel.buttonl[0].Width == 16 && !Ckeil_panel.led_panel.is_input && !Ckeil_panel.led_panel.is_blink && Ckeil_panel.led_panel.l[3].Visible && !Ckeil_panel.led_panel.l[4].Visible);
        // Going back to 71 brings its stored choice 3, the lock mode, the trigger reaction tab and
        // flashing back into the panel.
        Ui.Press(1, 71);
        Ui.Wait(f => Ckeil_panel.combobox.item1.index == 3 && Ckeil_panel.combobox.item1.l[1].Text == Ckeil_panel.combobox.str[3] && Ckeil_panel.buttonl[2].Width == 16 && Ckeil_panel.led_panel.is_input && Ckeil_panel.led_panel.is_blink && !Ckeil_panel.led_panel.l[3].Visible);
    }

    [Fact]
    public void Panel_switches_show_the_choice_and_send_it_to_the_control_slots()
    {
        Ui.Press(1, 73);
        Ui.Do(f =>
        {
            Ui.Click(Ckeil_panel.led_panel.l[1]);
            Ui.Click(Ckeil_panel.led_panel.l[2]);
            Ui.Click(Ckeil_panel.led_panel.l[10]);
            Ui.Click(Ckeil_panel.buttonl[3]);
        });
        Assert.Equal(new[] { true, false, true }, Ui.Get(f => new[] { Ckeil_panel.led_panel.is_input, Ckeil_panel.led_panel.is_blink, Ckeil_panel.led_panel.l[8].Visible }));
        Assert.Equal(16, Ui.Get(f => Ckeil_panel.buttonl[2].Width));
        // Slots 3 to 5 hold 1, 1 and 0: the lock mode, the trigger reaction tab, and steady rather
        // than flash.
        Assert.Equal(new[] { 1, 1, 0 }, Ui.Slots(73).Skip(3).Take(3));
        Ui.Do(f => Ui.Click(Ckeil_panel.led_panel.l[1]));
        Assert.False(Ui.Get(f => Ckeil_panel.led_panel.l[8].Visible));
        Ui.Press(4, 74);
        // Encoder l[8] selects mode 1, which hides the AN drop-down, shows the 8-position one and
        // sends 1 to slot 3.
        Ui.Do(f => Ui.Click(Cencoder_panel.l[8]));
        Assert.Equal(new[] { false, true }, Ui.Get(f => new[] { Cencoder_panel.combobox_an.item1.l[0].Visible, Cencoder_panel.combobox_di.item1.l[0].Visible }));
        Assert.Equal(1, Ui.Slots(74)[3]);
        Ui.Press(4, 75);
        // Control 75 has stored nothing, so its mode 0 shows the AN drop-down again with l[9]
        // selected.
        Ui.Wait(f => Cencoder_panel.combobox_an.item1.l[0].Visible && Cencoder_panel.l[9].Width == 16);
        Ui.Press(4, 74);
        Ui.Wait(f => Cencoder_panel.combobox_di.item1.l[0].Visible && Cencoder_panel.l[10].Width == 16);
    }
}
