using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OEM_HUB_STUDIO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The main form, built once with new OEM_HUB_STUDIO(args) as main builds it and run on its own UI
/// thread, and the stand-in hub's state file, in a temporary folder. Test bodies reach the panels'
/// static controls only inside Get and Do: Mono may build a class's statics when a method that
/// names them is compiled, and the first thread to build a control receives the worker's reports.
/// </summary>
static unsafe class Ui
{
    public static readonly string State = Path.Combine(Path.GetTempPath(), "hub-state-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".txt");
    static OEM_HUB_STUDIO.OEM_HUB_STUDIO form;

    static Ui()
    {
        Environment.SetEnvironmentVariable("HUB_STATE", State);
        AppDomain.CurrentDomain.ProcessExit += (s, e) => form?.Invoke((Action)form.Close);
    }

    public static OEM_HUB_STUDIO.OEM_HUB_STUDIO Form
    {
        get
        {
            if (form == null)
            {
                var ready = new ManualResetEventSlim();
                var thread = new Thread(() =>
                {
                    form = new OEM_HUB_STUDIO.OEM_HUB_STUDIO(new string[0]);
                    form.Show();
                    ready.Set();
                    Application.Run(form);
                }) { IsBackground = true };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.Wait();
            }
            return form;
        }
    }

    public static void Do(Action<OEM_HUB_STUDIO.OEM_HUB_STUDIO> action) => Form.Invoke(action, Form);

    public static T Get<T>(Func<OEM_HUB_STUDIO.OEM_HUB_STUDIO, T> get) => (T)Form.Invoke(get, Form);

    public static void Wait(Func<OEM_HUB_STUDIO.OEM_HUB_STUDIO, bool> condition)
    {
        for (int i = 0; i < 250 && !Get(condition); i++)
            Thread.Sleep(20);
        Assert.True(Get(condition), "timed out");
    }

    /// <summary>Writes the hub's state file and waits for the form to take the hub's state.</summary>
    public static void Plug(string state)
    {
        File.WriteAllText(State, state);
        Wait(f => f.data_ready);
    }

    /// <summary>Presses a control on the wheel and waits until the hub marks it as edited.</summary>
    public static void Press(int kind, int index)
    {
        Plug("pressed " + kind + " " + index + "\n");
        Wait(f => f.kind == kind && Value(51) == index);
    }

    public static void Unplug()
    {
        File.Delete(State);
        Wait(f => !f.data_ready);
    }

    /// <summary>A live value of the hub, as the form's device block last read it.</summary>
    public static int Value(int i) => Module1.oem->values[i];

    /// <summary>Slots 0..6 of a control, read with a device block of the test's own.</summary>
    public static int[] Slots(byte index)
    {
        COEM* device = Module1.NewDevice();
        for (int i = 0; i < 100 && device->report_page != 1; i++)
        {
            Module1.UpdateDevice(device);
            Module1.RequestIndex(device, index);
            Module1.UpdateDevice(device);
        }
        int[] slots = new int[7];
        for (int i = 0; i < 7; i++)
            slots[i] = device->extra_values[i];
        return slots;
    }

    /// <summary>Raises a mouse event on a control or menu item, as a press there would.</summary>
    public static void Mouse(object target, string name, int x = 1, int y = 1) =>
        target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(MouseEventArgs) }, null)
            .Invoke(target, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

    public static void Click(object target, int x = 1, int y = 1)
    {
        Mouse(target, "OnMouseDown", x, y);
        Mouse(target, "OnMouseUp", x, y);
    }

    /// <summary>Whether control is in front of its siblings.</summary>
    public static bool Front(Control control) => control.Parent.Controls.GetChildIndex(control) == 0;
}
