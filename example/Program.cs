/*
 * Sets up the shared log window in the ManagedResources singleton, shows the options dialog owned
 * by the log's window handle, and logs either the chosen settings or a cancellation. When textures
 * are not force-overwritten, it asks with the five-button message box and logs the answer.
 * Application.Run then keeps the log open until it is closed, and the shared resources are
 * destroyed only after that.
 */
using System;
using System.Windows.Forms;

using MaxExporter;

// Plays the caller's part: the native exporter's use of the managed dialogs.
static class Program
{
	[STAThread]
	static void Main()
	{
		// The shared log window.
		ManagedResources.Create();
		ManagedResources.Get().m_logWindow = new DialogLog();
		// Read back through Get, so every later use goes through the instance the singleton holds.
		DialogLog log = ManagedResources.Get().m_logWindow;
		log.Show();

		// The options, owned by the host's window.
		WindowWrapper owner = new WindowWrapper(log.Handle);
		DialogOptions options = new DialogOptions();
		options.m_animMinFrame = 0;
		options.m_animMaxFrame = 100;
		options.m_animFrameFirst = 0;
		options.m_animFrameLast = 100;
		// Init follows the field assignments; the tests set fields, then Init, and the controls
		// show those values.
		options.Init();

		if(options.ShowDialog(owner) == DialogResult.OK)
		{
			log.AddMessage(LogType.TYPE_INFO, "Export geometry: " + options.m_flagExportGeometry);
			log.AddMessage(LogType.TYPE_INFO, "Export animation: " + options.m_flagExportAnimation);
			log.AddMessage(LogType.TYPE_INFO, "Use default material colors: " + options.m_flagUseDefaultMaterialColors);
			log.AddMessage(LogType.TYPE_INFO, "Force overwrite .texture.txt files: " + options.m_flagForceOverwriteTextures);
			log.AddMessage(LogType.TYPE_INFO, "Collect textures: " + options.m_flagCollectTextures);
			log.AddMessage(LogType.TYPE_INFO, "Flip green channel on normal maps: " + options.m_flagNormalMapFlipGreen);
			log.AddMessage(LogType.TYPE_INFO, "Frames: " + options.m_animFrameFirst + " to " + options.m_animFrameLast);
			log.AddMessage(LogType.TYPE_INFO, "Event file: " + options.m_eventFileName);

			if(!options.m_flagForceOverwriteTextures)
			{
				DialogMessageBoxResult answer = DialogMessageBox.Show(owner,
					"Overwrite existing .texture.txt files?", "Textures",
					DialogMessageBoxButtons.YesYesAllNoNoAllCancel, DialogMessageBoxIcon.Warning, DialogMessageBoxDefaultButton.Button1);
				// Cancel is logged as a warning, every other answer as info.
				log.AddMessage(answer == DialogMessageBoxResult.Cancel ? LogType.TYPE_WARNING : LogType.TYPE_INFO,
					"Overwrite .texture.txt files: " + answer);
			}
		}
		else
		{
			log.AddMessage(LogType.TYPE_WARNING, "Export cancelled");
		}

		// The log stays until the user closes it.
		Application.Run(log);
		ManagedResources.Destroy();
	}
}
