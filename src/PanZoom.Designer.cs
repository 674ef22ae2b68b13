namespace Montage
{
    partial class PanZoom
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Common.WriteToLog("        Init 1");
            this.components = new System.ComponentModel.Container();
            this.pctPanZoom = new System.Windows.Forms.PictureBox();
            this.pctLOGO = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbSelEvents = new System.Windows.Forms.ComboBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lstEvents = new System.Windows.Forms.ListBox();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnMatch = new System.Windows.Forms.Button();
            this.btnSwap = new System.Windows.Forms.Button();
            this.btnDoAll = new System.Windows.Forms.Button();
            this.pbAll = new System.Windows.Forms.ProgressBar();
            this.pctGreenOK = new System.Windows.Forms.PictureBox();
            this.pctGreenPix = new System.Windows.Forms.PictureBox();
            this.pctRedOK = new System.Windows.Forms.PictureBox();
            this.pctRedPix = new System.Windows.Forms.PictureBox();
            this.lblPix = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblRotate = new System.Windows.Forms.Label();
            this.numGreen = new System.Windows.Forms.NumericUpDown();
            this.numRed = new System.Windows.Forms.NumericUpDown();
            Common.WriteToLog("        Init 2");
            ((System.ComponentModel.ISupportInitialize)(this.pctPanZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctLOGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctGreenOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctGreenPix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctRedOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctRedPix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRed)).BeginInit();
            Common.WriteToLog("        Init 3");
            // 
            // pctPanZoom
            // 
            this.pctPanZoom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pctPanZoom.Location = new System.Drawing.Point(280, 106);
            this.pctPanZoom.Margin = new System.Windows.Forms.Padding(4);
            this.pctPanZoom.Name = "pctPanZoom";
            this.pctPanZoom.Size = new System.Drawing.Size(417, 321);
            this.pctPanZoom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pctPanZoom.TabIndex = 0;
            this.pctPanZoom.TabStop = false;
            // 
            // pctLOGO
            // 
            this.pctLOGO.Location = new System.Drawing.Point(25, 10);
            this.pctLOGO.Margin = new System.Windows.Forms.Padding(4);
            this.pctLOGO.Name = "pctLOGO";
            this.pctLOGO.Size = new System.Drawing.Size(200, 92);
            this.pctLOGO.TabIndex = 1;
            this.pctLOGO.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 106);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "List Items:";
            Common.WriteToLog("        Init 4");
            // 
            // cmbSelEvents
            // 
            this.cmbSelEvents.FormattingEnabled = true;
            this.cmbSelEvents.Items.AddRange(new object[] {
            "Selected Images",
            "Images on Selected Track",
            "All Images"});
            this.cmbSelEvents.Location = new System.Drawing.Point(11, 127);
            this.cmbSelEvents.Margin = new System.Windows.Forms.Padding(4);
            this.cmbSelEvents.Name = "cmbSelEvents";
            this.cmbSelEvents.Size = new System.Drawing.Size(229, 24);
            this.cmbSelEvents.TabIndex = 3;
            // 
            // btnRefresh
            // 
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRefresh.Location = new System.Drawing.Point(11, 160);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(4);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(144, 43);
            this.btnRefresh.TabIndex = 4;
            this.btnRefresh.Text = "Refresh List";
            this.toolTip1.SetToolTip(this.btnRefresh, "Refresh the Image List");
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lstEvents
            // 
            this.lstEvents.FormattingEnabled = true;
            this.lstEvents.ItemHeight = 16;
            this.lstEvents.Location = new System.Drawing.Point(11, 212);
            this.lstEvents.Margin = new System.Windows.Forms.Padding(4);
            this.lstEvents.Name = "lstEvents";
            this.lstEvents.Size = new System.Drawing.Size(229, 228);
            this.lstEvents.TabIndex = 5;
            this.toolTip1.SetToolTip(this.lstEvents, "Move to selected image");
            this.lstEvents.SelectedIndexChanged += new System.EventHandler(this.lstEvents_SelectedIndexChanged);
            Common.WriteToLog("        Init 5");
            // 
            // btnPrev
            // 
            this.btnPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrev.Location = new System.Drawing.Point(280, 10);
            this.btnPrev.Margin = new System.Windows.Forms.Padding(4);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(40, 25);
            this.btnPrev.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btnPrev, "Save and Move to Previous Image");
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Location = new System.Drawing.Point(396, 10);
            this.btnNext.Margin = new System.Windows.Forms.Padding(4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(40, 25);
            this.btnNext.TabIndex = 7;
            this.toolTip1.SetToolTip(this.btnNext, "Save and Move to Next Image");
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Location = new System.Drawing.Point(345, 10);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(27, 25);
            this.btnSave.TabIndex = 8;
            this.toolTip1.SetToolTip(this.btnSave, "Save Current Settings");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblInfo.Location = new System.Drawing.Point(456, 10);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(104, 17);
            this.lblInfo.TabIndex = 9;
            this.lblInfo.Text = "123412341243";
            Common.WriteToLog("        Init 6");
            // 
            // btnMatch
            // 
            this.btnMatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMatch.Location = new System.Drawing.Point(280, 42);
            this.btnMatch.Margin = new System.Windows.Forms.Padding(4);
            this.btnMatch.Name = "btnMatch";
            this.btnMatch.Size = new System.Drawing.Size(59, 25);
            this.btnMatch.TabIndex = 11;
            this.toolTip1.SetToolTip(this.btnMatch, "Set End Position to Match Beginning Position");
            this.btnMatch.UseVisualStyleBackColor = true;
            this.btnMatch.Click += new System.EventHandler(this.btnMatch_Click);
            // 
            // btnSwap
            // 
            this.btnSwap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSwap.Location = new System.Drawing.Point(377, 42);
            this.btnSwap.Margin = new System.Windows.Forms.Padding(4);
            this.btnSwap.Name = "btnSwap";
            this.btnSwap.Size = new System.Drawing.Size(59, 25);
            this.btnSwap.TabIndex = 12;
            this.toolTip1.SetToolTip(this.btnSwap, "Swap Beginning and Ending Positions");
            this.btnSwap.UseVisualStyleBackColor = true;
            this.btnSwap.Click += new System.EventHandler(this.btnSwap_Click);
            // 
            // btnDoAll
            // 
            this.btnDoAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDoAll.Location = new System.Drawing.Point(167, 160);
            this.btnDoAll.Margin = new System.Windows.Forms.Padding(4);
            this.btnDoAll.Name = "btnDoAll";
            this.btnDoAll.Size = new System.Drawing.Size(75, 43);
            this.btnDoAll.TabIndex = 13;
            this.btnDoAll.Text = "Process All";
            this.toolTip1.SetToolTip(this.btnDoAll, "Add Pans/Zooms Automatically to All Images");
            this.btnDoAll.UseVisualStyleBackColor = true;
            this.btnDoAll.Click += new System.EventHandler(this.btnDoAll_Click);
            // 
            // pbAll
            // 
            this.pbAll.Location = new System.Drawing.Point(11, 166);
            this.pbAll.Margin = new System.Windows.Forms.Padding(4);
            this.pbAll.Name = "pbAll";
            this.pbAll.Size = new System.Drawing.Size(231, 28);
            this.pbAll.TabIndex = 14;
            this.pbAll.Visible = false;
            Common.WriteToLog("        Init 7");
            // 
            // pctGreenOK
            // 
            this.pctGreenOK.Location = new System.Drawing.Point(463, 71);
            this.pctGreenOK.Margin = new System.Windows.Forms.Padding(4);
            this.pctGreenOK.Name = "pctGreenOK";
            this.pctGreenOK.Size = new System.Drawing.Size(21, 20);
            this.pctGreenOK.TabIndex = 16;
            this.pctGreenOK.TabStop = false;
            // 
            // pctGreenPix
            // 
            this.pctGreenPix.Location = new System.Drawing.Point(463, 71);
            this.pctGreenPix.Margin = new System.Windows.Forms.Padding(4);
            this.pctGreenPix.Name = "pctGreenPix";
            this.pctGreenPix.Size = new System.Drawing.Size(21, 20);
            this.pctGreenPix.TabIndex = 17;
            this.pctGreenPix.TabStop = false;
            this.pctGreenPix.VisibleChanged += new System.EventHandler(this.pctGreenPix_VisibleChanged);
            this.pctGreenPix.DoubleClick += new System.EventHandler(this.pctGreenPix_DoubleClick);
            // 
            // pctRedOK
            // 
            this.pctRedOK.Location = new System.Drawing.Point(500, 71);
            this.pctRedOK.Margin = new System.Windows.Forms.Padding(4);
            this.pctRedOK.Name = "pctRedOK";
            this.pctRedOK.Size = new System.Drawing.Size(21, 20);
            this.pctRedOK.TabIndex = 18;
            this.pctRedOK.TabStop = false;
            // 
            // pctRedPix
            // 
            this.pctRedPix.Location = new System.Drawing.Point(500, 71);
            this.pctRedPix.Margin = new System.Windows.Forms.Padding(4);
            this.pctRedPix.Name = "pctRedPix";
            this.pctRedPix.Size = new System.Drawing.Size(21, 20);
            this.pctRedPix.TabIndex = 19;
            this.pctRedPix.TabStop = false;
            this.pctRedPix.VisibleChanged += new System.EventHandler(this.pctRedPix_VisibleChanged);
            this.pctRedPix.DoubleClick += new System.EventHandler(this.pctRedPix_DoubleClick);
            // 
            // lblPix
            // 
            this.lblPix.AutoSize = true;
            this.lblPix.Location = new System.Drawing.Point(459, 52);
            this.lblPix.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblPix.Name = "lblPix";
            this.lblPix.Size = new System.Drawing.Size(57, 17);
            this.lblPix.TabIndex = 20;
            this.lblPix.Text = "Pixelate";
            Common.WriteToLog("        Init 8");
            // 
            // lblRotate
            // 
            this.lblRotate.AutoSize = true;
            this.lblRotate.Location = new System.Drawing.Point(582, 52);
            this.lblRotate.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblRotate.Name = "lblRotate";
            this.lblRotate.Size = new System.Drawing.Size(90, 17);
            this.lblRotate.TabIndex = 21;
            this.lblRotate.Text = "Rotate Angle";
            // 
            // numGreen
            // 
            this.numGreen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.numGreen.Location = new System.Drawing.Point(575, 72);
            this.numGreen.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numGreen.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.numGreen.Name = "numGreen";
            this.numGreen.Size = new System.Drawing.Size(52, 22);
            this.numGreen.TabIndex = 24;
            this.numGreen.ValueChanged += new System.EventHandler(this.numGreen_ValueChanged);
            // 
            // numRed
            // 
            this.numRed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.numRed.Location = new System.Drawing.Point(633, 72);
            this.numRed.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numRed.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.numRed.Name = "numRed";
            this.numRed.Size = new System.Drawing.Size(52, 22);
            this.numRed.TabIndex = 25;
            this.numRed.ValueChanged += new System.EventHandler(this.numRed_ValueChanged);
            Common.WriteToLog("        Init 9");
            // 
            // PanZoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numRed);
            this.Controls.Add(this.numGreen);
            this.Controls.Add(this.lblRotate);
            this.Controls.Add(this.lblPix);
            this.Controls.Add(this.pctRedPix);
            this.Controls.Add(this.pctRedOK);
            this.Controls.Add(this.pctGreenPix);
            this.Controls.Add(this.pctGreenOK);
            this.Controls.Add(this.pbAll);
            this.Controls.Add(this.btnDoAll);
            this.Controls.Add(this.btnSwap);
            this.Controls.Add(this.btnMatch);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.lstEvents);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.cmbSelEvents);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pctLOGO);
            this.Controls.Add(this.pctPanZoom);
            Common.WriteToLog("        Init 10");
            this.Name = "PanZoom";
            this.Size = new System.Drawing.Size(810, 468);
            this.Load += new System.EventHandler(this.PanZoom_Load);
            this.Resize += new System.EventHandler(this.PanZoom_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pctPanZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctLOGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctGreenOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctGreenPix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctRedOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctRedPix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRed)).EndInit();
            Common.WriteToLog("        Init 11");
            Common.WriteToLog("        Init 12");
            this.PerformLayout();
            Common.WriteToLog("        Init 13");
        }

        private System.Windows.Forms.PictureBox pctPanZoom;
        private System.Windows.Forms.PictureBox pctLOGO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbSelEvents;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ListBox lstEvents;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnMatch;
        private System.Windows.Forms.Button btnSwap;
        private System.Windows.Forms.Button btnDoAll;
        private System.Windows.Forms.ProgressBar pbAll;
        private System.Windows.Forms.PictureBox pctGreenOK;
        private System.Windows.Forms.PictureBox pctGreenPix;
        private System.Windows.Forms.PictureBox pctRedOK;
        private System.Windows.Forms.PictureBox pctRedPix;
        private System.Windows.Forms.Label lblPix;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblRotate;
        private System.Windows.Forms.NumericUpDown numGreen;
        private System.Windows.Forms.NumericUpDown numRed;
    }
}
