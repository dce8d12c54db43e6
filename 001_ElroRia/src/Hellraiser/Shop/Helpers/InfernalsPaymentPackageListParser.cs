/*
 * Builds the game's payment package objects from parsed JSON tables by extending the generic
 * PaymentPackageListParser. GetPackage supplies the concrete PaymentPackageVO, and ParseCustom,
 * after the base parsing, reads the item type and the list of custom entries. Each custom entry
 * becomes either the package's metadata (an entry with id "metaData" and a data table) or a payout
 * item carrying a detail type, an amount and a value. Type strings that are unknown or missing map
 * to the none member of their enum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core.Payment;
using ElroRia.Hellraiser.Shop.VOs;

namespace ElroRia.Hellraiser.Shop.Helpers
{
    public class InfernalsPaymentPackageListParser : PaymentPackageListParser<PaymentPackageVO>
    {
        /// <summary>
        /// Json Keys
        /// </summary>
        private const string ID = "id";

        private const string VALUE = "value";

        private const string CUSTOM = "custom";

        private const string AMOUNT = "amount";

        private const string DATA = "data";

        private const string ITEM_TYPE = "itemType";

        private const string META_DATA = "metaData";

        private const string ITEM = "item";

        private const string TYPE = "type";

        /// <summary>
        /// Hook that gives the base parser PaymentPackageVO instances to fill.
        /// </summary>
        protected override PaymentPackageVO GetPackage()
        {
            return new PaymentPackageVO();
        }

        /// <summary>
        /// Customs is always reset to an empty item list first, so a package with a missing or
        /// non-array "custom" entry ends up with no items and no metadata.
        /// </summary>
        protected override void ParseCustom(PaymentPackageVO paymentPackage, Hashtable table)
        {
            base.ParseCustom(paymentPackage, table);
            paymentPackage.ItemType = GetShopItemTypeEnum(table[ITEM_TYPE] as string);
            paymentPackage.Customs = new PayoutsAndMetaDataVO { Items = new List<PayoutListItemVO>() };

            ArrayList customs = table[CUSTOM] as ArrayList;
            if (customs == null)
            {
                return;
            }

            for (int index = 0; index < customs.Count; index++)
            {
                Hashtable custom = customs[index] as Hashtable;
                if (custom == null)
                {
                    continue;
                }

                // Amount arrives as a string; when it is missing or not an integer, the payout
                // gets -1. E.g. "250" gives 250, while null or "x" gives -1.
                string amount = custom[AMOUNT] as string;
                int iAmount;
                bool hasValue = int.TryParse(amount, out iAmount);

                string id = custom[ID] as string;
                // A metaData entry without a data table is not skipped: it falls through and is
                // added as an ordinary payout item.
                if (id == META_DATA)
                {
                    PayoutMetaDataVO payout;
                    bool metaDataParsed = ParseMetaDataItem(custom[DATA] as Hashtable, out payout);
                    if (metaDataParsed)
                    {
                        paymentPackage.Customs.MetaData = payout;
                        continue;
                    }
                }

                // The value only counts if it is a boxed int; any other type becomes null through
                // the as cast, and Convert.ToInt32 of null gives 0.
                int value = Convert.ToInt32(custom[VALUE] as int?);
                PaymentDetailTypeEnum detailTypeEnum = RewardTypeEnumHelper.GetPaymentDetailTypeByString(id);

                var item = new PayoutListItemVO(detailTypeEnum, hasValue ? iAmount : -1, value);
                paymentPackage.Customs.Items.Add(item);
            }
        }

        /// <summary>
        /// Reads the item string and offer type; returns false only when the data table is absent.
        /// </summary>
        private static bool ParseMetaDataItem(Hashtable add, out PayoutMetaDataVO payout)
        {
            if (add == null)
            {
                payout = null;
                return false;
            }


            payout = new PayoutMetaDataVO(add[ITEM] as string, GetOfferTypeEnum(add[TYPE] as string));
            return true;
        }

        /// <summary>
        /// Exact, case-sensitive match; any other string, including null, yields
        /// OfferTypeEnum.none.
        /// </summary>
        private static OfferTypeEnum GetOfferTypeEnum(string value)
        {
            OfferTypeEnum type = OfferTypeEnum.none;
            switch (value)
            {
                case "OFFER_DISCOUNT_OFFER":
                    type = OfferTypeEnum.OFFER_DISCOUNT_OFFER;
                    break;
                case "OFFER_END_OF_LEVEL_SALES":
                    type = OfferTypeEnum.OFFER_END_OF_LEVEL_SALES;
                    break;
                case "primepackage":
                    type = OfferTypeEnum.primepackage;
                    break;
                case "starterpackage":
                    type = OfferTypeEnum.starterpackage;
                    break;
            }
            return type;
        }

        /// <summary>
        /// Exact, case-sensitive match; any other string, including null, yields
        /// SpecialShopItemTypeEnum.none.
        /// </summary>
        private static SpecialShopItemTypeEnum GetShopItemTypeEnum(string value)
        {
            SpecialShopItemTypeEnum type = SpecialShopItemTypeEnum.none;
            switch (value)
            {
                case "starter" :
                    type = SpecialShopItemTypeEnum.starter;
                    break;
                case "prime" :
                    type = SpecialShopItemTypeEnum.prime;
                    break;
                case "premium":
                    type = SpecialShopItemTypeEnum.premium;
                    break;
            }
            return type;
        }
    }
}
