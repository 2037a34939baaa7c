/*
 * A notice for the user, shown after a sync as a message box with its title.
 */
namespace RetailMobile
{
    public class Notification
    {
        private string title;
        private string message;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }
}
