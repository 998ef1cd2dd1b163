/*
 * The base text box for the numeric fields: borderless, white on dark gray, multiline, at most 20
 * characters, and double buffered.
 */
using System.Drawing;
using System.Windows.Forms;

public class MyTextBox : TextBox
{
	public MyTextBox()
	{
		try
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
			ForeColor = Color.White;
			BackColor = Color.FromArgb(19, 19, 19);
			Font = new Font("Source Han Sans SC Normal", 9f);
			BorderStyle = BorderStyle.None;
			base.MaxLength = 20;
			base.Multiline = true;
		}
		catch
		{
			base.Dispose(true);
			throw;
		}
	}
}
