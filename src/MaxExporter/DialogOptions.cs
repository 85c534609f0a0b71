/*
 * A modal options form for an exporter: callers set the public m_ fields, call Init to copy them
 * into the controls, then show the form. FromData pushes the fields into the controls, and ToData
 * pulls the control values back; each runs only when neither is already running. UpdatePanels
 * greys out the geometry or animation panel to match its export checkbox, and CheckedChanged on
 * those boxes also triggers it. Start copies the controls back and closes with OK only if at least
 * one export is ticked, while Cancel always closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using MaxExporter;

namespace MaxExporter
{
	public class DialogOptions : Form
	{
		// Handling windows components. //////////////////////////////////////////

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private Container components;

		private System.Windows.Forms.CheckBox m_checkExportGeometry;
		private System.Windows.Forms.CheckBox m_checkExportAnimation;
		private System.Windows.Forms.TextBox m_textEventFile;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox m_checkForceOverwriteTex;
		private System.Windows.Forms.CheckBox m_checkCollectTextures;
		private System.Windows.Forms.CheckBox m_checkUseDefaultMatColors;
		private System.Windows.Forms.NumericUpDown m_numericFrameFirst;
		private System.Windows.Forms.NumericUpDown m_numericFrameLast;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button m_buttonEventFileSelect;
		private System.Windows.Forms.Button m_buttonStart;
		private System.Windows.Forms.Button m_buttonCancel;

		/// <summary>
		/// Builds and lays out the controls. Start is the AcceptButton, so Enter runs its Click
		/// handler, which sets DialogResult itself. Cancel carries DialogResult.Cancel, so it
		/// closes the form without copying anything into the fields.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_checkExportGeometry = new System.Windows.Forms.CheckBox();
			this.m_checkExportAnimation = new System.Windows.Forms.CheckBox();
			this.m_textEventFile = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_checkForceOverwriteTex = new System.Windows.Forms.CheckBox();
			this.m_checkCollectTextures = new System.Windows.Forms.CheckBox();
			this.m_checkUseDefaultMatColors = new System.Windows.Forms.CheckBox();
			this.m_numericFrameFirst = new System.Windows.Forms.NumericUpDown();
			this.m_numericFrameLast = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.m_buttonEventFileSelect = new System.Windows.Forms.Button();
			this.m_buttonStart = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_panelGeometry = new System.Windows.Forms.Panel();
			this.m_panelAnimation = new System.Windows.Forms.Panel();
			this.m_checkNormalMapFlipGreen = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.m_numericFrameFirst)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_numericFrameLast)).BeginInit();
			this.m_panelGeometry.SuspendLayout();
			this.m_panelAnimation.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_checkExportGeometry
			// 
			this.m_checkExportGeometry.AutoSize = true;
			this.m_checkExportGeometry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_checkExportGeometry.Location = new System.Drawing.Point(25, 12);
			this.m_checkExportGeometry.Name = "m_checkExportGeometry";
			this.m_checkExportGeometry.Size = new System.Drawing.Size(119, 17);
			this.m_checkExportGeometry.TabIndex = 0;
			this.m_checkExportGeometry.Text = "Export Geometry";
			this.m_checkExportGeometry.UseVisualStyleBackColor = true;
			this.m_checkExportGeometry.CheckedChanged += new System.EventHandler(this.OnCheckChange);
			// 
			// m_checkExportAnimation
			// 
			this.m_checkExportAnimation.AutoSize = true;
			this.m_checkExportAnimation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_checkExportAnimation.Location = new System.Drawing.Point(244, 12);
			this.m_checkExportAnimation.Name = "m_checkExportAnimation";
			this.m_checkExportAnimation.Size = new System.Drawing.Size(121, 17);
			this.m_checkExportAnimation.TabIndex = 1;
			this.m_checkExportAnimation.Text = "Export Animation";
			this.m_checkExportAnimation.UseVisualStyleBackColor = true;
			this.m_checkExportAnimation.CheckedChanged += new System.EventHandler(this.OnCheckChange);
			// 
			// m_textEventFile
			// 
			this.m_textEventFile.Location = new System.Drawing.Point(9, 120);
			this.m_textEventFile.Name = "m_textEventFile";
			this.m_textEventFile.Size = new System.Drawing.Size(142, 20);
			this.m_textEventFile.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Event File Name";
			// 
			// m_checkForceOverwriteTex
			// 
			this.m_checkForceOverwriteTex.AutoSize = true;
			this.m_checkForceOverwriteTex.Location = new System.Drawing.Point(11, 36);
			this.m_checkForceOverwriteTex.Name = "m_checkForceOverwriteTex";
			this.m_checkForceOverwriteTex.Size = new System.Drawing.Size(175, 17);
			this.m_checkForceOverwriteTex.TabIndex = 4;
			this.m_checkForceOverwriteTex.Text = "Force overwrite .texture.txt Files";
			this.m_checkForceOverwriteTex.UseVisualStyleBackColor = true;
			// 
			// m_checkCollectTextures
			// 
			this.m_checkCollectTextures.AutoSize = true;
			this.m_checkCollectTextures.Location = new System.Drawing.Point(11, 59);
			this.m_checkCollectTextures.Name = "m_checkCollectTextures";
			this.m_checkCollectTextures.Size = new System.Drawing.Size(171, 17);
			this.m_checkCollectTextures.TabIndex = 5;
			this.m_checkCollectTextures.Text = "Collect textures to export folder";
			this.m_checkCollectTextures.UseVisualStyleBackColor = true;
			// 
			// m_checkUseDefaultMatColors
			// 
			this.m_checkUseDefaultMatColors.AutoSize = true;
			this.m_checkUseDefaultMatColors.Location = new System.Drawing.Point(11, 13);
			this.m_checkUseDefaultMatColors.Name = "m_checkUseDefaultMatColors";
			this.m_checkUseDefaultMatColors.Size = new System.Drawing.Size(150, 17);
			this.m_checkUseDefaultMatColors.TabIndex = 6;
			this.m_checkUseDefaultMatColors.Text = "Use default material colors";
			this.m_checkUseDefaultMatColors.UseVisualStyleBackColor = true;
			// 
			// m_numericFrameFirst
			// 
			this.m_numericFrameFirst.Location = new System.Drawing.Point(9, 29);
			this.m_numericFrameFirst.Name = "m_numericFrameFirst";
			this.m_numericFrameFirst.Size = new System.Drawing.Size(142, 20);
			this.m_numericFrameFirst.TabIndex = 7;
			// 
			// m_numericFrameLast
			// 
			this.m_numericFrameLast.Location = new System.Drawing.Point(9, 68);
			this.m_numericFrameLast.Name = "m_numericFrameLast";
			this.m_numericFrameLast.Size = new System.Drawing.Size(142, 20);
			this.m_numericFrameLast.TabIndex = 8;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 13);
			this.label2.TabIndex = 9;
			this.label2.Text = "First Frame";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 13);
			this.label3.TabIndex = 10;
			this.label3.Text = "Last Frame";
			// 
			// m_buttonEventFileSelect
			// 
			this.m_buttonEventFileSelect.Location = new System.Drawing.Point(157, 120);
			this.m_buttonEventFileSelect.Name = "m_buttonEventFileSelect";
			this.m_buttonEventFileSelect.Size = new System.Drawing.Size(25, 20);
			this.m_buttonEventFileSelect.TabIndex = 11;
			this.m_buttonEventFileSelect.Text = "...";
			this.m_buttonEventFileSelect.UseVisualStyleBackColor = true;
			this.m_buttonEventFileSelect.Click += new System.EventHandler(this.m_buttonEventFileSelect_Click);
			// 
			// m_buttonStart
			// 
			this.m_buttonStart.Location = new System.Drawing.Point(272, 193);
			this.m_buttonStart.Name = "m_buttonStart";
			this.m_buttonStart.Size = new System.Drawing.Size(75, 23);
			this.m_buttonStart.TabIndex = 12;
			this.m_buttonStart.Text = "Start";
			this.m_buttonStart.UseVisualStyleBackColor = true;
			this.m_buttonStart.Click += new System.EventHandler(this.m_buttonStart_Click);
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Location = new System.Drawing.Point(353, 193);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.m_buttonCancel.TabIndex = 13;
			this.m_buttonCancel.Text = "Cancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			// 
			// m_panelGeometry
			// 
			this.m_panelGeometry.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_panelGeometry.Controls.Add(this.m_checkNormalMapFlipGreen);
			this.m_panelGeometry.Controls.Add(this.m_checkForceOverwriteTex);
			this.m_panelGeometry.Controls.Add(this.m_checkUseDefaultMatColors);
			this.m_panelGeometry.Controls.Add(this.m_checkCollectTextures);
			this.m_panelGeometry.Location = new System.Drawing.Point(12, 35);
			this.m_panelGeometry.Name = "m_panelGeometry";
			this.m_panelGeometry.Size = new System.Drawing.Size(217, 152);
			this.m_panelGeometry.TabIndex = 14;
			// 
			// m_panelAnimation
			// 
			this.m_panelAnimation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_panelAnimation.Controls.Add(this.m_buttonEventFileSelect);
			this.m_panelAnimation.Controls.Add(this.m_numericFrameFirst);
			this.m_panelAnimation.Controls.Add(this.label3);
			this.m_panelAnimation.Controls.Add(this.m_numericFrameLast);
			this.m_panelAnimation.Controls.Add(this.m_textEventFile);
			this.m_panelAnimation.Controls.Add(this.label1);
			this.m_panelAnimation.Controls.Add(this.label2);
			this.m_panelAnimation.Location = new System.Drawing.Point(235, 35);
			this.m_panelAnimation.Name = "m_panelAnimation";
			this.m_panelAnimation.Size = new System.Drawing.Size(193, 152);
			this.m_panelAnimation.TabIndex = 15;
			// 
			// m_checkNormalMapFlipGreen
			// 
			this.m_checkNormalMapFlipGreen.AutoSize = true;
			this.m_checkNormalMapFlipGreen.Location = new System.Drawing.Point(11, 82);
			this.m_checkNormalMapFlipGreen.Name = "m_checkNormalMapFlipGreen";
			this.m_checkNormalMapFlipGreen.Size = new System.Drawing.Size(190, 17);
			this.m_checkNormalMapFlipGreen.TabIndex = 7;
			this.m_checkNormalMapFlipGreen.Text = "Flip green channel on normal maps";
			this.m_checkNormalMapFlipGreen.UseVisualStyleBackColor = true;
			// 
			// DialogOptions
			// 
			this.AcceptButton = this.m_buttonStart;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_buttonCancel;
			this.ClientSize = new System.Drawing.Size(441, 226);
			this.Controls.Add(this.m_checkExportGeometry);
			this.Controls.Add(this.m_checkExportAnimation);
			this.Controls.Add(this.m_panelAnimation);
			this.Controls.Add(this.m_panelGeometry);
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_buttonStart);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogOptions";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Trainz Exporter Options";
			((System.ComponentModel.ISupportInitialize)(this.m_numericFrameFirst)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_numericFrameLast)).EndInit();
			this.m_panelGeometry.ResumeLayout(false);
			this.m_panelGeometry.PerformLayout();
			this.m_panelAnimation.ResumeLayout(false);
			this.m_panelAnimation.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal; base.Dispose runs either
			// way.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		// The dialog's parameters. //////////////////////////////////////////////

		public string m_eventFileName;
		/// <summary>
		/// Starting folder for the event file picker when it is non-null and non-empty; this form
		/// only reads it.
		/// </summary>
		public string m_lastEventFolder;
		public int m_animFrameFirst;
		public int m_animFrameLast;
		/// <summary>
		/// Minimum and Maximum for both frame spinners. Both default to 0, which allows only frame
		/// 0 unless they are widened before Init.
		/// </summary>
		public int m_animMinFrame;
		public int m_animMaxFrame;
		public bool m_flagForceOverwriteTextures;
		public bool m_flagExportGeometry;
		public bool m_flagExportAnimation;
		public bool m_flagUseDefaultMaterialColors;
		public bool m_flagCollectTextures;
		public bool m_flagNormalMapFlipGreen;

		// Methods. //////////////////////////////////////////////////////////////

		/// Constructor.
		public DialogOptions()
		{
			// Stays false if InitializeComponent or SetDefaults throws, so the finally block
			// disposes the partly built form before the exception propagates.
			bool initialized = false;

			try
			{
				InitializeComponent();

				/// Setup local parameters.
				m_isInFromData = false;
				m_isInToData = false;

				// Setup defaults.
				SetDefaults();

				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		// Initialization after Max has provided us with stuff.
		public void Init()
		{
			/// Display the initial settings.
			FromData();
		}

		// Set up default values.
		protected void SetDefaults()
		{
			// Both exports start on, so Start succeeds unless the user clears both boxes.
			m_eventFileName = "";
			m_animFrameFirst = 0;
			m_animFrameLast = 0;
			m_animMinFrame = 0;
			m_animMaxFrame = 0;
			m_flagForceOverwriteTextures = false;
			m_flagExportGeometry = true;
			m_flagExportAnimation = true;
			m_flagUseDefaultMaterialColors = true;
			m_flagCollectTextures = false;
			m_flagNormalMapFlipGreen = false;
		}


		// Helper to update the checkboxes.
		protected void FromData()
		{
			if((!m_isInFromData) && (!m_isInToData))
			{
				// Set before the checkboxes change. Each Checked change below fires UpdatePanels,
				// which then keeps the field flags instead of copying the not-yet-updated geometry
				// checkbox over m_flagExportGeometry.
				m_isInFromData = true;

				m_checkExportAnimation.Checked = m_flagExportAnimation;
				m_checkExportGeometry.Checked = m_flagExportGeometry;
				m_checkUseDefaultMatColors.Checked = m_flagUseDefaultMaterialColors;
				m_checkForceOverwriteTex.Checked = m_flagForceOverwriteTextures;
				m_checkCollectTextures.Checked = m_flagCollectTextures;
				m_checkNormalMapFlipGreen.Checked = m_flagNormalMapFlipGreen;

				m_textEventFile.Text = m_eventFileName;

				m_numericFrameFirst.Minimum = m_animMinFrame;
				m_numericFrameFirst.Maximum = m_animMaxFrame;
				m_numericFrameFirst.DecimalPlaces = 0;
				m_numericFrameFirst.Increment = 1;
				// NumericUpDown throws ArgumentOutOfRangeException if Value lies outside
				// Minimum..Maximum, so m_animFrameFirst and m_animFrameLast must fall within
				// m_animMinFrame..m_animMaxFrame.
				m_numericFrameFirst.Value = m_animFrameFirst;
				m_numericFrameLast.Minimum = m_animMinFrame;
				m_numericFrameLast.Maximum = m_animMaxFrame;
				m_numericFrameLast.DecimalPlaces = 0;
				m_numericFrameLast.Increment = 1;
				m_numericFrameLast.Value = m_animFrameLast;

				// Still inside FromData, so the panels follow the fields just pushed.
				UpdatePanels();

				m_isInFromData = false;
			}
		}

		/// Helper to update the properties.
		protected void ToData()
		{
			if((!m_isInToData) && (!m_isInFromData))
			{
				m_isInToData = true;

				m_flagExportAnimation = m_checkExportAnimation.Checked;
				m_flagExportGeometry = m_checkExportGeometry.Checked;
				m_flagUseDefaultMaterialColors = m_checkUseDefaultMatColors.Checked;
				m_flagForceOverwriteTextures = m_checkForceOverwriteTex.Checked;
				m_flagCollectTextures = m_checkCollectTextures.Checked;
				m_flagNormalMapFlipGreen = m_checkNormalMapFlipGreen.Checked;
				m_eventFileName = m_textEventFile.Text;
				// The int cast drops any fractional part of the spinner's decimal Value.
				m_animFrameFirst = (int) m_numericFrameFirst.Value;
				m_animFrameLast = (int) m_numericFrameLast.Value;

				m_isInToData = false;
			}
		}

		// Select an event file.
		void SelectEventFile()
		{
			using(System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog())
			{
				/// Setup the dialog box.
				dialog.Title = "Select Event File";
				// FilterIndex is 1-based, so the evt filter is selected first.
				dialog.Filter = "Event files (*.evt)|*.evt|Text files (*.txt)|*.txt|All files (*.*)|*.*";
				dialog.FilterIndex = 1;
				// Restores the process's current directory after the picker closes.
				dialog.RestoreDirectory = true;
				dialog.AddExtension = true;
				if(m_lastEventFolder != null && m_lastEventFolder.Length != 0)
				{
					dialog.InitialDirectory = m_lastEventFolder;
				}

				/// Run the dialog box and save results.
				if(System.Windows.Forms.DialogResult.OK == dialog.ShowDialog(this))
				{
					// An empty selection leaves all fields and controls unchanged.
					if(dialog.FileName == null || dialog.FileName.Length == 0)
						return;

					// Keeps the other edits, then pushes the new name into the text box.
					ToData();
					m_eventFileName = dialog.FileName;
					FromData();
				}
			}
		}

		/// Respond to control events.
		private void m_buttonStart_Click(object sender, EventArgs e)
		{
			// Copies the controls into the fields first, so the check below and the caller see the
			// user's current choices.
			ToData();

			// Both exports off: DialogResult None keeps the dialog open.
			if((!m_flagExportGeometry) && (!m_flagExportAnimation))
			{
				MessageBox.Show(this,
					"Please select Geometry and/or Animation\n"
					+"in order to export something,\n"
					+"or click Cancel to exit.\n",
					"Nothing to export",
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand,
					MessageBoxDefaultButton.Button1);
				this.DialogResult = DialogResult.None;
			}
			else
			{
				// Setting DialogResult on a modal form closes it with this result.
				this.DialogResult = DialogResult.OK;
			}
		}

		private void m_buttonEventFileSelect_Click(object sender, EventArgs e)
		{
			SelectEventFile();
		}

		/// <summary>
		/// Handles CheckedChanged for both export checkboxes.
		/// </summary>
		private void OnCheckChange(object sender, EventArgs e)
		{
			UpdatePanels();
		}

		private void UpdatePanels()
		{
			// Reads the two export checkboxes into the fields except during FromData. For example,
			// unticking Geometry sets m_flagExportGeometry to false and disables its panel at
			// once.
			if((!m_isInFromData) || (m_isInToData))
			{
				m_flagExportGeometry = m_checkExportGeometry.Checked;
				m_flagExportAnimation = m_checkExportAnimation.Checked;
			}

			m_panelGeometry.Enabled = m_flagExportGeometry;
			m_panelAnimation.Enabled = m_flagExportAnimation;
		}

		/// <summary>
		/// Reentrancy flags, true while FromData or ToData respectively is copying.
		/// </summary>
		protected bool m_isInFromData;
		protected bool m_isInToData;

		/// <summary>
		/// UpdatePanels toggles Enabled here, disabling every option inside together.
		/// </summary>
		private System.Windows.Forms.Panel m_panelGeometry;
		private System.Windows.Forms.Panel m_panelAnimation;
		private System.Windows.Forms.CheckBox m_checkNormalMapFlipGreen;
	}
}
