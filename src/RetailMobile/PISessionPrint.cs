/*
 * Declares PISessionPrint, an internal class whose constructor does nothing.
 */
using System.Data.SQLite;
using System.Windows.Forms;

namespace RetailMobile {
    class PISessionPrint {

        public PISessionPrint() {
        }
    }
}
