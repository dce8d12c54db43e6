/*
 * Holds collection map signals whose fail cases carry the generated ErrorCodes enum rather than a
 * bare int.
 */
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.CollectionMapCommon;

using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Callbacks
{
    public class CollectionMapCallbacks
    {
        /// <summary>
        /// Get, update and entry-seen requests expose only failure signals here, and the update's
        /// success is the list-carrying signal further down.
        /// </summary>
        public Signal<ErrorCodes> GetCollectionMapFailCallback = new Signal<ErrorCodes>();

		public Signal<ErrorCodes> UpdateCollectionMapFailCallback = new Signal<ErrorCodes>();

		public Signal<ErrorCodes> CollectionMapEntrySeenFailCallback = new Signal<ErrorCodes>();

		public Signal<List<int>> GetCollectorsIDInfoSuccessCallback = new Signal<List<int>>();
		public Signal<ErrorCodes> GetCollectorsIDInfoFailCallback = new Signal<ErrorCodes>();

		/// <summary>
		/// The visitor pair drops the Callback suffix that its neighbours use.
		/// </summary>
		public Signal GetCollectionMapVisitorSuccess = new Signal();
		public Signal<ErrorCodes> GetCollectionMapVisitorFail = new Signal<ErrorCodes>();

        public Signal<List<CollectionMapEntry>> UpdateCollectionMapUpdadeSuccessCallback = new Signal<List<CollectionMapEntry>>();

        public Signal<string> SeenCharacterCallback = new Signal<string>();
	}
}
