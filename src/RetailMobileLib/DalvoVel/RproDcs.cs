/*
 * Holds a code and a name plus three single-letter string properties, each a plain get/set over
 * its own private field with no validation or defaults.
 */
namespace RetailMobileLib.DalvoVel
{
    public class RproDcs
    {
        private string _dcsCode;
        private string _dcsName;
        private string _d;
        private string _c;
        private string _s;

        public string DcsCode
        {
            get => _dcsCode; 
            set => _dcsCode = value;
        }

        public string DcsName 
        { 
            get => _dcsName;
            set => _dcsName = value; 
        }
        public string D { get => _d; set => _d = value; }
        public string C { get => _c; set => _c = value; }
        public string S { get => _s; set => _s = value; }
    }
 }
