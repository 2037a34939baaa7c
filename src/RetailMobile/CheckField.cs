/*
 * Checks the text of an entry field and tells the user, naming the field by its label, when the
 * text is not what the field takes.
 */
using System.Windows.Forms;

namespace RetailMobile
{
    public class CheckField
    {
        /// <summary>
        /// True, after message 0700, when the text is not a whole number of zero or more; an
        /// empty text is refused only when the field is required.
        /// </summary>
        public static bool IsNotUnsignedNumber(string text, Label label, bool required)
        {
            string value = text == null ? "" : text.Trim();
            if (value.Length == 0 && !required)
                return false;

            uint number;
            if (uint.TryParse(value, System.Globalization.NumberStyles.None, null, out number))
                return false;

            Messages.OKExclamation("0700", label.Text, text);
            return true;
        }
    }
}
