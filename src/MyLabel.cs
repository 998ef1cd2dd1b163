/*
 * A label that is double buffered, stretches its background, and draws white text on a transparent
 * back at its top-left corner through its own OnPaint.
 */
using System.Drawing;
using System.Windows.Forms;

public class MyLabel : Label
{
	public MyLabel()
	{
		try
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
			base.BackgroundImageLayout = ImageLayout.Stretch;
			ForeColor = Color.White;
			BackColor = Color.Transparent;
		}
		catch
		{
			base.Dispose(true);
			throw;
		}
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		using (SolidBrush brush = new SolidBrush(ForeColor))
			e.Graphics.DrawString(base.Text, Font, brush, new PointF(0, 0), StringFormat.GenericTypographic);
	}

	protected override void OnMouseClick(MouseEventArgs e)
	{
		// Only unnamed labels take focus, so named ones such as drop-down rows and bars leave
		// focus where it is.
		if (Name == "")
		{
			Focus();
		}
	}
}
