/*
 * A fixed-border dialog with a label and a picture icon, and no control box, minimize or maximize
 * buttons. The constructor runs InitializeComponent, which reads almost every property, including
 * texts, sizes, positions and images, from the form's localized resources. Dispose releases the
 * designer container before the base form.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	public class APIRBIProgress : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox msgIcon;
		private System.ComponentModel.Container components = null;

		public APIRBIProgress()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(APIRBIProgress));
			this.label1 = new System.Windows.Forms.Label();
			this.msgIcon = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// msgIcon
			// 
			this.msgIcon.AccessibleDescription = resources.GetString("msgIcon.AccessibleDescription");
			this.msgIcon.AccessibleName = resources.GetString("msgIcon.AccessibleName");
			this.msgIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("msgIcon.Anchor")));
			this.msgIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("msgIcon.BackgroundImage")));
			this.msgIcon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("msgIcon.Dock")));
			this.msgIcon.Enabled = ((bool)(resources.GetObject("msgIcon.Enabled")));
			this.msgIcon.Font = ((System.Drawing.Font)(resources.GetObject("msgIcon.Font")));
			this.msgIcon.Image = ((System.Drawing.Image)(resources.GetObject("msgIcon.Image")));
			this.msgIcon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("msgIcon.ImeMode")));
			this.msgIcon.Location = ((System.Drawing.Point)(resources.GetObject("msgIcon.Location")));
			this.msgIcon.Name = "msgIcon";
			this.msgIcon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("msgIcon.RightToLeft")));
			this.msgIcon.Size = ((System.Drawing.Size)(resources.GetObject("msgIcon.Size")));
			this.msgIcon.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("msgIcon.SizeMode")));
			this.msgIcon.TabIndex = ((int)(resources.GetObject("msgIcon.TabIndex")));
			this.msgIcon.TabStop = false;
			this.msgIcon.Text = resources.GetString("msgIcon.Text");
			this.msgIcon.Visible = ((bool)(resources.GetObject("msgIcon.Visible")));
			// 
			// APIRBIProgress
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.msgIcon);
			this.Controls.Add(this.label1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "APIRBIProgress";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion
	}
}
