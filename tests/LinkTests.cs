/*
 * Exercises the link to the hub. Ui.Plug writes hub state lines to the file at Ui.State, and
 * Ui.Unplug removes the hub. The tests check that the overlay, the status boards and the settings
 * follow the hub, and that settings written through Module1 land in the hub's slots. The last test
 * drives UpdateDevice directly through opening, both report pages and a failed read.
 */
using System.IO;
using OEM_HUB_STUDIO;
using Xunit;

public unsafe class LinkTests
{
    [Fact]
    public void Main_form_is_built_with_its_panels()
    {
        var types = Ui.Get(f => System.Array.ConvertAll(CCommon.PanelPtrs, p => p.GetType().Name));
        Assert.Equal(new[] { "Chome_panel", "Csetting_panel", "Cclutch_panel", "Cencoder_panel", "Ckeil_panel", "Ct80a_panel", "Crespond_led", "Crpm_panel", "Cname_panel", "Cmotec_panel", "Cmotec_activate", "Clock_panel" }, types);
        Assert.Equal("Connect your hub to PC", Ui.Get(f => Chome_panel.l[10].Text));
        Assert.Equal("Edit Function Menu", Ui.Get(f => f.setting_panel.l[9].Text));
    }

    [Fact]
    public void Overlay_and_status_lights_follow_the_hub()
    {
        Ui.Unplug();
        Assert.True(Ui.Get(f => Chome_panel.l[9].Visible));
        // "out 0 0 1" turns OUT3 on and "in 0 0 0 1" turns IN4 on. That puts bmp2 on output label
        // 2 and input label 3, while output label 1 keeps bmp1.
        Ui.Plug("out 0 0 1\nin 0 0 0 1\n");
        Ui.Wait(f => !Chome_panel.l[9].Visible
            && f.setting_panel.output_board.l[2].BackgroundImage == f.setting_panel.output_board.bmp2
            && f.setting_panel.output_board.l[1].BackgroundImage == f.setting_panel.output_board.bmp1
            && f.setting_panel.input_board.l[3].BackgroundImage == f.setting_panel.input_board.bmp2);
        Ui.Unplug();
        Assert.True(Ui.Get(f => Chome_panel.l[9].Visible));
    }

    [Fact]
    public void Settings_reach_the_hub_and_come_back_from_it_when_it_connects()
    {
        Ui.Plug("");
        Ui.Do(f =>
        {
            f.setting_panel.OnBack2Setting(null, null);
            // ltext[2] is Reset, which sends 1 to slot 4 of index 0 and so shows up in values[47].
            // The LED brightness in slot 2 shows up in values[45].
            Ui.Click(f.lock_panel.ltext[2]);
            f.setting_panel.led_brightness.Update(40);
            f.setting_panel.led_brightness.Send();
        });
        Ui.Wait(f => Ui.Value(47) == 1 && Ui.Value(45) == 40);
        Ui.Unplug();
        Ui.Do(f =>
        {
            // The UI is cleared while unplugged, so the values asserted after plugging back in can
            // only have come from the hub's first report.
            f.setting_panel.led_brightness.Update(0);
            f.lock_panel.Update(0);
        });
        Ui.Plug("");
        Assert.Equal(40, Ui.Get(f => f.setting_panel.led_brightness.value));
        Assert.Equal(16, Ui.Get(f => f.lock_panel.limage[2].Width));
        Ui.Do(f => Ui.Click(f.lock_panel.limage[3]));
        Ui.Wait(f => Ui.Value(47) == 0 && f.lock_panel.limage[3].Width == 16);
    }

    [Fact]
    public void UpdateDevice_opens_reads_both_pages_and_closes_on_a_failed_read()
    {
        // "out 0 7" sets OUT2 to 7. The first UpdateDevice only opens the device, so the value
        // appears after the second call.
        File.WriteAllText(Ui.State, "out 0 7\n");
        COEM* device = Module1.NewDevice();
        Module1.UpdateDevice(device);
        Assert.Equal(1, device->opened);
        Assert.Equal(1, device->connected);
        Assert.Equal(0, device->values[1]);
        Module1.UpdateDevice(device);
        Assert.Equal(7, device->values[1]);
        Module1.SetFunction(device, 9, 42, 2);
        Assert.Equal(9, Ui.Slots(42)[2]);
        Module1.SetFunction(device, 5, 42, 0);
        // RequestIndex is repeated, up to 100 reads, until a page-1 report arrives.
        for (int i = 0; i < 100 && device->report_page != 1; i++)
        {
            Module1.RequestIndex(device, 42);
            Module1.UpdateDevice(device);
        }
        Module1.UpdateDevice(device);
        // The next read is page 0 again, while extra_values still holds slot 0, which is 5.
        Assert.Equal(new[] { 0, 5 }, new[] { device->report_page, device->extra_values[0] });
        File.Delete(Ui.State);
        // With the state file removed, the read fails and sets error, and connected and opened
        // both end at 0.
        Module1.UpdateDevice(device);
        Assert.Equal(new byte[] { 0, 0, 1 }, new[] { device->opened, device->connected, device->error });
        Module1.UpdateDevice(device);
        Assert.Equal(0, device->opened);
    }
}
