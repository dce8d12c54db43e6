/*
 * Read-only view over one BalancingGachaItem row plus its position in the source list, with
 * helpers for its localized title and description.
 */
using System;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.BalancingData.Models.Generated;

using LocalizeCore = Core.Localization.Localize;

namespace ElroRia.Hellraiser.Gacha.Models {
    public class GachaItemVO : IComparable<GachaItemVO> {
        private BalancingGachaItem balData;

        public GachaItemVO(BalancingGachaItem data, int order) {
            OrderId = order;
            balData = data;
        }

        public int Id {
            get { return balData.id; }
        }

        public int RequiredPieces {
            get { return balData.requiredAmount; }
        }

        public bool IsAlwaysVisible {
            get { return this.balData.alwaysVisible; }
        }

        /// <summary>
        /// Builds a new Currency on each read from the row's currency id and required amount, which
        /// is the same amount RequiredPieces returns.
        /// </summary>
        public Currency Cost {
            get { return new Currency(balData.requiredCurrencyId, balData.requiredAmount); }
        }

        public int LootGachaID {
            get { return balData.lootGachaId; }
        }

        public int OrderId { get; private set; }

        /// <summary>
        /// For an id of 200020 this looks up "gacha_item_200020_title".
        /// </summary>
        public static string TitleText(int pId) {
            return LocalizeCore.Text("gacha_item_" + pId + "_title");
        }

        public static string DescriptionText(int pId) {
            return LocalizeCore.Text("gacha_item_" + pId + "_description");
        }

        /// <summary>
        /// Orders by position in the source list, not by id.
        /// </summary>
        public int CompareTo(GachaItemVO other) {
            return this.OrderId.CompareTo(other.OrderId);
        }
    }
}
