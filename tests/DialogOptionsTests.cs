/*
 * Exercises DialogOptions as its caller does. Fields are set and Init is called; the running
 * dialog's controls show those fields. Start writes the edits back and closes with OK, while
 * Cancel returns Cancel and leaves the fields unchanged. Other checks cover each export checkbox
 * enabling only its own panel, and choosing an event file with Open or Cancel without losing other
 * edits. A last check covers Start refusing to close while nothing is selected for export.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace MaxExporter.Tests
{
	public class DialogOptionsTests
	{
		// The caller's settings, as the native exporter hands them in.
		static DialogOptions NewDialog()
		{
			DialogOptions dialog = new DialogOptions();
			dialog.m_animMinFrame = 0;
			dialog.m_animMaxFrame = 100;
			// First and last lie inside the 0 to 100 bounds, 10 and 90, so the checks can tell the
			// frame range from its limits.
			dialog.m_animFrameFirst = 10;
			dialog.m_animFrameLast = 90;
			dialog.m_flagForceOverwriteTextures = true;
			dialog.m_eventFileName = "door.evt";
			dialog.Init();
			return dialog;
		}

		[Fact]
		public void StartReturnsTheEditsAndCancelDropsThem()
		{
			using(Form host = new Form())
			{
				host.Show();
				WindowWrapper owner = new WindowWrapper(host.Handle);

				DialogOptions dialog = NewDialog();
				// Controls are fetched before Run so the steps and the checks after it share the
				// same objects.
				NumericUpDown last = Modal.Find<NumericUpDown>(dialog, "m_numericFrameLast");
				CheckBox collect = Modal.Find<CheckBox>(dialog, "m_checkCollectTextures");
				DialogResult result = Modal.Run(dialog, owner, () =>
				{
					Assert.Equal(10m, Modal.Find<NumericUpDown>(dialog, "m_numericFrameFirst").Value);
					Assert.Equal(90m, last.Value);
					Assert.Equal(100m, last.Maximum);
					Assert.True(Modal.Find<CheckBox>(dialog, "m_checkForceOverwriteTex").Checked);
					Assert.False(collect.Checked);
					Assert.Equal("door.evt", Modal.Find<TextBox>(dialog, "m_textEventFile").Text);
					collect.Checked = true;
					// After Start the fields must read last 50 while first stays 10, showing that
					// only the edited value changed.
					last.Value = 50;
					Modal.Click(Modal.Find<Button>(dialog, "m_buttonStart"));
				});
				Assert.Equal(DialogResult.OK, result);
				Assert.True(dialog.m_flagCollectTextures);
				Assert.Equal(50, dialog.m_animFrameLast);
				Assert.Equal(10, dialog.m_animFrameFirst);
				Assert.Equal("door.evt", dialog.m_eventFileName);

				// A fresh dialog for the Cancel case: checking Collect and then cancelling must
				// leave m_flagCollectTextures false.
				dialog = NewDialog();
				collect = Modal.Find<CheckBox>(dialog, "m_checkCollectTextures");
				result = Modal.Run(dialog, owner, () =>
				{
					collect.Checked = true;
					Modal.Click(Modal.Find<Button>(dialog, "m_buttonCancel"));
				});
				Assert.Equal(DialogResult.Cancel, result);
				Assert.False(dialog.m_flagCollectTextures);
			}
		}

		[Fact]
		public void ExportCheckboxesEnableTheirPanels()
		{
			// The dialog is never shown here, so the panels must follow the checkboxes without a
			// message loop.
			using(DialogOptions dialog = NewDialog())
			{
				CheckBox geometry = Modal.Find<CheckBox>(dialog, "m_checkExportGeometry");
				CheckBox animation = Modal.Find<CheckBox>(dialog, "m_checkExportAnimation");
				Panel geometryPanel = Modal.Find<Panel>(dialog, "m_panelGeometry");
				Panel animationPanel = Modal.Find<Panel>(dialog, "m_panelAnimation");

				// Each checkbox toggles only its own panel: geometry off leaves the animation
				// panel enabled.
				geometry.Checked = false;
				Assert.False(geometryPanel.Enabled);
				Assert.True(animationPanel.Enabled);
				animation.Checked = false;
				Assert.False(animationPanel.Enabled);
				geometry.Checked = true;
				Assert.True(geometryPanel.Enabled);
				animation.Checked = true;
				Assert.True(animationPanel.Enabled);
			}
		}
		// The file dialog's controls have no names: the first of that type that matches.
		static T FindIn<T>(Control parent, Predicate<T> match) where T : Control
		{
			foreach(Control control in parent.Controls)
			{
				T found = control as T;
				// A control of the wrong type, or one failing match, is searched in turn, so a
				// match nested inside it is still found; the result is depth-first, in Controls
				// order.
				if(found == null || !match(found))
				{
					found = FindIn<T>(control, match);
				}
				if(found != null)
				{
					return found;
				}
			}
			// Null when nothing matches anywhere under parent.
			return null;
		}

		[Fact]
		public void ChoosingAnEventFileKeepsTheOtherEdits()
		{
			String path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "wheels.evt");
			// The file is created empty so the path names an existing file when Open is clicked.
			System.IO.File.WriteAllText(path, "");
			// Each answer runs on a fresh dialog with the same edits, made before the file dialog
			// opens.
			foreach(String answer in new String[] { "Open", "Cancel" })
			{
				DialogOptions dialog = NewDialog();
				NumericUpDown last = Modal.Find<NumericUpDown>(dialog, "m_numericFrameLast");
				CheckBox collect = Modal.Find<CheckBox>(dialog, "m_checkCollectTextures");
				DialogResult result = Modal.Run(dialog, null, () =>
				{
					collect.Checked = true;
					last.Value = 50;
					Modal.Click(Modal.Find<Button>(dialog, "m_buttonEventFileSelect"));
				}, () =>
				{
					Form files = Modal.Top();
					Assert.NotSame(dialog, files);
					// The path is typed into the first editable combo box of the file dialog,
					// which is then the top form.
					FindIn<ComboBox>(files, box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
					FindIn<Button>(files, button => button.Text == answer).PerformClick();
				}, () =>
				{
					Assert.True(collect.Checked);
					Assert.Equal(50m, last.Value);
					Modal.Click(Modal.Find<Button>(dialog, "m_buttonStart"));
				});
				Assert.Equal(DialogResult.OK, result);
				// Open takes the typed path; Cancel keeps door.evt from NewDialog.
				Assert.Equal(answer == "Open" ? path : "door.evt", dialog.m_eventFileName);
				Assert.True(dialog.m_flagCollectTextures);
				Assert.Equal(50, dialog.m_animFrameLast);
			}
			System.IO.File.Delete(path);
		}

		[Fact]
		public void StartWithNothingToExportKeepsTheDialogOpen()
		{
			DialogOptions dialog = NewDialog();
			CheckBox geometry = Modal.Find<CheckBox>(dialog, "m_checkExportGeometry");
			Button start = Modal.Find<Button>(dialog, "m_buttonStart");
			// Both exports are cleared and Start is clicked. The message box titled Nothing to
			// export is closed, and the options must still be open. Geometry alone is then enough
			// for Start to return OK.
			DialogResult result = Modal.Run(dialog, null, () =>
			{
				geometry.Checked = false;
				Modal.Find<CheckBox>(dialog, "m_checkExportAnimation").Checked = false;
				Modal.Click(start);
			}, () =>
			{
				Form message = Modal.Top();
				Assert.Equal("Nothing to export", message.Text);
				message.Close();
			}, () =>
			{
				Assert.True(dialog.Visible);
				geometry.Checked = true;
				Modal.Click(start);
			});
			Assert.Equal(DialogResult.OK, result);
			Assert.True(dialog.m_flagExportGeometry);
			Assert.False(dialog.m_flagExportAnimation);
		}
	}
}
