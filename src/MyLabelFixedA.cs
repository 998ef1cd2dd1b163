/*
 * A fixed-size label with a rounded painted background. It draws its text roughly centered in
 * wordcolor rather than ForeColor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class MyLabelFixedA : Label
{
	public Color wordcolor;

	public Color backcolor1;

	public Color backcolor2;

	public float penwidth;

	public int radius;

	public MyLabelFixedA()
	{
		wordcolor = Color.White;
		backcolor1 = Color.Transparent;
		backcolor2 = Color.Transparent;
		penwidth = 1f;
		radius = 4;
		try
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
			base.AutoSize = false;
			base.BackgroundImageLayout = ImageLayout.Stretch;
			Font = new Font("Source Han Sans SC Medium", 10.5f);
		}
		catch
		{
			base.Dispose(true);
			throw;
		}
	}

	public void Set()
	{
		// The background bitmap is drawn at the current Width and Height, so call this again after
		// any resize.
		BackgroundImage = Module1.PaintLabelA(radius, (int)penwidth, Width, Height, ForeColor, backcolor1, backcolor2);
		GC.KeepAlive(this);
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		Size size = TextRenderer.MeasureText(base.Text, Font);
		// The text is centered with a nudge of 2 pixels right and 2 up. For example, a 100x30
		// label with 40x20 text draws at (32, 3).
		PointF point = new Point(Width / 2 - size.Width / 2 + 2, Height / 2 - size.Height / 2 - 2);
		using (SolidBrush brush = new SolidBrush(wordcolor))
			e.Graphics.DrawString(base.Text, Font, brush, point, StringFormat.GenericTypographic);
		GC.KeepAlive(this);
	}

	protected override void OnMouseClick(MouseEventArgs e)
	{
		Focus();
	}
}
