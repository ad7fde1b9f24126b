/*
 * Shows a list of images one at a time, with navigation, zoom and rotation controls. SetImage is
 * the one path that changes the shown image: it clamps the index, updates the position label and
 * refreshes which navigation buttons are enabled. Zoom changes from the buttons, the trackbar or
 * the mouse wheel each end by writing the image box's zoom, as a percent, into the combo text and
 * trackbar value so the controls stay in step.
 */
using GARTEFEN.WildRose.Windows.Control;

namespace RENROTEC.Worklist.Forms {
    public partial class FrmView : Form {
        private readonly List<Image> Images;
        /// <summary>
        /// Starts at -1 so the constructor's SetImage(0) is not skipped by SetImage's "same index"
        /// early return.
        /// </summary>
        private int CurrentImageIndex = -1;

        public FrmView(List<Image> images) {
            Images = images;

            InitializeComponent();

            CboZoom.AddData("10%", 0.1f);
            CboZoom.AddData("25%", 0.25f);
            CboZoom.AddData("50%", 0.5f);
            CboZoom.AddData("75%", 0.75f);
            CboZoom.AddData("100%", 1f);
            CboZoom.AddData("200%", 2f);
            CboZoom.AddData("300%", 3f);
            CboZoom.AddData("400%", 4f);
            CboZoom.AddData("500%", 5f);
            CboZoom.AddData("600%", 6f);
            CboZoom.AddData("700%", 7f);
            CboZoom.AddData("800%", 8f);

            // Wheel zoom reports a factor; for example, 1.5 becomes "150%" in the combo and 150 on
            // the trackbar.
            ImgView.WheelZoomed += (_, e) => {
                CboZoom.Text = $"{(int)(e.NewZoom * 100)}%";
                TbZoom.Value = (int)(e.NewZoom * 100);
            };
            // Combo and trackbar start at 100% to match the initial zoom factor of 1.
            CboZoom.SelectData(1f);
            TbZoom.Value = 100;
            SetImage(0);
        }

        private void RefreshNavigationUI() {
            // With zero or one image there is nowhere to move, so all four buttons are disabled.
            if (Images.Count <= 1) {
                BtnHome.Enabled = false;
                BtnPrev.Enabled = false;
                BtnNext.Enabled = false;
                BtnEnd.Enabled = false;
                return;
            }

            BtnHome.Enabled = CurrentImageIndex > 0;
            BtnPrev.Enabled = CurrentImageIndex > 0;
            BtnNext.Enabled = CurrentImageIndex < Images.Count - 1;
            BtnEnd.Enabled = CurrentImageIndex < Images.Count - 1;
        }

        private void SetImage(int index) {
            // With an empty list the image box keeps its null image and the label reads "0 / 0".
            if (Images.Count == 0) {
                LbPos.Text = "0 / 0";
                RefreshNavigationUI();
                return;
            }
            // Clamping makes out-of-range requests land on an end; Prev at index 0 asks for -1,
            // clamps to 0 and returns without changes.
            index = Math.Clamp(index, 0, Images.Count - 1);
            if (index == CurrentImageIndex) { return; }
            CurrentImageIndex = index;
            ImgView.Image = Images[index];
            LbPos.Text = Images.Count == 0 ? "0 / 0" : $"{CurrentImageIndex + 1} / {Images.Count}";
            RefreshNavigationUI();
        }

        private void BtnHome_Click(object sender, EventArgs e) {
            SetImage(0);
        }

        private void BtnPrev_Click(object sender, EventArgs e) {
            SetImage(CurrentImageIndex - 1);
        }

        private void BtnNext_Click(object sender, EventArgs e) {
            SetImage(CurrentImageIndex + 1);
        }

        private void BtnEnd_Click(object sender, EventArgs e) {
            SetImage(Images.Count - 1);
        }

        private void BtnZoomOut_Click(object sender, EventArgs e) {
            ImgView.ZoomOut();
            UpdateZoomUI();
        }

        private void BtnZoomIn_Click(object sender, EventArgs e) {
            ImgView.ZoomIn();
            UpdateZoomUI();
        }

        private void BtnFit_Click(object sender, EventArgs e) {
            ImgView.Fit(WWC_ImageBox.EWWC_FitMode.Frame);
            UpdateZoomUI();
        }

        private void BtnOrg_Click(object sender, EventArgs e) {
            ImgView.ResetView();
            UpdateZoomUI();
        }

        private void BtnRL_Click(object sender, EventArgs e) {
            ImgView.Rotate(-90f);
        }

        private void BtnRR_Click(object sender, EventArgs e) {
            ImgView.Rotate(90f);
        }

        private void TbZoom_Scroll(object sender, EventArgs e) {
            // Trackbar values are percents, so 250 sets a zoom factor of 2.5.
            ImgView.Zoom = (float)TbZoom.Value / 100;
            UpdateZoomUI();
        }

        private void UpdateZoomUI() {
            // The cast truncates, so a zoom of 0.333 shows as 33%.
            int zoomValue = (int)(ImgView.Zoom * 100);
            CboZoom.Text = $"{zoomValue}%";
            TbZoom.Value = zoomValue;
        }
    }
}
