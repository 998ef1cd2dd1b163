/*
 * A text box that accepts digits and backspace only and keeps its value within Int16 after every
 * key release.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public class MyTextBoxA : MyTextBox
{
	protected override void OnKeyUp(KeyEventArgs e)
	{
		try
		{
			// Parsing and writing back removes leading zeros, so "007" becomes "7". A value above
			// 32767 resets to "0", and empty text throws FormatException and stays empty.
			base.Text = Convert.ToString(Convert.ToInt16(base.Text));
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
