/*
 * Drives DialogMessageBox.Show through Modal.Play, whose timer runs each step while the box is
 * open. The checks cover the caption, the left-to-right order of the visible buttons and a Yes to
 * All click. They also cover closing the four-button box without a button, Enter on a chosen
 * default, and Escape as Cancel.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MaxExporter.Tests
{
	public class DialogMessageBoxTests
	{
		static DialogMessageBoxResult Ask(DialogMessageBoxButtons buttons, DialogMessageBoxDefaultButton defaultButton, params Action[] steps)
		{
			// Abort starts the result at a value no test here expects, so an answer that was never
			// assigned cannot pass.
			DialogMessageBoxResult result = DialogMessageBoxResult.Abort;
			Modal.Play(() => result = DialogMessageBox.Show(null, "Overwrite door.texture.txt?", "Textures",
				buttons, DialogMessageBoxIcon.Warning, defaultButton), steps);
			return result;
		}

		// A key as the box's message loop hands it on; SendKeys finds no active window without a window manager.
		static void Press(Keys key)
		{
			// Form.ProcessDialogKey routes Enter to the AcceptButton and Escape to the
			// CancelButton, the two properties Show sets up.
			typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Modal.Top(), new object[] { key });
		}

		[Fact]
		public void YesToAllAnswersYesToAll()
		{
			DialogMessageBoxResult result = Ask(DialogMessageBoxButtons.YesYesAllNoNoAllCancel, DialogMessageBoxDefaultButton.Button1, () =>
			{
				Form box = Modal.Top();
				Assert.Equal("Textures", box.Text);
				Assert.Equal(new String[] { "Yes", "Yes to All", "No", "No to All", "Cancel" },
					box.Controls.OfType<Button>().Where(button => button.Visible).OrderBy(button => button.Left).Select(button => button.Text));
				Modal.Find<Button>(box, "m_buttonYesAll").PerformClick();
			});
			Assert.Equal(DialogMessageBoxResult.YesToAll, result);
		}

		[Fact]
		public void ClosingEnterAndEscape()
		{
			// Four buttons, no Cancel: closed without a button, the answer is None.
			Assert.Equal(DialogMessageBoxResult.None, Ask(DialogMessageBoxButtons.YesYesAllNoNoAll, DialogMessageBoxDefaultButton.Button1, () =>
			{
				Assert.False(Modal.Find<Button>(Modal.Top(), "m_buttonCancel").Visible);
				Modal.Top().Close();
			}));

			// The default button has the focus and answers Enter.
			Assert.Equal(DialogMessageBoxResult.No, Ask(DialogMessageBoxButtons.YesYesAllNoNoAll, DialogMessageBoxDefaultButton.Button3, () =>
			{
				Assert.True(Modal.Find<Button>(Modal.Top(), "m_buttonNo").Focused);
				Press(Keys.Enter);
			}));

			Assert.Equal(DialogMessageBoxResult.Cancel, Ask(DialogMessageBoxButtons.YesYesAllNoNoAllCancel, DialogMessageBoxDefaultButton.Button1, () =>
			{
				Press(Keys.Escape);
			}));
		}
	}
}
