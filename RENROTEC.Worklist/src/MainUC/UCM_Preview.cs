/*
 * Previews an exam item: loads its document, renders one page from ECG or measurement content,
 * appends images read from the study's instance files, and lets the user step through them or open
 * them all in FrmView. Images owns the bitmaps, and ClearImages disposes them before each new
 * load. CurrentImageIndex is -1 when the placeholder is shown; SetImage keeps the picture, the
 * position label and the button states in step with that index.
 */
using GARTEFEN.WildRose.Drawing.ECG.Container;
using GARTEFEN.WildRose.Drawing.ECG.Object;
using GARTEFEN.WildRose.Drawing.Measurement.Container;
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.WEnum;

using RENROTEC.Worklist.Datum;
using RENROTEC.Worklist.Properties;

using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;

using RENROTEC.Worklist.Forms;

namespace RENROTEC.Worklist.MainUC
{
    public partial class UCM_Preview : UserControl
    {
        /// <summary>
        /// Placeholder picture; it is not in Images, so ClearImages never disposes it.
        /// </summary>
        private readonly Image NoImage = null;
        /// <summary>
        /// Either -1, meaning NoImage is shown, or a valid index into Images.
        /// </summary>
        private int CurrentImageIndex;
        private readonly List<Image> Images = [];

        public UCM_Preview()
        {
            InitializeComponent();

            NoImage = Resources.ImgTitle;

            // Starts empty, so the label reads "0 / 0" and every navigation button is disabled.
            SetImage(-1);
        }

        private void ClearImages()
        {
            // Swapped in before disposing so PicImage never holds a disposed bitmap.
            PicImage.Image = NoImage;
            foreach (var image in Images)
            {
                image.Dispose();
            }
            Images.Clear();
        }

        private void RefreshNavigationUI()
        {
            // With 0 or 1 image there is nothing to navigate. Otherwise, e.g. 3 images at index 2:
            // Home and Prev are enabled, Next and End are disabled.
            if (Images.Count <= 1)
            {
                BtnHome.Enabled = false;
                BtnPrev.Enabled = false;
                BtnNext.Enabled = false;
                BtnEnd.Enabled = false;
            }
            else
            {
                BtnHome.Enabled = (CurrentImageIndex > 0);
                BtnPrev.Enabled = (CurrentImageIndex > 0);
                BtnNext.Enabled = (CurrentImageIndex < Images.Count - 1);
                BtnEnd.Enabled = (CurrentImageIndex < Images.Count - 1);
            }
        }

        private void SetImage(int index)
        {
            // Any out-of-range index falls back to the placeholder, e.g. BtnEnd with an empty list
            // passes Images.Count - 1 = -1.
            if (index < 0 || index >= Images.Count) index = -1;

            CurrentImageIndex = index;
            PicImage.Image = (index == -1) ? NoImage : Images[index];

            // With 3 images at index 0 this shows "1 / 3".
            LbPos.Text = (Images.Count == 0) ? "0 / 0" : $"{CurrentImageIndex + 1} / {Images.Count}";

            RefreshNavigationUI();

            return;
        }

        /// <summary>
        /// A missing item or file quietly shows the placeholder; a load failure also shows an error
        /// box. Images end up in order: the rendered document page first, then each readable
        /// instance file.
        /// </summary>
        public void SetPreview(DMW_ExamItem item)
        {
            ClearImages();

            if (item == null || string.IsNullOrWhiteSpace(item.DocPath) || !File.Exists(item.DocPath))
            {
                SetImage(-1); return;
            }

            var res = WME_DocFactory.LoadDocument(item.DocPath, out var doc);
            if (res.IsFailed || doc == null)
            {
                WWC_MessageBox.ShowError("Failed to load document.");
                return;
            }

            Image image;
            if (doc is WME_ECGDoc ecgDoc)
            {
                image = CreatECGImage(ecgDoc);
                if (image != null)
                {
                    Images.Add(image);
                }
            }
            else if (doc is WME_MeasurementDoc measDoc)
            {
                image = CreatMeasurementImage(measDoc);
                if (image != null)
                {
                    Images.Add(image);
                }
            }

            // Unreadable or non-image instance files are skipped by the empty catch.
            // Image.FromFile keeps the file open until the image is disposed.
            if (doc.Study.Instances.Count > 0)
            {
                foreach (WME_Instance instance in doc.Study.Instances)
                {
                    try
                    {
                        if (File.Exists(instance.FullPath))
                        {
                            image = Image.FromFile(instance.FullPath);
                            Images.Add(image);
                        }
                    }
                    catch { }
                }
            }

            // Shows the first image, or the placeholder when nothing loaded.
            SetImage(Images.Count > 0 ? 0 : -1);

            RefreshNavigationUI();

            return;
        }

        /// <summary>
        /// Renders with fixed settings: speed 25, limb gain 10, chest gain 20, and rhythm leads II,
        /// V1 and V5. SetPreview adds the result only when it is not null.
        /// </summary>
        static private Bitmap CreatECGImage(WME_ECGDoc ecgDoc)
        {
            var displayInfo = new WDR_ECGDisplayInfo
            {
                Speed = EW_ECGSpeed.Speed25,
                LimbGain = EW_ECGGain.Gain10,
                ChestGain = EW_ECGGain.Gain20,
                RhythmCh1 = EW_ECGLead.II,
                RhythmCh2 = EW_ECGLead.V1,
                RhythmCh3 = EW_ECGLead.V5,
            };

            WDR_ECGDesign.CreateECGImage(
                ecgDoc,
                displayInfo,
                EW_ECGDesign.GARTEFEN_3Ch1Rh,
                null,
                4,
                out var image);

            return image;
        }

        static private Bitmap CreatMeasurementImage(WME_MeasurementDoc measDoc)
        {
            // A null image is skipped by the caller in the same way as for ECG.
            WDR_MeasDesign.CreateMeasurementImage(
                measDoc,
                EW_MeasurementDesign.GARTEFEN_Default,
                4,
                out var image);

            return image;
        }

        private void BtnHome_Click(object sender, EventArgs e)
        {
            SetImage(0);
        }

        private void BtnPrev_Click(object sender, EventArgs e)
        {
            // Stepping past either end is mapped to -1 by SetImage, though the buttons are
            // disabled there.
            SetImage(CurrentImageIndex - 1);
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            SetImage(CurrentImageIndex + 1);
        }

        private void BtnEnd_Click(object sender, EventArgs e)
        {
            SetImage(Images.Count - 1);
        }

        private void BtnView_Click(object sender, EventArgs e)
        {
            // Needs a valid selection; FrmView receives the whole list, not only the current
            // image.
            if (CurrentImageIndex < 0 || CurrentImageIndex >= Images.Count) return;

            new FrmView(Images).ShowDialog();
        }
    }
}
