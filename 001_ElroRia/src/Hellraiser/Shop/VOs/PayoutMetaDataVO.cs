/*
 * Immutable pairing of an item string and an offer type, both fixed by the constructor; ToString
 * prints them as "Item [x, Type: y]".
 */
using System;

namespace ElroRia.Hellraiser.Shop.VOs
{
	public class PayoutMetaDataVO
	{
		public PayoutMetaDataVO(string item, OfferTypeEnum type)
		{
			Item = item;
			Type = type;
		}

		public string Item { get; private set; }

		public OfferTypeEnum Type { get; private set; }

		public override string ToString()
		{
			return string.Format("Item [{0}, Type: {1}]", Item, Type);
		}
	}
}
