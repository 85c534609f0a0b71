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
					last.Value = 50;
					Modal.Click(Modal.Find<Button>(dialog, "m_buttonStart"));
				});
				Assert.Equal(DialogResult.OK, result);
				Assert.True(dialog.m_flagCollectTextures);
				Assert.Equal(50, dialog.m_animFrameLast);
				Assert.Equal(10, dialog.m_animFrameFirst);
				Assert.Equal("door.evt", dialog.m_eventFileName);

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
			using(DialogOptions dialog = NewDialog())
			{
				CheckBox geometry = Modal.Find<CheckBox>(dialog, "m_checkExportGeometry");
				CheckBox animation = Modal.Find<CheckBox>(dialog, "m_checkExportAnimation");
				Panel geometryPanel = Modal.Find<Panel>(dialog, "m_panelGeometry");
				Panel animationPanel = Modal.Find<Panel>(dialog, "m_panelAnimation");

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
	}
}
