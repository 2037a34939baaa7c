/*
 * Holds one sort rule as two plain read-write properties, with no validation or logic of its own.
 */
namespace RetailMobileLib.Services
{
    /// <summary>
    /// 정렬조건
    /// </summary>
    public class OrderBy
    {
        /// <summary>
        /// Stays null until Name is assigned, and the setter stores any value unchecked.
        /// </summary>
        private string _name; // 컬럼명

        /// <summary>
        /// 컬럼명
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private bool _ascending; // 오름차순인가?

        /// <summary>
        /// 오름차순인가?
        /// </summary>
        public bool Ascending
        {
            get { return _ascending; }
            set { _ascending = value; }
        }
    }
}
