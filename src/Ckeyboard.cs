/*
 * Builds a 15-key keypad of Ckey buttons on a shaded base and highlights one chosen key. Set must
 * run after id is assigned, because each key copies id when it is created. Update then marks the
 * matching key as selected and repaints every key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nkey;

public class Ckeyboard
{
	public Control parent;

	public Point location = default(Point);

	public Ckey[] key;

	public MyLabel @base = new MyLabel();

	public int id;

	public int index = 0x10;

	public void Set()
	{
		@base.Parent = parent;
		@base.Size = new Size(162, 102);
		@base.Location = location;
		@base.BackgroundImage = Module1.PaintLabelA(9, 1, @base.Width, @base.Height, Color.FromArgb(71, 71, 71), Color.FromArgb(28, 28, 28), Color.FromArgb(28, 28, 28));
		key = new Ckey[15];
		int num = 0;
		// Tops 8, 37 and 66 and lefts 8, 38, 68, 98 and 128 give 3 rows of 5 keys. Each key takes
		// its position 0 to 14 as its index and its control name.
		for (int top = 8; top < 95; top += 29)
		{
			for (int left = 8; left < 158; left += 30)
			{
				key[num] = new Ckey();
				key[num].@base.Parent = @base;
				key[num].location.X = left;
				key[num].location.Y = top;
				key[num].@base.Name = Convert.ToString(num);
				key[num].index = num;
				key[num].id = id;
				key[num].Set();
				num++;
			}
		}

		GC.KeepAlive(this);
	}

	public void Update(int index)
	{
		int num = 0;
		Ckey[] array = key;
		while (num < array.Length)
		{
			Ckey obj = array[num];
			// An index outside 0 to 14 leaves every key unselected.
			obj.selected = index == obj.index;
			key[num].Update();
			num++;
			array = key;
		}

		GC.KeepAlive(this);
	}
}
