/*
 * Balancing model that rebuilds its gacha items from data.GachaItems whenever new balancing data
 * arrives, then raises OnAllUpdated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;

namespace ElroRia.Hellraiser.Gacha.Models {
    public class GachaItemModel : ABalancingModel {
        /// <summary>
        /// Sorted by item id, so AllTicketUnits and lookups walk items in ascending id order. The
        /// source order is kept separately in each VO's OrderId.
        /// </summary>
        private SortedDictionary<int, GachaItemVO> ticketUnits = new SortedDictionary<int, GachaItemVO>();

        public const int ALMANAC_GACHA_ITEM_ID = 200020;

        public event Action OnAllUpdated;

        public GachaItemModel() {
        }

        public GachaItemVO[] AllTicketUnits {
            // Copies the values into a new array on each access.
            get { return ticketUnits.Values.ToArray(); }
        }

        protected override void ProcessNewData() {
            ticketUnits.Clear();
            for (int i = 0; i < data.GachaItems.Count; i++) {
                BalancingGachaItem bal = data.GachaItems[i];
                // A repeated id throws from SortedDictionary.Add.
                ticketUnits.Add(bal.id, new GachaItemVO(bal, i));
            }
            SendUpdate();
        }

        /// <summary>
        /// Returns the lowest-id item whose cost currency matches, or null if none does.
        /// </summary>
        public GachaItemVO GetFirstGachaItemByCurrencyID(int currencyId) {
            foreach (var gachaItemVO in ticketUnits.Values) {
                if (gachaItemVO.Cost.Id == currencyId) {
                    return gachaItemVO;
                }
            }
            return null;
        }

        private void SendUpdate() {
            if (OnAllUpdated != null) {
                OnAllUpdated();
            }
        }
    }
}
