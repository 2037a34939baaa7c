/*
 * Holds a shared timestamp format: date, a literal T, time, then a UTC offset such as +02:00.
 */
namespace RetailMobile {
    class Constants {
        public const string DateFormat = @"yyyy-MM-dd\THH\:mm\:sszzz";
    }
}
