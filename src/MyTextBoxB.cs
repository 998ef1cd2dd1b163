/*
 * A text box that accepts digits and backspace only and checks the text against the UInt64 range
 * after every key release.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public class MyTextBoxB : MyTextBox
{
	protected override void OnKeyUp(KeyEventArgs e)
	{
		try
		{
			// The parsed value is thrown away. A value over UInt64.MaxValue becomes "0", and
			// leading zeros are kept.
			Convert.ToUInt64(base.Text);
		}
		catch (OverflowException)
		{
			base.Text = Convert.ToString(0);
		}
		catch (FormatException)
		{
			base.Text = Regex.Replace(base.Text, "[^0-9]", "");
		}
	}

	protected override void OnKeyPress(KeyPressEventArgs e)
	{
		if (e.KeyChar != '\b')
		{
			if (e.KeyChar < '0' || e.KeyChar > '9')
			{
				e.Handled = true;
			}
		}
	}
}
