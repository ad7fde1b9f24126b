/*
 * Runs caller-supplied work on a background thread while a borderless modal dialog with a message
 * label and an image blocks the calling UI thread, then hands back the work's result or rethrows
 * its exception on the caller's thread. ShowProgress stores the new form in the static
 * _CurrentForm so SetMessage can change the label from the worker, and the worker closes the form
 * through Invoke, which ends ShowDialog. The TryShowProgress overloads wrap ShowProgress and turn
 * any exception into a WC_Result failure instead of throwing.
 */
using GARTEFEN.WildRose.WClass;

namespace RENROTEC.Worklist.Forms
{
    public partial class FrmProgress : Form
    {
        public FrmProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the dialog currently open under ShowProgress, or null after it closes; SetMessage
        /// reads it.
        /// </summary>
        static private FrmProgress? _CurrentForm = null;

        /// <summary>
        /// Meant to be callable from the worker thread: Invoke runs the label update on the
        /// dialog's UI thread. With no open dialog, or a disposed one, the message is dropped.
        /// </summary>
        static public void SetMessage(string message)
        {
            if (_CurrentForm != null && !_CurrentForm.IsDisposed)
            {
                _CurrentForm.Invoke(new Action(() =>
                {
                    _CurrentForm.LbMessage.Text = message;
                }));
            }

            return;
        }

        /// <summary>
        /// Blocks until func finishes, because ShowDialog's modal loop ends only when the worker
        /// closes the form. The lambda captures result and exception, which are read after the
        /// dialog has closed.
        /// </summary>
        static public T ShowProgress<T>(string message, Func<T> func)
        {
            T result = default;
            Exception? exception = null;
            using (var frm = new FrmProgress())
            {
                frm.LbMessage.Text = message;
                _CurrentForm = frm;

                var thread = new Thread(() =>
                {
                    try
                    {
                        result = func();
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                    }

                    // Skips the close when the form is already disposed, so Invoke is not
                    // attempted on a destroyed window.
                    if (!frm.IsDisposed)
                    {
                        frm.Invoke(new Action(() => frm.Close()));
                    }
                })
                {
                    IsBackground = true
                };
                // Started once the dialog is on screen: the worker's Invoke needs the window.
                frm.Shown += (_, _) => thread.Start();

                frm.ShowDialog();
                // Cleared after the dialog closes so later SetMessage calls do nothing.
                _CurrentForm = null;
            }

            // An exception from func surfaces here on the calling thread, not on the worker.
            if (exception != null)
            {
                throw exception;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// On failure result is default(T), e.g. null for a reference type or 0 for int.
        /// </summary>
        static public WC_Result TryShowProgress<T>(string message, Func<T> func, out T result)
        {
            try
            {
                result = ShowProgress(message, func);

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                result = default;
                return WC_Result.Fail(ex);
            }
        }



        /// <summary>
        /// Same flow as the generic overload, without a result value.
        /// </summary>
        static public void ShowProgress(string message, Action action)
        {
            Exception? exception = null;
            using (var frm = new FrmProgress())
            {
                frm.LbMessage.Text = message;
                _CurrentForm = frm;

                var thread = new Thread(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                    }

                    if (!frm.IsDisposed)
                    {
                        frm.Invoke(new Action(() => frm.Close()));
                    }
                })
                {
                    IsBackground = true
                };
                // Started once the dialog is on screen: the worker's Invoke needs the window.
                frm.Shown += (_, _) => thread.Start();

                frm.ShowDialog();
                _CurrentForm = null;
            }

            if (exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns Ok, or Fail carrying the exception that ShowProgress rethrew.
        /// </summary>
        static public WC_Result TryShowProgress(string message, Action action)
        {
            try
            {
                ShowProgress(message, action);

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }
    }
}
