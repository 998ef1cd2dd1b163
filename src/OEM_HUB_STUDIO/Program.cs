/*
 * Provides static helpers for a Windows Forms program: the entry point, colour maths for a
 * 150-pixel colour wheel centred at (75,75), a network time lookup, raw device I/O and bitmap
 * painting. The device routines treat a COEM structure as raw bytes at fixed offsets, with the
 * native handle stored as a pointer at offset 0, state flags near 342 and separate 65-byte output
 * and input report buffers. UpdateDevice drives the device: while the opened flag is 0 it tries to
 * open, and once open each call reads one report and unpacks it into the int arrays. A failed
 * ReadFile or WriteFile clears the opened flag, so the next UpdateDevice call reopens the handle.
 * The command writers fill bytes in the output buffer, then send it through WriteReport.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net;
using Newtonsoft.Json;
using System.IO.Ports;
using System.Threading;
using System.Data;
using System.Net.Sockets;
using System.Reflection;
namespace OEM_HUB_STUDIO
{
    unsafe partial class Module1
    {
        /// <summary>
        /// Byte offsets into the COEM structure. The 52 four-byte values starting at 4 end exactly
        /// at 212, where the 7 extra values begin. The offsets must match the structure's real
        /// layout, or every read and write lands in the wrong field.
        /// </summary>
        const int ValuesOffset = 4;
        const int ExtraValuesOffset = 212;
        const int DeviceIndexOffset = 336;
        const int ConnectedOffset = 342;
        const int ErrorOffset = 343;
        const int OpenedOffset = 344;
        const int TransferredOffset = 348;
        const int OutputReportOffset = 351;
        const int CommandOffset = 352;
        const int SubCommandOffset = 353;
        const int IndexOffset = 354;
        const int ArgumentOffset = 364;
        const int FunctionOffset = 365;
        const int InputReportOffset = 416;
        const int ReportTypeOffset = 421;
        const int ReportPageOffset = 425;
        const int ReportDataOffset = 429;
        /// <summary>
        /// Reads and writes both move 65 bytes. The output buffer at 351 therefore ends at 416,
        /// exactly where the input buffer starts, so the two buffers do not overlap.
        /// </summary>
        const uint ReportLength = 65;

        /// <summary>
        /// Both imports return nonzero on success. SetLastError lets the cause of a zero return be
        /// read afterwards through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int ReadFile(void* hFile, void* lpBuffer, uint nNumberOfBytesToRead, uint* lpNumberOfBytesRead, void* lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int WriteFile(void* hFile, void* lpBuffer, uint nNumberOfBytesToWrite, uint* lpNumberOfBytesWritten, void* lpOverlapped);

        /// <summary>
        /// Takes h in degrees and s and v as percentages, and writes 0–255 channels through the
        /// pointers. C is the peak channel, y is the lowest channel, and x ramps from 0 to C-y
        /// across each 60-degree sector.
        /// </summary>
        internal static void HSVtoRGB(byte* r, byte* g, byte* b, int h, int s, int v)
        {
            float x;
            float y;
            float C;

            C = v * 2.55f;
            y = (100 - s) * (v * 2.55f) / 100;
            x = (h % 60) * (C - y) / 60;

            // Worked example: h=90, s=100, v=100 gives C=255, y=0 and x=127.5. Sector 1 then
            // yields r=127 after the byte cast, g=255 and b=0. An h of 300 or more, or a negative
            // h, falls to the default branch.
            switch (h / 60)
            {
                case 0:
                    *r = (byte)((C));
                    *g = (byte)((x + y));
                    *b = (byte)((y));
                    break;

                case 1:
                    *r = (byte)((C - x));
                    *g = (byte)((C));
                    *b = (byte)((y));
                    break;

                case 2:
                    *r = (byte)((y));
                    *g = (byte)((C));
                    *b = (byte)((x + y));
                    break;

                case 3:
                    *r = (byte)((y));
                    *g = (byte)((C - x));
                    *b = (byte)((C));
                    break;

                case 4:
                    *r = (byte)((x + y));
                    *g = (byte)((y));
                    *b = (byte)((C));
                    break;

                default:
                    *r = (byte)((C));
                    *g = (byte)((y));
                    *b = (byte)((C - x));
                    break;
            }
        }


        /// <summary>
        /// Using the same colour for BackColor and TransparencyKey makes WinForms render the form
        /// background see-through. Any pixel drawn in exactly that RGB value also becomes
        /// transparent.
        /// </summary>
        internal static void Transparent(Form form)
        {
            Color clr;

            clr = Color.FromArgb(97, 89, 96);
            form.BackColor = clr;
            clr = Color.FromArgb(97, 89, 96);
            form.TransparencyKey = clr;
        }

        [STAThread]
        internal static int main(string[] args)
        {        
            try
            {
                // Every other process with the same name is killed before the form is built, so a
                // new launch replaces a running copy. An exception from Kill jumps to the catch
                // below, and the form never opens.
                Process current = Process.GetCurrentProcess();
                Process[] processes = Process.GetProcessesByName(current.ProcessName);
                for (int i = 0; i < processes.Length; i++)
                {
                    if (processes[i].Id != current.Id)
                        processes[i].Kill();
                }
                Application.EnableVisualStyles();
                // This must run before any window is created, so it comes ahead of the form's
                // construction.
                Application.SetCompatibleTextRenderingDefault(true);
                // The using block disposes the form once Run returns after the main window closes.
                using (OEM_HUB_STUDIO form = new OEM_HUB_STUDIO(args))
                {
                    Application.Run(form);
                }
            }
            catch (Exception ex)
            {
                // An exception from startup or the message loop is reported, with exit code 1.
                Console.Error.WriteLine(ex);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns the raw Date header string from an HTTPS response, or null on timeout, on a
        /// request error, or when no header key equals "Date" exactly.
        /// </summary>
        internal static string GetNetDateTime()
        {
            WebResponse response = null;
            WebRequest request = null;
            WebHeaderCollection headers = null;
            string dates = null;
            string value;
            try
            {
                // Microsoft 사이트로 Request.
                request = WebRequest.Create("https://www.bing.com");
                request.Timeout = 3000;
                request.Credentials = CredentialCache.DefaultCredentials;
                // GetResponse throws on timeouts and non-success status codes, which leaves dates
                // as null for the catch.
                response = request.GetResponse();
                // Response Header의 Date 속성을 이용.
                headers = response.Headers;
                for (int ix = 0; ix < headers.AllKeys.Length; ix++)
                {
                    if (headers.AllKeys[ix] == "Date")
                    {
                        // The value is read through a non-public instance property named Date. If
                        // GetProperty finds no such property it returns null, and the resulting
                        // exception also ends in the catch with null.
                        dates = (string)headers.GetType().GetProperty("Date", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(headers);
                        break;
                    }
                }
                value = dates;
            }
            catch (Exception e)
            {
                // 실패하면 null을 반환.
                value = dates;
            }
            finally
            {
                // 사용이 끝나면 꼭 닫아준다.
                if (request != null)
                    request.Abort();
                if (response != null)
                    response.Close();
                if (headers != null)
                    headers.Clear();
            }
            return value;
        }

        /// <summary>
        /// Maps a hue angle and saturation to a point on a wheel of radius 75 centred at (75,75),
        /// with y growing downward. For example, H=90 and S=100 give (75,0), the top centre, and
        /// H=180 gives (0,75).
        /// </summary>
        internal static void HSV2Location(int H, int S, double* x, double* y)
        {
            double radius1;

            // S*75/100 is integer division done before the cast. For example, S=50 gives
            // 3750/100=37, not 37.5.
            radius1 = (double)(S * 75 / 100);

            *y = -(Math.Sin((double)H * 3.14159265 * 2 / 360) * radius1) + 75;
            // x comes from y by Pythagoras, so only the hue range decides whether the point lies
            // left or right of the centre.
            if (H > 90 && H < 270)
                *x = -(Math.Sqrt(Math.Pow(radius1, 2) - Math.Pow(*y - 75, 2))) + 75;
            else
                *x = Math.Sqrt(Math.Pow(radius1, 2) - Math.Pow(*y - 75, 2)) + 75;
        }

        /// <summary>
        /// Inverse of HSV2Location. A point outside the wheel is pulled onto its rim, and the
        /// clamped x and y are written back through the pointers. At the exact centre, radius1 is
        /// 0, so temp is infinite and asin(0/0) makes H NaN while S is 0.
        /// </summary>
        internal static void Location2HSV(double* x, double* y, double* H, double* S)
        {
            double radius1;
            double x1;
            double temp;

            x1 = *x - 75;
            radius1 = Math.Sqrt(Math.Pow(*y - 75, 2) + Math.Pow(x1, 2));
            // Example: (225,75) has radius 150, so temp is 0.5. The point moves to (150,75) and
            // radius1 becomes 75.
            temp = 75 / radius1;
            if (temp < 1)
            {
                *x = x1 * temp + 75;
                *y = (*y - 75) * temp + 75;
                radius1 = 75;
            }
            *H = Math.Asin(((*y - 75) / radius1)) * 360 * 0.5 / 3.14159265 + 180;
            // Right-half points are reflected. (128,22) first gives 135 and becomes 45, while
            // (128,128) first gives 225 and becomes 315. The rightmost point gives 360 rather than
            // 0.
            if (*x > 75)
            {
                if (*y < 75)
                    *H = 180 - *H;
                else
                    *H = 540 - *H;
            }
            *S = radius1 * 100 / 75;
        }

        /// <summary>
        /// Passes GetHandle the address of the int at DeviceIndexOffset and the address of the
        /// handle slot at offset 0. A nonzero return counts as opened.
        /// </summary>
        internal static bool OpenDevice(COEM* device)
        {
            byte* p = (byte*)device;
            return GetHandle(6168, 2, (int*)(p + DeviceIndexOffset), (void**)p) != 0;
        }

        /// <summary>
        /// On failure the opened and connected flags are cleared and the error flag is set, so the
        /// next UpdateDevice call reopens the device.
        /// </summary>
        internal static bool ReadReport(COEM* device)
        {
            byte* p = (byte*)device;
            if (ReadFile(*(void**)p, p + InputReportOffset, ReportLength, (uint*)(p + TransferredOffset), null) == 0)
            {
                p[OpenedOffset] = 0;
                p[ConnectedOffset] = 0;
                p[ErrorOffset] = 1;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each call does a single step: open when closed, otherwise read one report. Reports whose
        /// int at ReportTypeOffset is not 19 are read and discarded.
        /// </summary>
        internal static void UpdateDevice(COEM* device)
        {
            byte* p = (byte*)device;
            // If opening fails, the opened flag stays 0 and the next call simply retries.
            if (p[OpenedOffset] == 0)
            {
                bool opened = OpenDevice(device);
                p[OpenedOffset] = (byte)(opened ? 1 : 0);
                if (opened)
                    p[ConnectedOffset] = 1;
            }
            else if (ReadReport(device) && *(int*)(p + ReportTypeOffset) == 19)
            {
                byte* data = p + ReportDataOffset;
                // Page 0 copies 52 bytes, from 429 up to 481, which is the end of the 65-byte
                // input buffer. Any other page copies 7 bytes into the extra array. Each byte is
                // widened to an unsigned int, so byte 200 is stored as 200.
                if (*(int*)(p + ReportPageOffset) == 0)
                {
                    int* values = (int*)(p + ValuesOffset);
                    for (int i = 0; i < 52; i++)
                        values[i] = data[i];
                }
                else
                {
                    int* extra = (int*)(p + ExtraValuesOffset);
                    for (int i = 0; i < 7; i++)
                        extra[i] = data[i];
                }
            }
        }

        /// <summary>
        /// Only the command, subcommand and argument bytes are set here. Bytes such as index and
        /// function keep whatever an earlier SetFunction call left in the output buffer.
        /// </summary>
        internal static bool RequestIndex(COEM* device, byte index)
        {
            byte* p = (byte*)device;
            p[CommandOffset] = 18;
            p[SubCommandOffset] = 6;
            p[ArgumentOffset] = index;
            return WriteReport(device);
        }

        internal static bool SelectIndex(COEM* device, byte index)
        {
            byte* p = (byte*)device;
            p[CommandOffset] = 18;
            p[SubCommandOffset] = 4;
            p[ArgumentOffset] = index;
            return WriteReport(device);
        }

        internal static bool SetFunction(COEM* device, byte function, byte index, byte combobox_id)
        {
            byte* p = (byte*)device;
            p[CommandOffset] = 18;
            p[SubCommandOffset] = 2;
            *(short*)(p + IndexOffset) = index;
            p[ArgumentOffset] = combobox_id;
            p[FunctionOffset] = function;
            return WriteReport(device);
        }

        /// <summary>
        /// Sends the whole 65-byte output buffer starting at 351, including byte 351 itself, which
        /// none of these routines set. The transferred-byte count shares TransferredOffset with
        /// reads.
        /// </summary>
        internal static bool WriteReport(COEM* device)
        {
            byte* p = (byte*)device;
            if (WriteFile(*(void**)p, p + OutputReportOffset, ReportLength, (uint*)(p + TransferredOffset), null) == 0)
            {
                p[OpenedOffset] = 0;
                p[ConnectedOffset] = 0;
                p[ErrorOffset] = 1;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a new rounded-rectangle bitmap that the caller must dispose. It is filled with a
        /// vertical gradient from color2 to color3 and, when penwidth is nonzero, outlined in
        /// color1. width1 and width2 are the horizontal and vertical extents, each 2 pixels short
        /// of the bitmap.
        /// </summary>
        internal static Bitmap PaintLabelA(int radius, int penwidth
                                   , int Width, int Height
                                   , Color color1, Color color2, Color color3)
        {
            int rd;

            Bitmap bitmap1;
            Graphics graphics1;
            Point[] points = new Point[8];
            GraphicsPath gpPath1;
            GraphicsPath gpPath2;
            int width2 = Height - 2;
            int width1 = Width - 2;

            rd = radius;
            if (penwidth < radius)
            {
                // The fill's corner radius shrinks by half the pen width. For example, radius 10
                // and penwidth 4 give rd=8.
                rd = radius - (penwidth / 2);
            }

            // 배경 그림 작성 
            points[0] = new Point(0 + penwidth + rd, 0 + penwidth);
            points[1] = new Point(0 + width1 - penwidth - rd, 0 + penwidth);
            points[2] = new Point(0 + width1 - penwidth, 0 + penwidth + rd);
            points[3] = new Point(0 + width1 - penwidth, 0 + width2 - penwidth - rd);
            points[4] = new Point(0 + width1 - penwidth - rd, 0 + width2 - penwidth);
            points[5] = new Point(0 + penwidth + rd, 0 + width2 - penwidth);
            points[6] = new Point(0 + penwidth, 0 + width2 - penwidth - rd);
            points[7] = new Point(0 + penwidth, 0 + penwidth + rd);

            bitmap1 = new Bitmap(Width, Height);
            graphics1 = Graphics.FromImage(bitmap1);
            graphics1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            gpPath1 = new GraphicsPath();
            gpPath1.AddArc(penwidth, penwidth, rd * 2, rd * 2, 180f, 90f);
            gpPath1.AddLine(points[0], points[1]);
            gpPath1.AddArc(width1 - radius * 2, penwidth, rd * 2, rd * 2, 270f, 90f);
            gpPath1.AddLine(points[2], points[3]);
            gpPath1.AddArc(width1 - radius * 2, width2 - radius * 2, rd * 2, rd * 2, 0f, 90f);
            gpPath1.AddLine(points[4], points[5]);
            gpPath1.AddArc(penwidth, width2 - radius * 2, rd * 2, rd * 2, 90f, 90f);
            gpPath1.AddLine(points[6], points[7]);
              
            // The gradient starts at y=0 with color2 and reaches color3 at y=width2.
            Brush br = new LinearGradientBrush(new Point(0, 0), new Point(0, width2), color2, color3);
            graphics1.FillPath(br, gpPath1);
            br.Dispose();
            gpPath1.Dispose();

            if (penwidth != 0)
            {
                gpPath2 = new GraphicsPath();

                int penwidth2;
                int x2;
                penwidth2 = penwidth / 2;

                // The border path is inset by half the pen width, because the stroke is centred on
                // the path. With penwidth 4 the path runs from 2, and the stroke covers 0 to 4.
                points[0] = new Point(radius + penwidth2, penwidth2);
                points[1] = new Point(width1 - penwidth2 - radius, penwidth2);
                points[2] = new Point(width1 - penwidth2, radius + penwidth2);
                points[3] = new Point(width1 - penwidth2, width2 - penwidth2 - radius);
                points[4] = new Point(width1 - penwidth2 - radius, width2 - penwidth2);
                points[5] = new Point(radius + penwidth2, width2 - penwidth2);
                points[6] = new Point(penwidth2, width2 - penwidth2 - radius);
                points[7] = new Point(penwidth2, radius + penwidth2);

                gpPath2.AddArc(penwidth2, penwidth2, radius * 2, radius * 2, 180f, 90f);
                gpPath2.AddLine(points[0], points[1]);
                // x2 places the right and bottom arcs so their outer edge sits penwidth2 inside
                // width1 and width2.
                x2 = -(radius * 2) - (penwidth / 2);
                gpPath2.AddArc(width1 + x2, penwidth2, radius * 2, radius * 2, 270f, 90f);
                gpPath2.AddLine(points[2], points[3]);
                gpPath2.AddArc(width1 + x2, width2 + x2, radius * 2, radius * 2, 0f, 90f);
                gpPath2.AddLine(points[4], points[5]);
                gpPath2.AddArc(penwidth2, width2 + x2, radius * 2, radius * 2, 90f, 90f);
                gpPath2.AddLine(points[6], points[7]);

                using (Pen pen = new Pen(color1, penwidth))
                    graphics1.DrawPath(pen, gpPath2);
                gpPath2.Dispose();
            }

            graphics1.Dispose();

            return bitmap1;
        }
        /// <summary>
        /// Returns a dia-by-dia bitmap containing a circle filled with color2 and, if penwidth is
        /// nonzero, ringed in color1. For example, dia 40 and penwidth 4 fill a 32-pixel circle at
        /// offset 2 and stroke a 32-pixel ring at the same spot.
        /// </summary>
        internal static Bitmap PaintCircle(int dia, int penwidth, Color color1, Color color2)
        {
            Graphics graphics1;
            GraphicsPath gpPath1;
            int penwidth1;
            GraphicsPath gpPath2;
            int dia1;

            Bitmap bitmap1;

            dia1 = dia;
            if (penwidth < dia)
                dia1 = dia - (penwidth << 1);

            bitmap1 = new Bitmap(dia, dia);
            graphics1 = Graphics.FromImage(bitmap1);
            graphics1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            gpPath2 = new GraphicsPath();
            penwidth1 = (penwidth / 2);
            gpPath2.AddArc(penwidth1, penwidth1, dia1, dia1, 0f, 360f);
            using (SolidBrush brush = new SolidBrush(color2))
                graphics1.FillPath(brush, gpPath2);
            gpPath2.Dispose();
            if (penwidth != 0)
            {
                int dia2 = dia - (penwidth << 1);

                gpPath1 = new GraphicsPath();
                gpPath1.AddArc(penwidth1, penwidth1, dia2, dia2, 0f, 360f);
                using (Pen pen = new Pen(color1, penwidth))
                    graphics1.DrawPath(pen, gpPath1);
                gpPath1.Dispose();
            }
            graphics1.Dispose();

            return bitmap1;
        }
        /// <summary>
        /// Fills a circle with color3, strokes a ring of width penwidth1 in color1, then strokes a
        /// second ring in color2 on top of it. Example: dia 40, penwidth1 4 and penwidth2 2 give a
        /// fill and first ring of 32 pixels at offset 2, and a second ring of 35 pixels at offset
        /// 0.
        /// </summary>
        internal static Bitmap PaintDonut(int dia, int penwidth1, int penwidth2, Color color1, Color color2, Color color3)
        {
            Graphics graphics1;
            GraphicsPath gpPath1;
            GraphicsPath gpPath2;
            int penwidth3;
            GraphicsPath gpPath3;
            int dia2;

            Bitmap bitmap1;

            dia2 = dia;
            if (penwidth1 < dia)
                dia2 = dia - (penwidth1 << 1);

            bitmap1 = new Bitmap(dia, dia);
            graphics1 = Graphics.FromImage(bitmap1);
            graphics1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            gpPath3 = new GraphicsPath();
            penwidth3 = penwidth1 / 2;
            gpPath3.AddArc(penwidth3, penwidth3, dia2, dia2, 0f, 360f);
            using (SolidBrush brush = new SolidBrush(color3))
                graphics1.FillPath(brush, gpPath3);
            gpPath3.Dispose();

            // The second, color2 ring is drawn only inside this branch, so a zero penwidth1 also
            // suppresses it whatever penwidth2 is.
            if (penwidth1 != 0)
            {
                int dia1 = dia - (penwidth1 << 1);

                gpPath2 = new GraphicsPath();
                gpPath2.AddArc(penwidth3, penwidth3, dia1, dia1, 0f, 360f);
                using (Pen pen = new Pen(color1, penwidth1))
                    graphics1.DrawPath(pen, gpPath2);
                gpPath2.Dispose();

                gpPath1 = new GraphicsPath();

                int dia3;

                dia3 = dia - (penwidth2 << 1) - 1;
                int penwidth;

                penwidth = (penwidth2 / 2) - 1;
                gpPath1.AddArc(penwidth, penwidth, dia3, dia3, 0f, 360f);
                using (Pen pen = new Pen(color2, penwidth2))
                    graphics1.DrawPath(pen, gpPath1);
                gpPath1.Dispose();

            }
            graphics1.Dispose();

            return bitmap1;
        }
    }
}
