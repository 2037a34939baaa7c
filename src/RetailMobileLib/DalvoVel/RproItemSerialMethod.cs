/*
 * Three serial-number rules for items: None 0, Optional 1, Required 2.
 */
namespace RetailMobileLib.DalvoVel
{
	public enum RproItemSerialMethod
	{
		None = 0,
		Optional = 1,
		Required = 2
	}
}
