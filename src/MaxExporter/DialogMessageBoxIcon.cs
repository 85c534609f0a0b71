/*
 * Lists the icon kinds a message dialog can show: error, warning and info.
 */
using MaxExporter;


namespace MaxExporter
{
	internal enum DialogMessageBoxIcon
	{
		Error,
		Warning,
		Info,
	}
}
