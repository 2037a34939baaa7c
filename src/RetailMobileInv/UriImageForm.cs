/*
 * Shows the image found at a uri.
 */
using System;
using System.Windows.Forms;

namespace RetailMobileInv
{
    public class UriImageForm : Form
    {
        private Uri uri;
        private string descLabelText;

        public Uri Uri
        {
            get { return uri; }
            set { uri = value; }
        }

        public string DescLabelText
        {
            get { return descLabelText; }
            set { descLabelText = value; }
        }
    }
}
