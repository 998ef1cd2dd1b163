/*
 * Runs the MOTEC activation dialog, the general/MOTEC mode switch, the data-stream rows and the
 * CAN ID entry against the hub through the Ui helpers, and waits for the hub's values or the UI to
 * change in reply.
 */
using System;
using Xunit;

public class MotecTests
{
    [Fact]
    public void The_hub_refuses_a_code_and_the_bar_stays_unactivated()
    {
        // The hub is given device ID 654321, which it reports in values 26 to 28, low byte first.
        Ui.Plug("device 654321\n");
        Ui.Wait(f => Ui.Value(26) != 0);
        Ui.Do(f =>
        {
            // motec_hub.limage[0] opens the activation dialog and limage[6] sends the typed code.
            Ui.Click(f.setting_panel.motec_hub.limage[0]);
            f.motec_activate.textbox.Text = "12345678";
            Ui.Click(f.motec_activate.limage[6]);
        });
        Assert.Equal("Device ID:654321", Ui.Get(f => f.motec_activate.ltext[1].Text));
        Ui.Wait(f => !f.activating);
        // An answer of 1 (refused) brings limage[5] to the front; only an answer of 2 would show
        // limage[7].
        Assert.True(Ui.Get(f => Ui.Front(f.motec_activate.limage[5]) && Ui.Front(f.setting_panel.motec_hub.unactivate_base)));
    }

    [Fact]
    public void The_mode_switch_reaches_the_hub()
    {
        Ui.Plug("");
        Ui.Do(f =>
        {
            f.setting_panel.motec_hub.motec_base.BringToFront();
            // ltext[5] selects the general mode, sending 0 to slot 5 of index 0, which shows up in
            // values[48]. ltext[11] then sends 1 for MOTEC.
            Ui.Click(f.setting_panel.motec_hub.ltext[5]);
        });
        Ui.Wait(f => Ui.Value(48) == 0 && Ui.Front(f.setting_panel.motec_hub.general_base));
        Ui.Do(f => Ui.Click(f.setting_panel.motec_hub.ltext[11]));
        Ui.Wait(f => Ui.Value(48) == 1 && Ui.Front(f.setting_panel.motec_hub.motec_base));
    }

    [Fact]
    public void The_data_stream_rows_follow_the_hub()
    {
        // These lines set sensor 2 to non-normal, the pump to Hold, anti lag to armed, launch
        // control on and gear to 4, which is third.
        Ui.Plug("sensors 0 1 0 0 0 0 0 0\npump 3\nantilag 1\nlaunch 1\ngear 4\n");
        Ui.Do(f =>
        {
            f.setting_panel.motec_hub.motec_base.BringToFront();
            Ui.Click(f.setting_panel.motec_hub.limage[1]);
        });
        Ui.Wait(f => f.motec_panel.lresult[5].Visible);
        var shown = Ui.Get(f => Array.FindAll(f.motec_panel.lresult, l => l.Visible).Length + " " + f.motec_panel.ltext[16].Visible + f.motec_panel.ltext[17].Visible
            + f.motec_panel.lresult[15].Visible + f.motec_panel.lresult[18].Visible + f.motec_panel.lresult[0].Visible + f.motec_panel.lresult[24].Visible);
        Assert.Equal("5 TrueFalseTrueTrueTrueTrue", shown);
        Ui.Plug("gear 1\n");
        Ui.Wait(f => f.motec_panel.lresult[21].Visible && !f.motec_panel.lresult[5].Visible && f.motec_panel.ltext[17].Visible && f.motec_panel.ltext[25].Visible);
    }

    [Fact]
    public void A_confirmed_CAN_ID_reaches_the_hub()
    {
        Ui.Plug("");
        Ui.Do(f =>
        {
            f.motec_panel.textbox.Text = "1234";
            // OnLostFocus is protected, so it is called through reflection to confirm the typed
            // ID.
            typeof(System.Windows.Forms.Control).GetMethod("OnLostFocus", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f.motec_panel.textbox, new object[] { EventArgs.Empty });
        });
        // 1234 is 0x04D2, so the hub holds 210 in values[49] and 4 in values[50].
        Ui.Wait(f => (Ui.Value(49) | Ui.Value(50) << 8) == 1234);
    }
}
