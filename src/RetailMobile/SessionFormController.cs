/*
 * Base for form controllers that show a dialog for one scan session and return the user's result.
 */
using System.Windows.Forms;

using RetailMobileLib.Util;

namespace RetailMobile {
    public abstract class SessionFormController : FormController {
        public SessionFormController(App app)
            : base(app) {
        }
        public abstract DialogResult ShowDialog(ScanSessionItem scanSession);
    }
}
