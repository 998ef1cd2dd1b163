using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Transparent label with white text drawn from the top-left corner, without the usual Label
/// padding.
/// </summary>
public class MyLabel : Label
{
	public MyLabel()
	{
		try
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
			base.BackgroundImageLayout = ImageLayout.Stretch;
			Color foreColor = Color.White;
			ForeColor = foreColor;
			Color backColor = Color.Transparent;
			BackColor = backColor;
		}
		catch
		{
			base.Dispose(true);
			throw;
		}
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		Color color = ForeColor;
		Point location = new Point(0, 0);
		PointF point = location;
		color = ForeColor;
		using (SolidBrush brush = new SolidBrush(color))
			e.Graphics.DrawString(base.Text, Font, brush, point, StringFormat.GenericTypographic);
	}

	protected override void OnMouseClick(MouseEventArgs e)
	{
		// Only unnamed labels take focus; Citem names its labels by index, so list rows leave
		// focus where it is.
		if (Name == "")
		{
			Focus();
		}
	}
}
