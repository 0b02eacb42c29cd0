using System;
using System.Windows.Forms;

namespace DocumentScan
{
	/// <summary>
	/// Shows errors to the user in a message box owned by the given window.
	/// </summary>
	public class Messager
	{
		public static void ShowError(IWin32Window owner, string message)
		{
			MessageBox.Show(owner, message, "Feil", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowError(IWin32Window owner, Exception ex)
		{
			ShowError(owner, ex.Message);
		}
	}
}
