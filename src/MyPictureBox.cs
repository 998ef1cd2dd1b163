/*
 * A picture box that stretches both its image and its background, is double buffered, and takes
 * focus when clicked.
 */
using System.Windows.Forms;

public class MyPictureBox : PictureBox
{
	public MyPictureBox()
	{
		try
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
			base.BackgroundImageLayout = ImageLayout.Stretch;
			base.SizeMode = PictureBoxSizeMode.StretchImage;
		}
		catch
		{
			base.Dispose(true);
			throw;
		}
	}

	protected override void OnMouseClick(MouseEventArgs e)
	{
		Focus();
	}
}
