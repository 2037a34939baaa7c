/*
 * Defines CSVReaderException, an ApplicationException that only passes its message to its base
 * class.
 */
using System;

namespace RetailMobilex {
    /// <summary>
    /// Stand alone excetpion class, can also extend from RetailMobileFatalException
    /// </summary>
    public class CSVReaderException : ApplicationException {
        public CSVReaderException (string message): base(message) {
        }
    }
}
