/*
 * Holds display price strings in pairs, each an original price and a lower current price, with one
 * yuan set and one dollar set.
 */
using UnityEngine;

public class PayConfig  {
	/// <summary>
	/// For the yuan pair, the current price of 48.00 is exactly half the original 96.00.
	/// </summary>
	public const string VIP_ORIGINAL_PRICE_LORROFEN = "￥96.00";
	public const string VIP_PRICE_LORROFEN = "￥48.00";

	public const string VIP_ORIGINAL_PRICE_AlneNor = "$15.99";
	public const string VIP_PRICE_AlneNor = "$7.99";

	public const string SUPER_PACKAGE_ORIGINAL_PRICE_AlneNor = "$2.99";
	public const string SUPER_PACKAGE_PRICE_AlneNor = "$1.99";



	public const string NOADV_ORIGINAL_PRICE_AlneNor = "$1.99";
	public const string NOADV_PRICE_AlneNor = "$0.99";

}
