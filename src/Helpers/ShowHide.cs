/*
 * Shows or hides the Windows CE top task bar. It finds the bar's window by its class name through
 * coredll, then calls ShowWindow and EnableWindow on it.
 */
using System;
using System.Runtime.InteropServices;

namespace Prise_de_commande_PRIVIVAN.Helpers
{
	class ShowHide
	{
		const int SW_HIDE = 0;
		const int SW_SHOWNORMAL = 1;
		const int SW_SHOWMINIMIZED = 2;
		const int SW_SHOWMAXIMIZED = 3;
		const int SW_SHOWNOACTIVATE = 4;
		const int SW_SHOW = 5;
		const int SW_MINIMIZE = 6;
		const int SW_SHOWMINNOACTIVATE = 7;
		const int SW_SHOWNA = 8;
		const int SW_RESTORE = 9;
		const int GW_HWNDNEXT = 2;
		const int GW_HWNDPREV = 3;

		/// <summary>
		/// Native window calls, exported on Windows CE from coredll.dll.
		/// </summary>
		[DllImport("coredll.dll", CharSet = CharSet.Auto)]
		static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
		[DllImport("coredll.dll", CharSet = CharSet.Auto)]
		static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);
		[DllImport("coredll.dll", CharSet = CharSet.Auto)]
		static extern bool EnableWindow(IntPtr hwnd, bool enabled);

		public static void ShowTopStatusbar(bool show)
		{
			IntPtr hWnd = FindWindow("HHTaskBar", "");

			// Hiding also disables the window so it takes no input; showing enables it again.
			if (show)
			{
				ShowWindow(hWnd, SW_SHOWNORMAL);
				EnableWindow(hWnd, true);
			}
			else
			{
				ShowWindow(hWnd, SW_HIDE);
				EnableWindow(hWnd, false);
			}
		}
	}
}
