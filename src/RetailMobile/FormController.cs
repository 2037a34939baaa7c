/*
 * Base of the screen controllers: each one is made for the running App and keeps it.
 */
namespace RetailMobile
{
    public class FormController
    {
        private App app;

        public FormController(App app)
        {
            this.app = app;
        }

        public App App
        {
            get { return app; }
            set { app = value; }
        }
    }
}
