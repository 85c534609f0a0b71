/*
 * Wraps a raw window handle as an IWin32Window, which Windows Forms accepts as a dialog owner.
 */
using System;
using System.Windows.Forms;

class WindowWrapper : IWin32Window
{
	private IntPtr _hwnd;

	public WindowWrapper(IntPtr handle)
	{
		_hwnd = handle;
	}

	public virtual IntPtr Handle
	{
		get
		{
			return _hwnd;
		}
	}
}
