/*
 * A user control that searches orders by date range and up to three chosen filters, and matches a
 * selected order to a selected test. The constructor registers the control in DMW_ShareUI, fills
 * the filter combo boxes, restores the saved filter choices and presets a one-week range.
 * SelectFilter links the three filter boxes: a filter chosen in one box is taken out of the other
 * two, and the filter it replaces is put back into them. Search sends a DMW_SearchParam to the
 * communicator behind a progress dialog. Match runs DoProcessMatch behind a progress dialog: read
 * instances from the local DB, upload the test, then match on the server and in the local DB.
 */
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.Windows.Control;
using RENROTEC.Worklist.Config;
using RENROTEC.Worklist.Datum;
using RENROTEC.Worklist.Forms;
using RENROTEC.Worklist.Interface;
using RENROTEC.Worklist.Module;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENROTEC.Worklist.MainUC
{
    public partial class UCM_Order : UserControl
    {
        #region fields

        /// <summary>
        /// Holds the persisted filter choices; each filter handler writes its new choice back here,
        /// and the constructor restores from here.
        /// </summary>
        private readonly DMW_SavedValues SavedValues;
        private readonly IDMW_Communicator Communicator;
        /// <summary>
        /// The three filter boxes in one list, so SelectFilter can walk the boxes other than the
        /// one that changed.
        /// </summary>
        private readonly List<WWC_ComboBox> CobFilters = new List<WWC_ComboBox>();

        #endregion

        #region constructor

        public UCM_Order(DMW_SavedValues saved, IDMW_Communicator communicator)
        {
            // Published before the controls exist, so other code can reach this instance through
            // DMW_ShareUI.Order.
            DMW_ShareUI.Order = this;

            SavedValues = saved;
            Communicator = communicator;

            // Creates the controls, so it must run before the combo boxes below are filled.
            InitializeComponent();
            {
                // initialize combo box
                CboFilter1.InitializeEnums<EDM_SearchFilter>();
                CboFilter2.InitializeEnums<EDM_SearchFilter>();
                CboFilter3.InitializeEnums<EDM_SearchFilter>();
                CboGender.InitializeEnums<EW_Gender>();
                {
                    // The list is filled before the SelectFilter calls below, because they walk it
                    // to remove each restored filter from the other boxes.
                    CobFilters.Add(CboFilter1);
                    CobFilters.Add(CboFilter2);
                    CobFilters.Add(CboFilter3);
                }

                // apply previous filter
                SelectFilter(CboFilter1, TxtFilter1, EDM_SearchFilter.None, SavedValues.OrderFilter1);
                // oldItem is None because nothing was chosen yet, so nothing is returned to the
                // other boxes; only the saved filter is removed from them.
                SelectFilter(CboFilter2, TxtFilter2, EDM_SearchFilter.None, SavedValues.OrderFilter2);
                SelectFilter(CboFilter3, TxtFilter3, EDM_SearchFilter.None, SavedValues.OrderFilter3);
            }
            // last 1 week
            {
                // Presets DtpStart to seven days ago and DtpEnd to now; no search is run.
                Btn1W_Click(Btn1W, EventArgs.Empty);
            }
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Each preset button sets the end to now and the start one interval back; AddMonths keeps
        /// the day of month, clamped to the last day of a shorter month.
        /// </summary>
        private void Btn3M_Click(object sender, EventArgs e)
        {
            DtpStart.Value = DateTime.Now.AddMonths(-3);
            DtpEnd.Value = DateTime.Now;
        }

        private void Btn1M_Click(object sender, EventArgs e)
        {
            DtpStart.Value = DateTime.Now.AddMonths(-1);
            DtpEnd.Value = DateTime.Now;
        }

        private void Btn2W_Click(object sender, EventArgs e)
        {
            DtpStart.Value = DateTime.Now.AddDays(-14);
            DtpEnd.Value = DateTime.Now;
        }

        private void Btn1W_Click(object sender, EventArgs e)
        {
            DtpStart.Value = DateTime.Now.AddDays(-7);
            DtpEnd.Value = DateTime.Now;
        }

        private void BtnY_Click(object sender, EventArgs e)
        {
            DtpStart.Value = DateTime.Now.AddYears(-1);
            DtpEnd.Value = DateTime.Now;
        }

        private void BtnT_Click(object sender, EventArgs e)
        {
            // Both ends are today; the search widens this to the whole day through Date and the
            // end-of-day step.
            DtpStart.Value = DateTime.Now;
            DtpEnd.Value = DateTime.Now;
        }

        /// <summary>
        /// Acts only when the choice differs from the saved value; if this event fires while the
        /// constructor restores the saved filter, the two match and nothing is redone.
        /// </summary>
        private void CboFilter1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var newItem = CboFilter1.GetSelectedData<EDM_SearchFilter>(EDM_SearchFilter.None);
            if (newItem != SavedValues.OrderFilter1)
            {
                SelectFilter(CboFilter1, TxtFilter1, SavedValues.OrderFilter1, newItem);
                // Saved only after SelectFilter, which needs the previous value as oldItem to
                // return it to the other boxes.
                SavedValues.OrderFilter1 = newItem;
            }
        }

        /// <summary>
        /// Same steps as the first filter, for the second box and its text box.
        /// </summary>
        private void CboFilter2_SelectedIndexChanged(object sender, EventArgs e)
        {
            var newItem = CboFilter2.GetSelectedData<EDM_SearchFilter>(EDM_SearchFilter.None);
            if (newItem != SavedValues.OrderFilter2)
            {
                SelectFilter(CboFilter2, TxtFilter2, SavedValues.OrderFilter2, newItem);
                SavedValues.OrderFilter2 = newItem;
            }
        }

        /// <summary>
        /// Same steps as the first filter, for the third box and its text box.
        /// </summary>
        private void CboFilter3_SelectedIndexChanged(object sender, EventArgs e)
        {
            var newItem = CboFilter3.GetSelectedData<EDM_SearchFilter>(EDM_SearchFilter.None);
            if (newItem != SavedValues.OrderFilter3)
            {
                SelectFilter(CboFilter3, TxtFilter3, SavedValues.OrderFilter3, newItem);
                SavedValues.OrderFilter3 = newItem;
            }
        }

        /// <summary>
        /// Keeps a chosen filter out of the other boxes. Example: box 1 moves from filter A to
        /// filter B; boxes 2 and 3 regain A if they lack it and lose B, while box 1 gains B if it
        /// is missing. None is never removed, so every box can always go back to it.
        /// </summary>
        private void SelectFilter(WWC_ComboBox cboFilter, TextBox txtFilter, EDM_SearchFilter oldItem, EDM_SearchFilter newItem)
        {
            // add or remove items in other combo boxes
            foreach (var cob in CobFilters)
            {
                if (ReferenceEquals(cob, cboFilter))
                {
                    // this combo box was selected
                    if (cob.FindData(newItem) == -1)
                    {
                        cob.InsertDataSort(newItem.GetDescription(), newItem, true);
                    }
                    continue;
                }

                // None is skipped here because it is never removed, so it needs no reinsertion.
                if (oldItem != EDM_SearchFilter.None && cob.FindData(oldItem) == -1)
                {
                    cob.InsertDataSort(oldItem.GetDescription(), oldItem, true);
                }

                if (newItem != EDM_SearchFilter.None)
                {
                    cob.RemoveData(newItem);
                }
            }

            // select new item
            cboFilter.SelectData(newItem);

            // update textbox
            if (oldItem == EDM_SearchFilter.PatientGender)
            {
                // Leaving the gender filter hides the shared gender box; the text box is shown
                // again below unless the new filter is None.
                CboGender.Visible = false;
            }

            if (newItem == EDM_SearchFilter.PatientGender)
            {
                // The one gender box takes the place of this row's text box, with the same bounds,
                // a tab index just after it and its first entry selected.
                CboGender.Bounds = txtFilter.Bounds;
                CboGender.TabIndex = txtFilter.TabIndex + 1;
                CboGender.SelectedIndex = 0;
                CboGender.Visible = true;
                txtFilter.Visible = false;
                // Returns early so the text box stays hidden while the gender box stands in for
                // it.
                return;
            }

            // Clears text typed for the previous filter and hides the box when no filter is
            // chosen.
            txtFilter.Text = string.Empty;
            txtFilter.Visible = (newItem != EDM_SearchFilter.None);
        }

        private void BtnSearch_Click(object sender, EventArgs e)
        {
            var param = new DMW_SearchParam();

            // date filter
            param.StartDate = DtpStart.Value.Date;
            // Moves the end to the last tick of the chosen day. Example: an end value of 15:30
            // becomes midnight, plus one day minus one tick, which is 23:59:59.9999999 of the same
            // day, so the whole day is searched.
            param.EndDate = DtpEnd.Value.Date.AddDays(1).AddTicks(-1);

            // text filter
            SetSearchFilter(param, CboFilter1, TxtFilter1);
            SetSearchFilter(param, CboFilter2, TxtFilter2);
            SetSearchFilter(param, CboFilter3, TxtFilter3);

            // search
            Func<List<DMW_OrderItem>> func = () => Communicator.GetOrderList(param);
            // Runs the server call behind a progress dialog; rt reports whether the run failed,
            // and orders holds the returned list.
            var rt = FrmProgress.TryShowProgress("Retrieving worklist ...", func, out List<DMW_OrderItem> orders);
            if (rt.IsFailed)
            {
                WWC_MessageBox.ShowError("Failed to retrieve worklist.\n" + rt.ErrorMessage);
                return;
            }

            // fill list
            LstOrder.Items.Clear();
            // The failure path returns before the clear, so old rows stay after a failed search;
            // an empty result clears the list and shows a message.
            if (orders == null || orders.Count == 0)
            {
                WWC_MessageBox.ShowInformation("No order found.");
                return;
            }

            LstOrder.SetOrderList(orders, true);
        }

        /// <summary>
        /// Adds one box's filter to the search. None adds nothing; gender reads the gender box,
        /// since its text box is hidden; other filters pass the trimmed text.
        /// </summary>
        private void SetSearchFilter(DMW_SearchParam param, WWC_ComboBox cboFilter, TextBox txtFilter)
        {
            var filter = cboFilter.GetSelectedData<EDM_SearchFilter>(EDM_SearchFilter.None);
            if (filter == EDM_SearchFilter.None)
            {
                // nothing selected
                return;
            }

            switch (filter)
            {
                default:
                    param.SetParam(filter, txtFilter.Text.Trim());
                    break;
                case EDM_SearchFilter.PatientGender:
                    param.PatientGender = CboGender.GetSelectedData<EW_Gender>();
                    break;
            }
        }

        private void BtnMatch_Click(object sender, EventArgs e)
        {
            // Both an order from this list and a test from the exam tab are needed.
            var order = LstOrder.SelectedOrderItem;
            var test = DMW_ShareUI.ExamTab.GetSeletedTest();
            if (order == null || test == null)
            {
                WWC_MessageBox.ShowInformation("Please select an order and test to match.");
                return;
            }

            // Shows both sides of the match and goes on only if the user answers Yes.
            if (WWC_MessageBox.ShowQuestion("Are you sure to match the selected order?\n\n" +
                                            $"Order: {order.Prescription.AccessionNumber} ({order.Prescription.RequestDate})\n" +
                                            $"Patient: {order.Patient.Name.FullName} ({order.Patient.Id})\n" +
                                            $"Test: {test.Study.TestStartDate} ({test.Patient.Id}^{test.Patient.Name.FullName})") != DialogResult.Yes)
            {
                return;
            }

            // process match
            Func<WC_Result> func = () => DoProcessMatch(order, test);
            var rt = FrmProgress.TryShowProgress("Processing match ...", func, out var result);
            // When the progress run itself failed, result is null and rt holds the error.
            result ??= rt;
            // result is the step's own result or, when it was null, the progress run's.
            if (result.IsFailed)
            {
                WWC_MessageBox.ShowError(result.ErrorMessage);
                return;
            }

            // Runs only after every step has succeeded, so a failed match leaves the test where it
            // is.
            DMW_ShareUI.Incoming.RemoveSelectedTest();

            WWC_MessageBox.ShowInformation("The order has been matched successfully.");
        }

        private void LstOrder_DoubleClick(object sender, EventArgs e)
        {
            // Reuses the match path, with its selection check and confirmation.
            BtnMatch_Click(BtnMatch, EventArgs.Empty);
        }

        private void LstOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshMatchUI();
        }

        #endregion

        #region methods

        /// <summary>
        /// Enables Match only while an order in this list and a test in the exam tab are both
        /// selected.
        /// </summary>
        public void RefreshMatchUI()
        {
            BtnMatch.Enabled = (LstOrder.SelectedItems.Count > 0 && DMW_ShareUI.ExamTab.GetSeletedTest() != null);
        }

        /// <summary>
        /// Runs three steps in order, each after the previous one succeeded, and names the failed
        /// step in its message. The upload uses the instance list from the first step. SetMessage
        /// changes the text of the progress dialog this runs behind.
        /// </summary>
        private WC_Result DoProcessMatch(DMW_OrderItem order, DMW_ExamItem test)
        {
            FrmProgress.SetMessage("Preparing match ...");
            {
                var rt = GetInstanceList(order, test, out var instances);
                if (rt.IsFailed)
                {
                    return WC_Result.Fail("[Preparing] failed.\n\n" + rt.ErrorMessage);
                }

                FrmProgress.SetMessage("Uploading test ...");
                rt = UploadingTest(order, test, instances);
                if (rt.IsFailed)
                {
                    return WC_Result.Fail("[Uploading] failed.\n\n" + rt.ErrorMessage);
                }
            }

            FrmProgress.SetMessage("Matching order ...");
            {

                var rt = MatchOrder(order, test);
                if (rt.IsFailed)
                {
                    return WC_Result.Fail("[Matching] failed.\n\n" + rt.ErrorMessage);
                }
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// Reads the test study's instance list while holding the local DB lock; instanceList stays
        /// null if the lock cannot be taken.
        /// </summary>
        private static WC_Result GetInstanceList(DMW_OrderItem order, DMW_ExamItem test, out List<DMW_Instance> instanceList)
        {
            instanceList = null;

            // lock local db
            var token = DMW_LocalDB.LockEx(5);
            if (token == null)
            {
                return WC_Result.Fail("Failed to lock local DB.");
            }

            // get all instanceKeys
            var rt = DMW_LocalDB.GetInstanceList(token, test.StudyKey, out instanceList);
            if (rt.IsFailed)
            {
                // The lock is released on the failure path as well as the success path.
                DMW_LocalDB.Unlock(token);
                return WC_Result.Fail("Failed to get instance list: " + rt.ErrorMessage);
            }

            DMW_LocalDB.Unlock(token);
            return WC_Result.Ok();
        }

        private WC_Result UploadingTest(DMW_OrderItem order, DMW_ExamItem test, List<DMW_Instance> instanceList)
        {
            // Passes straight through to the communicator.
            return Communicator.UploadTest(order, test, instanceList);
        }

        /// <summary>
        /// Matches on the server first and only then updates the local DB in a transaction; a
        /// server failure returns before the local DB is touched.
        /// </summary>
        private WC_Result MatchOrder(DMW_OrderItem order, DMW_ExamItem test)
        {
            // process on the server side
            {
                var rt = Communicator.MatchOrder(order, test);
                if (rt.IsFailed)
                {
                    return rt;
                }
            }

            // Taken only after the server step, so the lock is not held during the server call.
            var token = DMW_LocalDB.LockEx(5);
            if (token == null)
            {
                return WC_Result.Fail("Failed to lock local DB.");
            }

            // Local failures are thrown so that the one catch rolls the transaction back; finally
            // releases the lock on every path.
            try
            {
                // begin local db transaction
                DMW_LocalDB.Database.BeginTransaction();

                // save local db items
                {
                    var rt = DMW_LocalDB.FindOrCreateOrder(token, order, out var orderKey);
                    if (rt.IsFailed)
                    {
                        throw new Exception("Failed to create order: " + rt.ErrorMessage);
                    }

                    // examKey from this step is passed to the today exam view only after the
                    // commit.
                    rt = DMW_LocalDB.MatchOrder(token, orderKey, test.StudyKey, out var examKey);
                    if (rt.IsFailed)
                    {
                        throw new Exception("Failed to match order: " + rt.ErrorMessage);
                    }

                    // commit local db transaction
                    DMW_LocalDB.Database.CommitTransaction();

                    // notify
                    DMW_ShareUI.ExamToday.OnNewMatchOrder(examKey);
                }

                return WC_Result.Ok();
            }
            catch (Exception e)
            {
                // Undoes the local changes and turns the exception into a failed result.
                DMW_LocalDB.Database.RollbackTransaction();
                return WC_Result.Fail(e);
            }
            finally
            {
                DMW_LocalDB.Unlock(token);
            }
        }

        #endregion
    }
}
