/*
 * Declares a signal whose listeners receive a single ErrorCodes value.
 */
using ElroRia.Hellraiser.Net.Generated;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Shop.Signals
{
	public class ShopPurchaseItemError : Signal<ErrorCodes> {}
}
