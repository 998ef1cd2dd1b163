/*
 * Builds and refreshes a 15-key panel out of labels. Set lays out a 3-by-5 grid of key labels on a
 * shaded base, with a row of three LEDs above each key. Update repaints the keys and LEDs from two
 * native int buffers. Set must run before Update, because Update indexes the arrays that Set
 * creates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class CHaltech_Panel
{
	public Control parent;

	public Point location = default(Point);

	public MyLabel @base = new MyLabel();

	public MyLabel[] led;

	public MyLabel[] key;

	public void Set()
	{
		@base.Parent = parent;
		@base.Size = new Size(382, 267);
		@base.Location = location;
		@base.BackgroundImage = Module1.PaintLabelA(9, 1, @base.Width, @base.Height, Color.FromArgb(71, 71, 71), Color.FromArgb(28, 28, 28), Color.FromArgb(28, 28, 28));
		led = new MyLabel[45];
		key = new MyLabel[15];
		int num2 = 0;
		// Row tops 33, 119 and 205 and column lefts 19, 90, 161, 232 and 303 give exactly 3 by 5 =
		// 15 keys, filled in row-major order.
		for (int top = 33; top < 291; top += 86)
		{
			for (int left = 19; left < 374; left += 71)
			{
				key[num2] = new MyLabel();
				key[num2].Parent = @base;
				key[num2].Size = new Size(61, 52);
				key[num2].Left = left;
				key[num2].Top = top;
				num2++;
			}
		}

		int num6 = 0;
		// LED rows start 18 pixels above the key rows. Each of the 15 slots holds three 15-by-8
		// LEDs placed 21 pixels apart, so there are 45 in all, and LED triple n sits over key n.
		for (int top = 15; top < 273; top += 86)
		{
			for (int left = 21; left < 376; left += 71)
			{
				int ledLeft = left;
				for (int k = 3; k > 0; k--)
				{
					led[num6] = new MyLabel();
					led[num6].Parent = @base;
					led[num6].Size = new Size(15, 8);
					led[num6].Left = ledLeft;
					led[num6].Top = top;
					ledLeft += 21;
					num6++;
				}
			}
		}

		GC.KeepAlive(this);
	}

	/// <summary>
	/// key_buffer must point to at least 15 ints and led_buffer to at least 45, and any nonzero
	/// value counts as on.
	/// </summary>
	public unsafe void Update(int* key_buffer, int* led_buffer)
	{
		for (int num = 0; num < 15; num++, key_buffer++)
		{
			if (*key_buffer != 0)
			{
				key[num].BackgroundImage = Module1.PaintLabelA(3, 1, 61, 52, Color.FromArgb(111, 188, 255), Color.FromArgb(55, 162, 255), Color.FromArgb(55, 162, 255));
			}
			else
			{
				key[num].BackgroundImage = Module1.PaintLabelA(3, 1, 61, 52, Color.FromArgb(105, 105, 105), Color.FromArgb(73, 73, 73), Color.FromArgb(46, 46, 46));
			}
		}

		for (int num5 = 0; num5 < 45; num5 += 3)
		{
			for (int i = 0; i < 3; i++)
			{
				if (led_buffer[num5 + i] != 0)
				{
					// An LED's place in its triple fixes its lit colour: first green, second
					// orange, third red. An LED that is off turns black.
					switch (i)
					{
					case 0:
						led[num5].BackColor = Color.Green;
						break;
					case 1:
						led[num5 + 1].BackColor = Color.Orange;
						break;
					case 2:
						led[num5 + 2].BackColor = Color.Red;
						break;
					}
				}
				else
				{
					led[num5 + i].BackColor = Color.Black;
				}
			}
		}

		GC.KeepAlive(this);
	}
}
