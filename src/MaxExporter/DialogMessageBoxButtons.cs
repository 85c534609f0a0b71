/*
 * Names the sets of buttons a message dialog can offer, with explicit values.
 */
using MaxExporter;


namespace MaxExporter
{
	public enum DialogMessageBoxButtons
	{
		YesYesAllNoNoAllCancel = 1,
		YesYesAllNoNoAll = 0,
	}
}
