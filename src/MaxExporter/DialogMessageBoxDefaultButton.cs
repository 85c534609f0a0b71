/*
 * Lists five positions for a message dialog's default button, valued 0 to 4.
 */
using MaxExporter;


namespace MaxExporter
{
	internal enum DialogMessageBoxDefaultButton
	{
		Button1,
		Button2,
		Button3,
		Button4,
		Button5,
	}
}
