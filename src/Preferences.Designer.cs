namespace Montage
{
    partial class Preferences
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
            this.chkSearchForFaces = new System.Windows.Forms.CheckBox();
            this.lblScan = new System.Windows.Forms.Label();
            this.numScan1 = new System.Windows.Forms.NumericUpDown();
            this.numScan2 = new System.Windows.Forms.NumericUpDown();
            this.numScan3 = new System.Windows.Forms.NumericUpDown();
            this.numScan4 = new System.Windows.Forms.NumericUpDown();
            this.lblLargeScan = new System.Windows.Forms.Label();
            this.numLargeScan1 = new System.Windows.Forms.NumericUpDown();
            this.numLargeScan2 = new System.Windows.Forms.NumericUpDown();
            this.numLargeScan3 = new System.Windows.Forms.NumericUpDown();
            this.numLargeScan4 = new System.Windows.Forms.NumericUpDown();
            this.lblAccuracy = new System.Windows.Forms.Label();
            this.numAccuracy = new System.Windows.Forms.NumericUpDown();
            this.lblMaxFaces = new System.Windows.Forms.Label();
            this.numMaxFaces = new System.Windows.Forms.NumericUpDown();
            this.chkTrimSmallFaces = new System.Windows.Forms.CheckBox();
            this.lblMinTrimPercent = new System.Windows.Forms.Label();
            this.numMinTrimPercent = new System.Windows.Forms.NumericUpDown();
            this.chkScaleLarge = new System.Windows.Forms.CheckBox();
            this.lblLargeSize = new System.Windows.Forms.Label();
            this.numLargeSize = new System.Windows.Forms.NumericUpDown();
            this.chkDrawFoundFaces = new System.Windows.Forms.CheckBox();
            this.btnFacesColor = new System.Windows.Forms.Button();
            this.lblWide = new System.Windows.Forms.Label();
            this.numWideMin = new System.Windows.Forms.NumericUpDown();
            this.numWideMax = new System.Windows.Forms.NumericUpDown();
            this.lblTall = new System.Windows.Forms.Label();
            this.numTallMin = new System.Windows.Forms.NumericUpDown();
            this.numTallMax = new System.Windows.Forms.NumericUpDown();
            this.lblPixZoom = new System.Windows.Forms.Label();
            this.numPixZoom = new System.Windows.Forms.NumericUpDown();
            this.chkPanNoFaces = new System.Windows.Forms.CheckBox();
            this.chkShowGroup = new System.Windows.Forms.CheckBox();
            this.chkReduceInterlaceFlicker = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblSaved = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numScan1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScan2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScan3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScan4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLargeScan1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLargeScan2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLargeScan3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLargeScan4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAccuracy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxFaces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinTrimPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLargeSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWideMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWideMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTallMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTallMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPixZoom)).BeginInit();
            this.SuspendLayout();
            // 
            // chkSearchForFaces
            // 
            this.chkSearchForFaces.Location = new System.Drawing.Point(10, 10);
            this.chkSearchForFaces.Name = "chkSearchForFaces";
            this.chkSearchForFaces.Size = new System.Drawing.Size(380, 24);
            this.chkSearchForFaces.Text = "Search for faces";
            // 
            // lblScan
            // 
            this.lblScan.Location = new System.Drawing.Point(10, 40);
            this.lblScan.Name = "lblScan";
            this.lblScan.Size = new System.Drawing.Size(200, 20);
            this.lblScan.Text = "Scan quality, passes 1 to 4:";
            // 
            // numScan1
            // 
            this.numScan1.Location = new System.Drawing.Point(220, 40);
            this.numScan1.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numScan1.Name = "numScan1";
            this.numScan1.Size = new System.Drawing.Size(40, 22);
            // 
            // numScan2
            // 
            this.numScan2.Location = new System.Drawing.Point(265, 40);
            this.numScan2.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numScan2.Name = "numScan2";
            this.numScan2.Size = new System.Drawing.Size(40, 22);
            // 
            // numScan3
            // 
            this.numScan3.Location = new System.Drawing.Point(310, 40);
            this.numScan3.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numScan3.Name = "numScan3";
            this.numScan3.Size = new System.Drawing.Size(40, 22);
            // 
            // numScan4
            // 
            this.numScan4.Location = new System.Drawing.Point(355, 40);
            this.numScan4.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numScan4.Name = "numScan4";
            this.numScan4.Size = new System.Drawing.Size(40, 22);
            // 
            // lblLargeScan
            // 
            this.lblLargeScan.Location = new System.Drawing.Point(10, 70);
            this.lblLargeScan.Name = "lblLargeScan";
            this.lblLargeScan.Size = new System.Drawing.Size(200, 20);
            this.lblLargeScan.Text = "Large images, passes 1 to 4:";
            // 
            // numLargeScan1
            // 
            this.numLargeScan1.Location = new System.Drawing.Point(220, 70);
            this.numLargeScan1.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numLargeScan1.Name = "numLargeScan1";
            this.numLargeScan1.Size = new System.Drawing.Size(40, 22);
            // 
            // numLargeScan2
            // 
            this.numLargeScan2.Location = new System.Drawing.Point(265, 70);
            this.numLargeScan2.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numLargeScan2.Name = "numLargeScan2";
            this.numLargeScan2.Size = new System.Drawing.Size(40, 22);
            // 
            // numLargeScan3
            // 
            this.numLargeScan3.Location = new System.Drawing.Point(310, 70);
            this.numLargeScan3.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numLargeScan3.Name = "numLargeScan3";
            this.numLargeScan3.Size = new System.Drawing.Size(40, 22);
            // 
            // numLargeScan4
            // 
            this.numLargeScan4.Location = new System.Drawing.Point(355, 70);
            this.numLargeScan4.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numLargeScan4.Name = "numLargeScan4";
            this.numLargeScan4.Size = new System.Drawing.Size(40, 22);
            // 
            // lblAccuracy
            // 
            this.lblAccuracy.Location = new System.Drawing.Point(10, 100);
            this.lblAccuracy.Name = "lblAccuracy";
            this.lblAccuracy.Size = new System.Drawing.Size(200, 20);
            this.lblAccuracy.Text = "Accuracy:";
            // 
            // numAccuracy
            // 
            this.numAccuracy.Location = new System.Drawing.Point(220, 100);
            this.numAccuracy.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numAccuracy.Name = "numAccuracy";
            this.numAccuracy.Size = new System.Drawing.Size(60, 22);
            // 
            // lblMaxFaces
            // 
            this.lblMaxFaces.Location = new System.Drawing.Point(10, 130);
            this.lblMaxFaces.Name = "lblMaxFaces";
            this.lblMaxFaces.Size = new System.Drawing.Size(200, 20);
            this.lblMaxFaces.Text = "Most faces to find:";
            // 
            // numMaxFaces
            // 
            this.numMaxFaces.Location = new System.Drawing.Point(220, 130);
            this.numMaxFaces.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numMaxFaces.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMaxFaces.Name = "numMaxFaces";
            this.numMaxFaces.Size = new System.Drawing.Size(60, 22);
            // 
            // chkTrimSmallFaces
            // 
            this.chkTrimSmallFaces.Location = new System.Drawing.Point(10, 160);
            this.chkTrimSmallFaces.Name = "chkTrimSmallFaces";
            this.chkTrimSmallFaces.Size = new System.Drawing.Size(380, 24);
            this.chkTrimSmallFaces.Text = "Leave out small faces";
            // 
            // lblMinTrimPercent
            // 
            this.lblMinTrimPercent.Location = new System.Drawing.Point(10, 190);
            this.lblMinTrimPercent.Name = "lblMinTrimPercent";
            this.lblMinTrimPercent.Size = new System.Drawing.Size(200, 20);
            this.lblMinTrimPercent.Text = "Small face, % of image width:";
            // 
            // numMinTrimPercent
            // 
            this.numMinTrimPercent.Location = new System.Drawing.Point(220, 190);
            this.numMinTrimPercent.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numMinTrimPercent.Name = "numMinTrimPercent";
            this.numMinTrimPercent.Size = new System.Drawing.Size(60, 22);
            // 
            // chkScaleLarge
            // 
            this.chkScaleLarge.Location = new System.Drawing.Point(10, 220);
            this.chkScaleLarge.Name = "chkScaleLarge";
            this.chkScaleLarge.Size = new System.Drawing.Size(380, 24);
            this.chkScaleLarge.Text = "Treat large images apart";
            // 
            // lblLargeSize
            // 
            this.lblLargeSize.Location = new System.Drawing.Point(10, 250);
            this.lblLargeSize.Name = "lblLargeSize";
            this.lblLargeSize.Size = new System.Drawing.Size(200, 20);
            this.lblLargeSize.Text = "Large from (pixels):";
            // 
            // numLargeSize
            // 
            this.numLargeSize.Location = new System.Drawing.Point(220, 250);
            this.numLargeSize.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numLargeSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLargeSize.Name = "numLargeSize";
            this.numLargeSize.Size = new System.Drawing.Size(80, 22);
            // 
            // chkDrawFoundFaces
            // 
            this.chkDrawFoundFaces.Location = new System.Drawing.Point(10, 280);
            this.chkDrawFoundFaces.Name = "chkDrawFoundFaces";
            this.chkDrawFoundFaces.Size = new System.Drawing.Size(200, 24);
            this.chkDrawFoundFaces.Text = "Outline the faces found";
            // 
            // btnFacesColor
            // 
            this.btnFacesColor.Location = new System.Drawing.Point(220, 280);
            this.btnFacesColor.Name = "btnFacesColor";
            this.btnFacesColor.Size = new System.Drawing.Size(80, 24);
            this.btnFacesColor.Text = "Colour...";
            this.btnFacesColor.Click += new System.EventHandler(this.btnFacesColor_Click);
            // 
            // lblWide
            // 
            this.lblWide.Location = new System.Drawing.Point(420, 10);
            this.lblWide.Name = "lblWide";
            this.lblWide.Size = new System.Drawing.Size(200, 20);
            this.lblWide.Text = "Wide images, width % (min, max):";
            // 
            // numWideMin
            // 
            this.numWideMin.Location = new System.Drawing.Point(630, 10);
            this.numWideMin.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numWideMin.Name = "numWideMin";
            this.numWideMin.Size = new System.Drawing.Size(60, 22);
            // 
            // numWideMax
            // 
            this.numWideMax.Location = new System.Drawing.Point(700, 10);
            this.numWideMax.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numWideMax.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numWideMax.Name = "numWideMax";
            this.numWideMax.Size = new System.Drawing.Size(60, 22);
            // 
            // lblTall
            // 
            this.lblTall.Location = new System.Drawing.Point(420, 40);
            this.lblTall.Name = "lblTall";
            this.lblTall.Size = new System.Drawing.Size(200, 20);
            this.lblTall.Text = "Tall images, width % (min, max):";
            // 
            // numTallMin
            // 
            this.numTallMin.Location = new System.Drawing.Point(630, 40);
            this.numTallMin.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numTallMin.Name = "numTallMin";
            this.numTallMin.Size = new System.Drawing.Size(60, 22);
            // 
            // numTallMax
            // 
            this.numTallMax.Location = new System.Drawing.Point(700, 40);
            this.numTallMax.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numTallMax.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numTallMax.Name = "numTallMax";
            this.numTallMax.Size = new System.Drawing.Size(60, 22);
            // 
            // lblPixZoom
            // 
            this.lblPixZoom.Location = new System.Drawing.Point(420, 70);
            this.lblPixZoom.Name = "lblPixZoom";
            this.lblPixZoom.Size = new System.Drawing.Size(200, 20);
            this.lblPixZoom.Text = "Pixelate warning, zoom %:";
            // 
            // numPixZoom
            // 
            this.numPixZoom.Location = new System.Drawing.Point(630, 70);
            this.numPixZoom.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numPixZoom.Name = "numPixZoom";
            this.numPixZoom.Size = new System.Drawing.Size(60, 22);
            // 
            // chkPanNoFaces
            // 
            this.chkPanNoFaces.Location = new System.Drawing.Point(420, 100);
            this.chkPanNoFaces.Name = "chkPanNoFaces";
            this.chkPanNoFaces.Size = new System.Drawing.Size(380, 24);
            this.chkPanNoFaces.Text = "No faces: zoom at the centre only";
            // 
            // chkShowGroup
            // 
            this.chkShowGroup.Location = new System.Drawing.Point(420, 130);
            this.chkShowGroup.Name = "chkShowGroup";
            this.chkShowGroup.Size = new System.Drawing.Size(380, 24);
            this.chkShowGroup.Text = "Three or more faces: end on the group";
            // 
            // chkReduceInterlaceFlicker
            // 
            this.chkReduceInterlaceFlicker.Location = new System.Drawing.Point(420, 160);
            this.chkReduceInterlaceFlicker.Name = "chkReduceInterlaceFlicker";
            this.chkReduceInterlaceFlicker.Size = new System.Drawing.Size(380, 24);
            this.chkReduceInterlaceFlicker.Text = "Reduce interlace flicker";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(420, 200);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 30);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblSaved
            // 
            this.lblSaved.Location = new System.Drawing.Point(530, 206);
            this.lblSaved.Name = "lblSaved";
            this.lblSaved.Size = new System.Drawing.Size(260, 20);
            this.lblSaved.Text = "";
            // 
            // Preferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkSearchForFaces);
            this.Controls.Add(this.lblScan);
            this.Controls.Add(this.numScan1);
            this.Controls.Add(this.numScan2);
            this.Controls.Add(this.numScan3);
            this.Controls.Add(this.numScan4);
            this.Controls.Add(this.lblLargeScan);
            this.Controls.Add(this.numLargeScan1);
            this.Controls.Add(this.numLargeScan2);
            this.Controls.Add(this.numLargeScan3);
            this.Controls.Add(this.numLargeScan4);
            this.Controls.Add(this.lblAccuracy);
            this.Controls.Add(this.numAccuracy);
            this.Controls.Add(this.lblMaxFaces);
            this.Controls.Add(this.numMaxFaces);
            this.Controls.Add(this.chkTrimSmallFaces);
            this.Controls.Add(this.lblMinTrimPercent);
            this.Controls.Add(this.numMinTrimPercent);
            this.Controls.Add(this.chkScaleLarge);
            this.Controls.Add(this.lblLargeSize);
            this.Controls.Add(this.numLargeSize);
            this.Controls.Add(this.chkDrawFoundFaces);
            this.Controls.Add(this.btnFacesColor);
            this.Controls.Add(this.lblWide);
            this.Controls.Add(this.numWideMin);
            this.Controls.Add(this.numWideMax);
            this.Controls.Add(this.lblTall);
            this.Controls.Add(this.numTallMin);
            this.Controls.Add(this.numTallMax);
            this.Controls.Add(this.lblPixZoom);
            this.Controls.Add(this.numPixZoom);
            this.Controls.Add(this.chkPanNoFaces);
            this.Controls.Add(this.chkShowGroup);
            this.Controls.Add(this.chkReduceInterlaceFlicker);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblSaved);
            this.Name = "Preferences";
            this.Size = new System.Drawing.Size(810, 468);
            ((System.ComponentModel.ISupportInitialize)(this.numScan1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScan2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScan3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScan4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLargeScan1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLargeScan2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLargeScan3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLargeScan4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAccuracy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxFaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinTrimPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLargeSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWideMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWideMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTallMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTallMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPixZoom)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chkSearchForFaces;
        private System.Windows.Forms.Label lblScan;
        private System.Windows.Forms.NumericUpDown numScan1;
        private System.Windows.Forms.NumericUpDown numScan2;
        private System.Windows.Forms.NumericUpDown numScan3;
        private System.Windows.Forms.NumericUpDown numScan4;
        private System.Windows.Forms.Label lblLargeScan;
        private System.Windows.Forms.NumericUpDown numLargeScan1;
        private System.Windows.Forms.NumericUpDown numLargeScan2;
        private System.Windows.Forms.NumericUpDown numLargeScan3;
        private System.Windows.Forms.NumericUpDown numLargeScan4;
        private System.Windows.Forms.Label lblAccuracy;
        private System.Windows.Forms.NumericUpDown numAccuracy;
        private System.Windows.Forms.Label lblMaxFaces;
        private System.Windows.Forms.NumericUpDown numMaxFaces;
        private System.Windows.Forms.CheckBox chkTrimSmallFaces;
        private System.Windows.Forms.Label lblMinTrimPercent;
        private System.Windows.Forms.NumericUpDown numMinTrimPercent;
        private System.Windows.Forms.CheckBox chkScaleLarge;
        private System.Windows.Forms.Label lblLargeSize;
        private System.Windows.Forms.NumericUpDown numLargeSize;
        private System.Windows.Forms.CheckBox chkDrawFoundFaces;
        private System.Windows.Forms.Button btnFacesColor;
        private System.Windows.Forms.Label lblWide;
        private System.Windows.Forms.NumericUpDown numWideMin;
        private System.Windows.Forms.NumericUpDown numWideMax;
        private System.Windows.Forms.Label lblTall;
        private System.Windows.Forms.NumericUpDown numTallMin;
        private System.Windows.Forms.NumericUpDown numTallMax;
        private System.Windows.Forms.Label lblPixZoom;
        private System.Windows.Forms.NumericUpDown numPixZoom;
        private System.Windows.Forms.CheckBox chkPanNoFaces;
        private System.Windows.Forms.CheckBox chkShowGroup;
        private System.Windows.Forms.CheckBox chkReduceInterlaceFlicker;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblSaved;
    }
}
