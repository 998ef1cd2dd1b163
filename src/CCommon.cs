/*
 * Holds one static object array that any code can reach, and an empty Set method.
 */
using System.Windows.Forms;

internal class CCommon
{
	public static object[] PanelPtrs;

	public void Set()
	{
	}
}
