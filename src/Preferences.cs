/*
 * Gives a panel for editing the settings held in Common. The constructor copies each Common value
 * into its control, and nothing is read back until Save is clicked, which copies every control
 * back into Common, writes the settings with Common.SaveParms and logs the file name. The values
 * shown are those Common held when the panel was built; later changes to Common do not reach it.
 * The face colour is kept only as the colour button's BackColor until Save.
 */
using System;
using System.Windows.Forms;

namespace Montage
{
    /// <summary>
    /// Shows the settings of Common; Save puts them back there and writes them to the settings
    /// file, so they stand from then on and on the next start.
    /// </summary>
    public partial class Preferences : UserControl
    {
        /// <summary>
        /// Each array lines up index by index with Common.sScan or Common.lScan, so the loops need
        /// both Common arrays to have at least four entries, or indexing throws.
        /// </summary>
        private NumericUpDown[] numScans;
        private NumericUpDown[] numLargeScans;

        public Preferences()
        {
            InitializeComponent();

            // These must come after InitializeComponent, which creates the controls; built
            // earlier, the arrays would hold nulls.
            numScans = new NumericUpDown[] { numScan1, numScan2, numScan3, numScan4 };
            numLargeScans = new NumericUpDown[] { numLargeScan1, numLargeScan2, numLargeScan3, numLargeScan4 };

            chkSearchForFaces.Checked = Common.SearchForFaces;
            for (int i = 0; i < 4; i++)
            {
                // A NumericUpDown throws ArgumentOutOfRangeException when given a Value outside
                // its Minimum and Maximum, so a stored value outside a control's range stops the
                // panel from being built.
                numScans[i].Value = Common.sScan[i];
                numLargeScans[i].Value = Common.lScan[i];
            }
            numAccuracy.Value = Common.iAccuracy;
            numMaxFaces.Value = Common.maxfaces;
            chkTrimSmallFaces.Checked = Common.TrimSmallFaces;
            numMinTrimPercent.Value = Common.MinTrimPercent;
            chkScaleLarge.Checked = Common.ScaleLarge;
            numLargeSize.Value = Common.LargeSize;
            chkDrawFoundFaces.Checked = Common.DrawFoundFaces;
            btnFacesColor.BackColor = Common.DrawFacesColor;
            numWideMin.Value = Common.WideMinWidthPct;
            numWideMax.Value = Common.WideMaxWidthPct;
            numTallMin.Value = Common.TallMinWidthPct;
            numTallMax.Value = Common.TallMaxWidthPct;
            numPixZoom.Value = Common.PixZoom;
            chkPanNoFaces.Checked = Common.PanNoFaces;
            chkShowGroup.Checked = Common.ShowGroup;
            chkReduceInterlaceFlicker.Checked = Common.ReduceInterlaceFlicker;
        }

        private void btnFacesColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current colour, and Cancel leaves the button unchanged;
            // using disposes the dialog either way.
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = btnFacesColor.BackColor;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    btnFacesColor.BackColor = dlg.Color;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Common.SearchForFaces = chkSearchForFaces.Checked;
            for (int i = 0; i < 4; i++)
            {
                // The (int) cast drops any fraction of the decimal Value, e.g. 2.7 becomes 2.
                Common.sScan[i] = (int)numScans[i].Value;
                Common.lScan[i] = (int)numLargeScans[i].Value;
            }
            Common.iAccuracy = (int)numAccuracy.Value;
            Common.maxfaces = (int)numMaxFaces.Value;
            Common.TrimSmallFaces = chkTrimSmallFaces.Checked;
            Common.MinTrimPercent = (int)numMinTrimPercent.Value;
            Common.ScaleLarge = chkScaleLarge.Checked;
            Common.LargeSize = (int)numLargeSize.Value;
            Common.DrawFoundFaces = chkDrawFoundFaces.Checked;
            Common.DrawFacesColor = btnFacesColor.BackColor;
            Common.WideMinWidthPct = (int)numWideMin.Value;
            Common.WideMaxWidthPct = (int)numWideMax.Value;
            Common.TallMinWidthPct = (int)numTallMin.Value;
            Common.TallMaxWidthPct = (int)numTallMax.Value;
            Common.PixZoom = (int)numPixZoom.Value;
            Common.PanNoFaces = chkPanNoFaces.Checked;
            Common.ShowGroup = chkShowGroup.Checked;
            Common.ReduceInterlaceFlicker = chkReduceInterlaceFlicker.Checked;

            // This runs after every field is set, so the file gets the whole new set. lblSaved
            // keeps saying "Saved." even if controls are changed afterwards.
            Common.SaveParms();
            Common.WriteToLog("Preferences saved to " + Common.parmFile);
            lblSaved.Text = "Saved.";
        }
    }
}
