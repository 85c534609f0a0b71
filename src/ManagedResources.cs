/*
 * Holds one shared ManagedResources in a static field. Create builds it only if none exists and
 * returns whether it did, Get returns it or null, and Destroy clears it.
 */
using System.Runtime.CompilerServices;

using System.Windows.Forms;



using MaxExporter;

internal class ManagedResources
{
	public DialogLog m_logWindow;

	protected static ManagedResources s_instance;

	public static ManagedResources Get()
	{
		return s_instance;
	}

	public static bool Create()
	{
		if (s_instance != null)
		{
			return false;
		}

		s_instance = new ManagedResources();
		return true;
	}

	public static void Destroy()
	{
		s_instance = null;
	}
}
