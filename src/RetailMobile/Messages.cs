/*
 * Shows the program's message boxes. Each text is looked up by its message id in the message
 * resources and filled with the given arguments. A call from a worker thread is passed to the
 * thread of the open forms, so the box belongs to the program's own message loop.
 */
using System.Windows.Forms;
using RetailMobileLib.Localization;
using RetailMobileLib.Util;

namespace RetailMobile
{
    public class Messages
    {
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger("RetailMobile.Messages");

        public const string Caption = "RetailMobileInv";

        public static DialogResult OKExclamation(string id, params object[] args)
        {
            return Show(id, args, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult OKInformation(string id, params object[] args)
        {
            return Show(id, args, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult YesNoQuestion(string id, params object[] args)
        {
            return Show(id, args, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Asks like YesNoQuestion, with No as the default answer.
        /// </summary>
        public static DialogResult NoYesQuestion(string id, params object[] args)
        {
            return Show(id, args, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        public static DialogResult YesNoExclamation(string id, params object[] args)
        {
            return Show(id, args, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
        }

        protected static DialogResult Show(string id, object[] args, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            string text = ResourceFileManager.GetString(id, args);
            log.Info(id + ": " + text);
            XThreadOp.Func<DialogResult> show = () => MessageBox.Show(text, Caption, buttons, icon, defaultButton);
            return Application.OpenForms.Count > 0 ? XThreadOp.Invoke(Application.OpenForms[0], show) : show();
        }
    }
}
