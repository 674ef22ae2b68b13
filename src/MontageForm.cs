using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using ScriptPortal.Vegas;


namespace Montage
{
	/// <summary>
	/// Main tabbed control hosted in the Vegas dialog.
	/// </summary>


	public class MontageForm : System.Windows.Forms.UserControl
	{

		//
		// Creates a new form that is bound to the Vegas and CustomCommand objects.
		// cc is the CustomCommand object for the main program (the one that called this form)
		// vegas is the main Vegas project object
		//

		public ScriptPortal.Vegas.CustomCommand myCC;
		public ScriptPortal.Vegas.Vegas myVegas;

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;

		public MontageForm(ScriptPortal.Vegas.Vegas vegas, ScriptPortal.Vegas.CustomCommand cc)
		{
			InitializeComponent();
			
			this.myVegas = vegas;
			this.myCC = cc;
			Common.cVegas = vegas;

			string progName = System.Reflection.Assembly.GetExecutingAssembly().Location;
			// The settings file sits beside the assembly with the same base name, e.g.
			// C:\x\Montage.config.
			Common.parmFile = Path.GetDirectoryName(progName) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(progName) + ".config";
			Common.progPath = Path.GetDirectoryName(progName) + Path.DirectorySeparatorChar;

			// The log must be opened before the first WriteToLog call below.
			Common.OpenLogFile(Path.GetDirectoryName(progName) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(progName) + ".log");
			Version myVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			Common.WriteToLog("Version: " + myVer);

			Common.WriteToLog("Checking Serial Number");
			Common.creg();
			Common.WriteToLog("Serial checked");

			Common.LoadParms();
			Common.WriteToLog("Parms Loaded");


            // Any isActive other than 0 leaves the page enabled, so all three pages are enabled
            // here.
            addTab(this.tabControl1, "Set Pan/Zoom", new PanZoom(), 2);
			Common.WriteToLog("Set Pan/Zoom Loaded");

            addTab(this.tabControl1, "Preferences", new Preferences(), 2);
			Common.WriteToLog("Preferences Loaded");

            addTab(this.tabControl1, "About", new About(), 2);
			Common.WriteToLog("About Loaded");

            if (Common.IsFull == 0)
            {
                // Index 2 is the About page only because it is the third page added above;
                // reordering the addTab calls changes this.
                this.tabControl1.SelectedIndex = 2;
                this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Controls[0].Tag = "";
                this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Controls[0].TabIndex++;
            }

		}


	
		//
		//
		// this function adds a tabpage to the vegas dialog
		//
	
		private void addTab(TabControl tabControl, System.String PageName, System.Windows.Forms.UserControl myForm, int isActive)
		{
			//----Add a Tab Page to the Control
			TabPage myTabPage = new TabPage(PageName);
			tabControl.TabPages.Add(myTabPage);
			myTabPage.AutoScroll = true;
			myForm.Visible = true;
			
			//----Add the control to the tab page
			myTabPage.Controls.Add(myForm);

			//Now Disable any non-licensed tabs
			if (isActive == 0)
			{
				myForm.Enabled = false;
			}
		}




		private void MontageForm_Resize(object sender, System.EventArgs e)
		{

			// Mirrors the designer offset on both sides: with Left 4, the width is ClientSize
			// minus 8.
			this.tabControl1.Width = this.ClientSize.Width - this.tabControl1.Left*2;
			this.tabControl1.Height = this.ClientSize.Height - this.tabControl1.Top*2;

			foreach (TabPage controlPage in this.tabControl1.TabPages)
			{
				controlPage.Height = this.tabControl1.Height - 4;
				controlPage.Width = this.tabControl1.Width - 4;

				// Controls[0] assumes every page holds exactly the one control placed by addTab.
				if (controlPage.Controls[0].Name == "PanZoom")
				{
					controlPage.Controls[0].Height = this.tabControl1.Height - 4;
					controlPage.Controls[0].Width = this.tabControl1.Width - 4;
				}
			}

		}



		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{

			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
				// Runs whether or not disposing is true.
				base.Dispose( disposing );
		}


		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Location = new System.Drawing.Point(4, 4);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(818, 586);
			this.tabControl1.TabIndex = 0;
			// 
			// MontageForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Name = "MontageForm";
			this.Size = new System.Drawing.Size(914, 609);
			this.Resize += new System.EventHandler(this.MontageForm_Resize);
			this.ResumeLayout(false);

		}
		
		#endregion
	}
}
