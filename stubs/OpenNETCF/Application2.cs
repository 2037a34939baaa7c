/*
 * Stand-in for OpenNETCF.Windows.Forms.Application2 (OpenNETCF Smart Device Framework): runs the
 * message loop through System.Windows.Forms.Application.
 */
using System.Windows.Forms;

namespace OpenNETCF.Windows.Forms
{
    public static class Application2
    {
        public static void Run(Form mainForm)
        {
            Application.Run(mainForm);
        }
    }
}
