using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OEM_HUB_STUDIO
{
    unsafe partial class Module1
    {
        /// <summary>The hub's device block, zeroed, shared by the form's worker and the panels.</summary>
        internal static COEM* oem = NewDevice();

        /// <summary>The control being edited; 0, the hub itself, while the settings panel is in front.</summary>
        internal static byte control_id;

        internal static int combobox_id;
        internal static int keyboard_id;
        internal static int color_id;

        // The flash knob's drag: press time, pressed flag and grab point.
        internal static int sparkle_clock;
        internal static bool sparkle_mouse_down;
        internal static Point sparkle_location_to_controller;

        [DllImport("hid_hub.dll")]
        static extern int GetHandle(int vendor, int product, int* index, void** handle);

        [DllImport("kernel32.dll")]
        internal static extern void Sleep(uint dwMilliseconds);

        [DllImport("winmm.dll")]
        internal static extern uint timeBeginPeriod(uint uPeriod);

        [DllImport("winmm.dll")]
        internal static extern uint timeEndPeriod(uint uPeriod);

        [DllImport("msvcrt.dll")]
        internal static extern int clock();

        internal static COEM* NewDevice()
        {
            COEM* device = (COEM*)Marshal.AllocHGlobal(sizeof(COEM));
            *device = new COEM();
            return device;
        }

        /// <summary>Sends an activation code, in the same shape as SetFunction.</summary>
        internal static bool SendCode(COEM* device, ulong code)
        {
            byte* p = (byte*)device;
            p[CommandOffset] = 18;
            p[SubCommandOffset] = 8;
            *(ulong*)(p + IndexOffset) = code;
            return WriteReport(device);
        }

        /// <summary>
        /// Draws a pair of option markers: the chosen one large with a white ring, the other small
        /// and flat.
        /// </summary>
        internal static void Mark(Label chosen, Label other)
        {
            chosen.Size = new Size(16, 16);
            chosen.BackgroundImage = PaintCircle(12, 3, Color.FromArgb(73, 73, 73), Color.White);
            other.Size = new Size(12, 12);
            other.BackgroundImage = PaintCircle(12, 0, Color.FromArgb(73, 73, 73), Color.FromArgb(73, 73, 73));
        }

        [System.STAThread]
        static int Main(string[] args) => main(args);
    }
}
