/*
 * Tests the help link, the name panel, the name dialog and the brightness track bar. The help test
 * writes its own xdg-open script, puts only that script's folder on PATH, and reads back the path
 * the script was given. The dialog tests start the opening click with BeginInvoke, so the test
 * thread stays free to play steps through Ui.Do while that click has not yet returned. The track
 * bar test reads the hub's live values to check that the bar's value was sent.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ndistributor_form;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void Help_opens_the_guidebook_with_the_desktop_handler_and_nothing_without_one()
    {
        // TickCount in the folder name gives each run a fresh folder.
        string bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "handler" + Environment.TickCount)).FullName;
        // The script writes the path to page and then moves it to opened. The file appears only
        // when it is complete, so the polling loop never reads half a line. mv is given by full
        // path because PATH will hold only this folder.
        File.WriteAllText(bin + "/xdg-open", "#!/bin/sh\necho \"$1\" > " + bin + "/page && /bin/mv " + bin + "/page " + bin + "/opened\n");
        System.Diagnostics.Process.Start("chmod", "+x " + bin + "/xdg-open").WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        try
        {
            // With PATH set to bin alone, the only handler that can be found is the script.
            Environment.SetEnvironmentVariable("PATH", bin);
            Ui.Do(f => Ui.Click(f.setting_panel.l[8]));
            // Waits up to 100 × 20 ms, two seconds in all.
            for (int i = 0; i < 100 && !File.Exists(bin + "/opened"); i++)
                System.Threading.Thread.Sleep(20);
            string page = File.ReadAllText(bin + "/opened").Trim();
            Assert.Equal(Application.StartupPath + "/files/can hub guidebook.htm", page);
            Assert.Contains("RPM light map", File.ReadAllText(page));
            // A folder that does not exist leaves no handler. The test passes only if OpenHelpPage
            // then returns without an exception, even with null arguments.
            Environment.SetEnvironmentVariable("PATH", bin + "/none");
            Ui.Do(f => f.setting_panel.OpenHelpPage(null, null));
        }
        finally
        {
            // PATH is restored even when an assertion fails, so later tests see the original
            // value.
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }

    [Fact]
    public void Edit_Function_Menu_opens_the_name_panel_over_the_others()
    {
        Ui.Do(f => Ui.Click(f.setting_panel.l[54]));
        // Front means child index 0 among the panel's siblings.
        Assert.True(Ui.Get(f => Nname_panel.Cname_panel.@base.Visible && Ui.Front(Nname_panel.Cname_panel.@base)));
        Ui.Do(f => Ui.Click(Nname_panel.Cname_panel.buttonl[5]));
        Assert.False(Ui.Get(f => Nname_panel.Cname_panel.@base.Visible));
    }

    /// <summary>Opens a dialog the way a click does, plays steps in it, and waits for it to close.</summary>
    static void InDialog(Func<OEM_HUB_STUDIO.OEM_HUB_STUDIO, Control> button, Action steps)
    {
        // Set only when the click call returns, which the last line requires within 5000 ms.
        var closed = new System.Threading.ManualResetEventSlim();
        Ui.Form.BeginInvoke((Action)(() =>
        {
            Ui.Click(button(Ui.Form));
            closed.Set();
        }));
        // The dialog's steps wait until its first control is visible.
        Ui.Wait(f => Cdistributor_form.l[0].Visible);
        Ui.Do(f => steps());
        Assert.True(closed.Wait(5000));
    }

    /// <summary>Presses Enter in a text box, as the keyboard does.</summary>
    static void Enter(Control box)
    {
        // 0x0102 is WM_CHAR and 13 is carriage return. Calling the box's protected WndProc through
        // reflection delivers them as a typed Enter.
        var args = new object[] { Message.Create(box.Handle, 0x0102, (IntPtr)13, IntPtr.Zero) };
        box.GetType().GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(box, args);
    }

    [Fact]
    public void Name_dialog_refuses_an_empty_name_accepts_one_and_keeps_only_an_accepted_one()
    {
        string refused = null;
        // Each starts opposite to its expected value, so the assertions fail if the steps never
        // ran.
        bool saved = true, covered = true;
        InDialog(f => f.setting_panel.distributor_button, () =>
        {
            Cdistributor_form.user_name.Text = "";
            Enter(Cdistributor_form.user_name);
            // An empty name pressed with Enter must show "ERROR", leave savef false, and keep the
            // notice label behind its siblings.
            Ui.Click(Cdistributor_form.l[3]);
            Enter(Cdistributor_form.user_name);
            refused = Cdistributor_form.user_name.Text;
            saved = Cdistributor_form.savef;
            covered = Ui.Front(Cdistributor_form.noticel);
            Cdistributor_form.user_name.Text = "Alice";
            Ui.Click(Cdistributor_form.l[4]);
        });
        Assert.Equal("ERROR", refused);
        Assert.False(saved);
        Assert.False(covered);
        Assert.True(Ui.Get(f => Cdistributor_form.savef));
        // A second dialog, left through l[2] with "Bob" typed, must keep savef false and the
        // accepted "Alice".
        InDialog(f => f.setting_panel.distributor_button, () =>
        {
            Cdistributor_form.user_name.Text = "Bob";
            Ui.Click(Cdistributor_form.l[2]);
        });
        Assert.False(Ui.Get(f => Cdistributor_form.savef));
        Assert.Equal("Alice", Ui.Get(f => Cdistributor_form.user_name.Text));
        Assert.False(Ui.Get(f =>
        {
            // The using block disposes the save-as form inside the UI call. Two Enters on its box
            // must leave savef false.
            using (var save = new Nsave_as_form.Csave_as_form())
            {
                save.Show();
                Enter(Nsave_as_form.Csave_as_form.textbox);
                Enter(Nsave_as_form.Csave_as_form.textbox);
                return Nsave_as_form.Csave_as_form.savef;
            }
        }));
    }

    [Fact]
    public void Track_bar_steps_and_drags_within_its_range_and_sends_its_value()
    {
        // An empty state file is enough for data_ready, which the sent value needs.
        Ui.Plug("");
        var values = Ui.Get(f =>
        {
            f.setting_panel.OnBack2Setting(null, null);
            Ctrackbar bar = f.setting_panel.button_brightness;
            // From 99, two presses of add stop at 100.
            bar.Update(99);
            Ui.Click(bar.add);
            Ui.Click(bar.add);
            int top = bar.value;
            Ui.Mouse(bar.back_slider, "OnMouseDown", 7, 7);
            // A drag far to the left stops at 0, and minus at 0 stays at 0.
            Ui.Mouse(bar.back_slider, "OnMouseMove", -1000, 7);
            int left = bar.value;
            Ui.Click(bar.minus);
            int below = bar.value;
            Ui.Mouse(bar.back_slider, "OnMouseDown", 7, 7);
            // Moving by half the free track width lands near the middle, hence the 45 to 55 range.
            Ui.Mouse(bar.back_slider, "OnMouseMove", 7 + (bar.back_container.Width - bar.back_slider.Width) / 2, 7);
            Ui.Mouse(bar.back_slider, "OnMouseUp", 7, 7);
            return new[] { top, left, below, bar.value };
        });
        Assert.Equal(new[] { 100, 0, 0 }, new[] { values[0], values[1], values[2] });
        Assert.InRange(values[3], 45, 55);
        // The hub's value 46 must come to equal the bar's value.
        Ui.Wait(f => Ui.Value(46) == values[3]);
    }
}
