/*
 * Severity levels for log entries: info, warning and error, valued 0 to 2.
 */
using System.Runtime.CompilerServices;

using System.Windows.Forms;




using MaxExporter;

namespace MaxExporter
{
	public enum LogType
	{
		TYPE_INFO,
		TYPE_WARNING,
		TYPE_ERROR,
	}
}
