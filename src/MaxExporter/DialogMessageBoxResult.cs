/*
 * Lists the answers a message dialog can return, including the to-all choices.
 */
using MaxExporter;


namespace MaxExporter
{
	public enum DialogMessageBoxResult
	{
		Abort,
		Cancel,
		Ignore,
		No,
		None,
		OK,
		Retry,
		Yes,
		NoToAll,
		YesToAll,
	}
}
