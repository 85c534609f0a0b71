using System;
using System.Windows.Forms;
using Xunit;

// Windows Forms is not thread-safe: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MaxExporter.Tests
{
	// Shows a dialog modally and plays the user's part from a timer, one step a tick.
	static class Modal
	{
		public static DialogResult Run(Form dialog, IWin32Window owner, params Action[] steps)
		{
			DialogResult result = DialogResult.None;
			Play(() => result = dialog.ShowDialog(owner), steps);
			return result;
		}

		// Runs show, which opens a modal window, while the steps play.
		public static void Play(Action show, params Action[] steps)
		{
			int next = 0;
			int idle = 0;
			int before = Application.OpenForms.Count;
			Exception failure = null;
			using(Timer timer = new Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					// An exception left in a Tick handler would hang the modal loop.
					try
					{
						if(next < steps.Length)
						{
							steps[next++]();
						}
						else if(++idle > 30)
						{
							throw new Exception(Top().Text + " did not close");
						}
					}
					catch(Exception e)
					{
						failure = e;
						timer.Stop();
						// Closes every window opened since, the topmost first.
						for(int i = Application.OpenForms.Count - 1; i >= before; i--)
						{
							Application.OpenForms[i].Close();
						}
					}
				};
				timer.Start();
				show();
				timer.Stop();
			}
			if(failure != null)
			{
				throw new Exception("Failed inside the modal loop", failure);
			}
		}

		// A click that may open a modal window is posted, so the timer goes on ticking.
		public static void Click(Button button)
		{
			button.BeginInvoke(new Action(button.PerformClick));
		}

		public static T Find<T>(Form form, String name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		// The topmost open window, e.g. a message box that a click opened.
		public static Form Top()
		{
			return Application.OpenForms[Application.OpenForms.Count - 1];
		}
	}
}
