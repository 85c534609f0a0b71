/*
 * Collects messages in a read-only, non-wrapping multiline text box that fills a 500 by 300
 * window, each appended on its own line after a prefix naming its type.
 */
using System;
using System.Windows.Forms;

using MaxExporter;

namespace MaxExporter
{
	public class DialogLog : Form
	{
		// Handling windows components. //////////////////////////////////////////

		private System.Windows.Forms.TextBox m_textLog;

		private void InitializeComponent()
		{
			this.m_textLog = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_textLog
			// 
			this.m_textLog.BackColor = System.Drawing.SystemColors.Window;
			this.m_textLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_textLog.Multiline = true;
			this.m_textLog.Name = "m_textLog";
			this.m_textLog.ReadOnly = true;
			this.m_textLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.m_textLog.TabIndex = 0;
			this.m_textLog.WordWrap = false;
			// 
			// DialogLog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(500, 300);
			this.Controls.Add(this.m_textLog);
			this.Name = "DialogLog";
			this.Text = "Exporter Log";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		// Methods. //////////////////////////////////////////////////////////////

		/// Constructor.
		public DialogLog()
		{
			InitializeComponent();
		}

		// Appends one message on a line of its own, its type as a prefix.
		public void AddMessage(LogType type, String text)
		{
			// Any type other than warning or error keeps this prefix.
			String prefix = "Info: ";
			if(type == LogType.TYPE_WARNING)
			{
				prefix = "Warning: ";
			}
			else if(type == LogType.TYPE_ERROR)
			{
				prefix = "Error: ";
			}

			m_textLog.AppendText(prefix + text + Environment.NewLine);
		}
	}
}
