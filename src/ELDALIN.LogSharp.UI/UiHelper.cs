using System;
using System.Windows.Forms;
using System.Text;
using ELDALIN.LogSharp.Facade;

namespace ELDALIN.LogSharp.UI
{
    public static class UiHelper
    {
        /// <summary>
        /// Escapes the given value, so it can be used safely inside SQL.Generate.LIKE. Wildcard characters are
        /// escaped by enclosing them inside brackets, and single quotes are escaped by doubling them.
        /// </summary>
        /// <param name="valueWithoutWildcards"></param>
        /// <returns></returns>
        public static string EscapeLikeValue(string valueWithoutWildcards)
        {
            StringBuilder sb = new StringBuilder();
            // A null value throws NullReferenceException.
            for (int i = 0; i < valueWithoutWildcards.Length; i++)
            {
                char c = valueWithoutWildcards[i];
                // Each wildcard and each bracket is wrapped in brackets to make it literal.
                // Example: 50%'s becomes 50[%]''s.
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append("[").Append(c).Append("]");
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Shows the given form in the center of the screen, and maximizes if instructed to do so.
        /// </summary>
        /// <param name="pForm">The form to center</param>
        /// <param name="pMaximize">Indicates whether to maximize or not to.</param>
        /// <param name="pWidth">The width that the form should be made</param>
        /// <param name="pHeight">The height that the form should be made</param>
        public static void CenterForm(Form pForm, bool pMaximize, int pWidth, int pHeight)
        {
            pForm.Width = pWidth;
            pForm.Height = pHeight;
            // Centres using the requested size on the primary screen's working area. Example: a
            // working height of 1080 and a height of 800 give Top 140. A form larger than the
            // working area gets a negative offset.
            pForm.Top = (Screen.PrimaryScreen.WorkingArea.Height - pHeight) / 2;
            pForm.Left = (Screen.PrimaryScreen.WorkingArea.Width - pWidth) / 2;
            pForm.WindowState = pMaximize ? FormWindowState.Maximized : FormWindowState.Normal;
        }

        public static ListViewItem GetItemUnderPoint(ListView pLv, int pX, int pY)
        {
            System.Drawing.Point point = new System.Drawing.Point(pX, pY);
            // pX and pY are screen coordinates, converted here to the list's client coordinates.
            // GetItemAt returns null when no item is under the point.
            System.Drawing.Point localPoint = pLv.PointToClient(point);
            return pLv.GetItemAt(localPoint.X, localPoint.Y);
        }

        /// <summary>
        /// Connects the given form's AcceptButton property to the given toolstrip button. This allows
        /// for a seemless use of ToolStrip buttons in a dialog box, where previously it was only possible to
        /// use regular buttons
        /// </summary>
        /// <param name="pForm"></param>
        /// <param name="pButton"></param>
        public static void SetAcceptButton(Form pForm, ToolStripButton pButton)
        {
            if (pForm == null) throw new ArgumentNullException("pForm");
            if (pButton == null) throw new ArgumentNullException("pButton");

            // Each call adds another handler.
            pButton.Click +=
                    delegate
                    {
                        pForm.DialogResult = DialogResult.OK;
                        pForm.Close();
                    };
        }

        public static void SetAcceptCancelButtons(Form pForm, ToolStripButton pAcceptButton, ToolStripButton pCancelButton)
        {
            if (pForm == null) throw new ArgumentNullException("pForm");
            if (pAcceptButton == null) throw new ArgumentNullException("pAcceptButton");
            if (pCancelButton == null) throw new ArgumentNullException("pCancelButton");

            SetAcceptButton(pForm, pAcceptButton);
            SetCancelButton(pForm, pCancelButton);
        }

        public static void SetCancelButton(Form pForm, ToolStripButton pButton)
        {
            if (pForm == null) throw new ArgumentNullException("pForm");
            if (pButton == null) throw new ArgumentNullException("pButton");

            pButton.Click +=
                delegate
                {
                    pForm.DialogResult = DialogResult.Cancel;
                    pForm.Close();
                };

            // Allow pressing Escape
            pForm.KeyPreview = true;
            pForm.KeyDown +=
                    delegate(object pSender, KeyEventArgs pArgs)
                    {
                        if (pArgs.KeyCode == Keys.Escape)
                        {
                            pForm.DialogResult = DialogResult.Cancel;
                            pForm.Close();
                        }

                    };
        }

        public static void ShowUserError(string pFormat, params object[] pParams)
        {
            // pFormat goes through String.Format, so literal braces must be doubled, or a
            // FormatException is thrown.
            string msg = String.Format(pFormat, pParams);
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowUserMessage(string pFormat, params object[] pParams)
        {
            string fmt = String.Format(pFormat, pParams);
            MessageBox.Show(fmt, AppFacade.Host.AppService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        public static void ShowError(string pMsg, Exception pException)
        {
            ShowError(pMsg, pException, true);
        }

        /// <summary>
        /// Any exception from the invoker is logged and shown instead of being passed on, so the
        /// caller cannot tell that the call failed.
        /// </summary>
        public static void RunProtected(string pOperationDesc, MethodInvoker pMethodInvoker)
        {
            if (pOperationDesc == null) throw new ArgumentNullException("pOperationDesc");
            try
            {
                pMethodInvoker();
            }
            catch (Exception ex)
            {
                ShowError(pOperationDesc + " failed.", ex);
            }
        }

        public static void ShowError(string pMsg, Exception pException, bool pLog, params object[] pArgs)
        {
            if (pLog)
            {
                AppFacade.Host.AppService.Log(pMsg, pException, pArgs);
            }
            StringBuilder sb = new StringBuilder();
            // pMsg is used as a composite format string even when pArgs is empty, so literal
            // braces in it must be doubled. That includes descriptions passed to RunProtected.
            sb.AppendFormat(pMsg, pArgs);
            sb.AppendLine();
            if (pException != null)
            {
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine("Error: " + pException.Message);
                sb.AppendLine();
                sb.Append("Class: " + pException.Source);
                sb.AppendLine();
                sb.Append("StackTrace: " + pException.StackTrace);
                if (pLog)
                    sb.AppendLine("See log for details.");
            }
            // Form.ActiveForm is null when none of this application's forms is active, and the box
            // then has no owner.
            MessageBox.Show(Form.ActiveForm, sb.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Marker for marking the top-level (event-handler) methods that indicates that the method contents
    /// should be protected with a try/catch-statement that catches any unhandled exceptions and
    /// pops up a message in that case.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class UserProtectedOperationAttribute : Attribute
    {
        /// <summary>
        /// The description used when the parameterless constructor is used.
        /// </summary>
        private readonly string mDesc = "Operation";

        public UserProtectedOperationAttribute()
        {
        }

        public UserProtectedOperationAttribute(string pDesc)
        {
            mDesc = pDesc;
        }

        public string Desc
        {
            get { return mDesc; }
        }
    }
}
