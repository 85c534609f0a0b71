/*
 * Shows a fixed-size modal box with an icon, a text label and five buttons, each carrying its
 * answer in Tag. Show builds a box, sets caption, text and icon, and hides Cancel for the
 * four-button set. It makes the chosen default both the accept button and the focused control,
 * runs the box modally, and returns the answer that the shared click handler stored.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using MaxExporter;

namespace MaxExporter
{
	public class DialogMessageBox : Form
	{
		// Handling windows components. //////////////////////////////////////////

		private System.Windows.Forms.PictureBox m_pictureIcon;
		private System.Windows.Forms.Label m_labelText;
		private System.Windows.Forms.Button m_buttonYes;
		private System.Windows.Forms.Button m_buttonYesAll;
		private System.Windows.Forms.Button m_buttonNo;
		private System.Windows.Forms.Button m_buttonNoAll;
		private System.Windows.Forms.Button m_buttonCancel;

		private void InitializeComponent()
		{
			this.m_pictureIcon = new System.Windows.Forms.PictureBox();
			this.m_labelText = new System.Windows.Forms.Label();
			this.m_buttonYes = new System.Windows.Forms.Button();
			this.m_buttonYesAll = new System.Windows.Forms.Button();
			this.m_buttonNo = new System.Windows.Forms.Button();
			this.m_buttonNoAll = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_pictureIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// m_pictureIcon
			// 
			this.m_pictureIcon.Location = new System.Drawing.Point(12, 12);
			this.m_pictureIcon.Name = "m_pictureIcon";
			this.m_pictureIcon.Size = new System.Drawing.Size(32, 32);
			this.m_pictureIcon.TabStop = false;
			// 
			// m_labelText
			// 
			this.m_labelText.Location = new System.Drawing.Point(56, 12);
			this.m_labelText.Name = "m_labelText";
			this.m_labelText.Size = new System.Drawing.Size(355, 54);
			this.m_labelText.TabIndex = 5;
			// 
			// m_buttonYes
			// 
			this.m_buttonYes.Location = new System.Drawing.Point(12, 78);
			this.m_buttonYes.Name = "m_buttonYes";
			this.m_buttonYes.Size = new System.Drawing.Size(75, 23);
			this.m_buttonYes.TabIndex = 0;
			this.m_buttonYes.Tag = DialogMessageBoxResult.Yes;
			this.m_buttonYes.Text = "Yes";
			this.m_buttonYes.UseVisualStyleBackColor = true;
			this.m_buttonYes.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// m_buttonYesAll
			// 
			this.m_buttonYesAll.Location = new System.Drawing.Point(93, 78);
			this.m_buttonYesAll.Name = "m_buttonYesAll";
			this.m_buttonYesAll.Size = new System.Drawing.Size(75, 23);
			this.m_buttonYesAll.TabIndex = 1;
			this.m_buttonYesAll.Tag = DialogMessageBoxResult.YesToAll;
			this.m_buttonYesAll.Text = "Yes to All";
			this.m_buttonYesAll.UseVisualStyleBackColor = true;
			this.m_buttonYesAll.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// m_buttonNo
			// 
			this.m_buttonNo.Location = new System.Drawing.Point(174, 78);
			this.m_buttonNo.Name = "m_buttonNo";
			this.m_buttonNo.Size = new System.Drawing.Size(75, 23);
			this.m_buttonNo.TabIndex = 2;
			this.m_buttonNo.Tag = DialogMessageBoxResult.No;
			this.m_buttonNo.Text = "No";
			this.m_buttonNo.UseVisualStyleBackColor = true;
			this.m_buttonNo.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// m_buttonNoAll
			// 
			this.m_buttonNoAll.Location = new System.Drawing.Point(255, 78);
			this.m_buttonNoAll.Name = "m_buttonNoAll";
			this.m_buttonNoAll.Size = new System.Drawing.Size(75, 23);
			this.m_buttonNoAll.TabIndex = 3;
			this.m_buttonNoAll.Tag = DialogMessageBoxResult.NoToAll;
			this.m_buttonNoAll.Text = "No to All";
			this.m_buttonNoAll.UseVisualStyleBackColor = true;
			this.m_buttonNoAll.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.Location = new System.Drawing.Point(336, 78);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.m_buttonCancel.TabIndex = 4;
			this.m_buttonCancel.Tag = DialogMessageBoxResult.Cancel;
			this.m_buttonCancel.Text = "Cancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			this.m_buttonCancel.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// DialogMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_buttonCancel;
			this.ClientSize = new System.Drawing.Size(423, 113);
			this.Controls.Add(this.m_pictureIcon);
			this.Controls.Add(this.m_labelText);
			this.Controls.Add(this.m_buttonYes);
			this.Controls.Add(this.m_buttonYesAll);
			this.Controls.Add(this.m_buttonNo);
			this.Controls.Add(this.m_buttonNoAll);
			this.Controls.Add(this.m_buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogMessageBox";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.m_pictureIcon)).EndInit();
			this.ResumeLayout(false);
		}

		// The answer; None until a button is clicked.
		protected DialogMessageBoxResult m_result = DialogMessageBoxResult.None;

		// Methods. //////////////////////////////////////////////////////////////

		/// Constructor.
		public DialogMessageBox()
		{
			InitializeComponent();
		}

		// Shows the box modally and returns the button clicked, None when closed otherwise.
		internal static DialogMessageBoxResult Show(IWin32Window owner, String text, String caption,
			DialogMessageBoxButtons buttons, DialogMessageBoxIcon icon, DialogMessageBoxDefaultButton defaultButton)
		{
			// The using disposes the box only after its answer has been read.
			using(DialogMessageBox box = new DialogMessageBox())
			{
				box.Text = caption;
				box.m_labelText.Text = text;

				// Without a Cancel button, Esc answers nothing.
				if(buttons == DialogMessageBoxButtons.YesYesAllNoNoAll)
				{
					box.m_buttonCancel.Visible = false;
					box.CancelButton = null;
				}

				// Error is the fallback for any icon value other than Warning or Info.
				Icon image = SystemIcons.Error;
				if(icon == DialogMessageBoxIcon.Warning)
				{
					image = SystemIcons.Warning;
				}
				else if(icon == DialogMessageBoxIcon.Info)
				{
					image = SystemIcons.Information;
				}
				box.m_pictureIcon.Image = image.ToBitmap();

				// Button1 to Button5 name the buttons in their order.
				Button[] order = { box.m_buttonYes, box.m_buttonYesAll, box.m_buttonNo, box.m_buttonNoAll, box.m_buttonCancel };
				box.AcceptButton = order[(int)defaultButton];
				// Setting ActiveControl gives the default button the focus, so Enter presses it at
				// once.
				box.ActiveControl = order[(int)defaultButton];

				box.ShowDialog(owner);
				// Stays None if the box closed without a click, for example through its close box.
				return box.m_result;
			}
		}

		/// Respond to control events.
		private void OnButtonClick(object sender, EventArgs e)
		{
			// Tag holds the answer set in InitializeComponent, so one handler serves all five
			// buttons; Close ends ShowDialog.
			m_result = (DialogMessageBoxResult)((Button)sender).Tag;
			Close();
		}
	}
}
