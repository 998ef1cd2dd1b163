using System.Runtime.InteropServices;

namespace OEM_HUB_STUDIO
{
    /// <summary>
    /// The device block that Module1's link methods work on, at the byte offsets Program.cs names.
    /// The layout is the 32-bit one: in a 64-bit process the 8-byte handle overlaps values[0], and
    /// values[52] overlaps extra_values[0].
    ///
    /// What the two sides share (the stand-in in stubs/hub.c keeps the hub's side):
    /// - Output report: SetFunction (sub-command 2) stores function in slot combobox_id of control
    ///   index; SelectIndex (4) marks the control being edited; RequestIndex (6) makes the next input
    ///   report page 1; SendCode (8) sends an activation code, 8 bytes at IndexOffset.
    /// - Slots of a control: 0..2 its drop-downs by combobox id, 3 its mode switch (keil Press/Lock,
    ///   knob AN/8-position), 4 the LED tab (1 trigger reaction), 5 steady/flash (1 flash), 6..8 the
    ///   LED colour red, green, blue. A page-1 report carries slots 0..6 in extra_values.
    /// - Control index 0 is the hub itself: slot 0 ECU model, 1 CAN bit rate, 2 LED brightness,
    ///   3 button brightness, 4 lock after power-up (1 reset), 5 protocol mode (1 MOTEC), 6 and 7 the
    ///   sending CAN ID, low byte first.
    /// - A page-0 report carries the live state in values: 0..11 OUT1-12, 12..23 IN1-12, 24 the kind
    ///   of control pressed on the wheel (0 none, 1 button, 2 toggle switch, 3 paddle, 4 knob,
    ///   5 input channel) and 25 its index, 26..28 the device ID (low byte first), 29..36 the eight
    ///   sensors (0 normal), 37 fuel pump (0 On, 1 Off, 2 Prime, 3 Hold, 4 Test), 38 anti lag
    ///   (1 armed, 2 enabled), 39 launch control, 40 gear (0 reverse, 1 neutral, 2..7 first to
    ///   sixth), 41 protocol activated, 42 answer to the last code (1 refused, 2 accepted),
    ///   43..50 slots 0..7 of index 0, 51 the control being edited.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 482)]
    public unsafe struct COEM
    {
        [FieldOffset(0)] public void* handle;
        [FieldOffset(4)] public fixed int values[53];
        [FieldOffset(212)] public fixed int extra_values[7];
        [FieldOffset(336)] public int device_index;
        [FieldOffset(342)] public byte connected;
        [FieldOffset(343)] public byte error;
        [FieldOffset(344)] public byte opened;
        [FieldOffset(348)] public uint transferred;
        [FieldOffset(351)] public fixed byte output_report[65];
        [FieldOffset(416)] public fixed byte input_report[65];
        [FieldOffset(421)] public int report_type;
        [FieldOffset(425)] public int report_page;
    }
}
