/*
 * Licence module bits Inv 1, Lb 2 and Pos 4, plus key or floating licence types.
 */
namespace RetailMobileLib.License
{
	public enum LicenseModule
	{
		None = 0,
		Inv = 0x0001,
		Lb = 0x0002,
		Pos = 0x0004,
		AtLeastOne = 0x7fffffff
	}
	public enum LicenseType
	{
		Key = 0,
		Floating = 1,
	}
}
