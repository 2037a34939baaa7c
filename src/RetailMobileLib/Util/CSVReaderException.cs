/*
 * An application exception that only passes its message to the base.
 */
using System;

namespace RetailMobileLib.Util
{
	
	public class CSVReaderException : System.ApplicationException
	{
		public CSVReaderException(string message)
			: base(message)
		{
		}
	}
}
