/*
 * Gathers app-wide signals for system startup, leaderboard, guest heroes, shop, purchase, cheat,
 * scene change, loading and language events. Each loading-start signal hands its listeners a
 * MultiPromise from the promise extension. Most shop and purchase outcomes pair a success signal
 * that has a payload with a fail signal that carries an int. Fields are created with the instance,
 * so any subscriber can attach before the first dispatch.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated.LeaderBoardCommon;
using ElroRia.Hellraiser.Net.Generated.ShopCommon;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.Strange.Extensions.Promise;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Callbacks
{
    public class GeneralCallbacks
    {
        public Signal FinishSystemInitializationSignal = new Signal();
        /// <summary>
        /// Two entry lists travel with an int between them, and this parameter order fixes the
        /// signature of every listener.
        /// </summary>
        public Signal<List<LeaderBoardEntry>,int, List<LeaderBoardEntry>> LeaderboardUpdatedCallback = new Signal<List<LeaderBoardEntry>, int, List<LeaderBoardEntry>>();

        public Signal<GuestHeroesVO> GuestHeroesReceivedSignal = new Signal<GuestHeroesVO>();

        public Signal HomeLoaded = new Signal();

        public Signal<ShopItem[], ShopCategory[]> ShopItemsReceivedSuccessCallback = new Signal<ShopItem[], ShopCategory[]>();
        public Signal<int> ShopItemsReceivedFailCallback = new Signal<int>();
        public Signal<int> ShopRequestCategoryChange = new Signal<int>();
        public Signal<string, string> ShopGetFacebookRequestIdSucessCallback = new Signal<string, string>();
        public Signal<int> ShopGetFacebookRequestIdFailCallback = new Signal<int>();
        public Signal<string> OnGetCashHashSuccessCallback = new Signal<string>();
        /// <summary>
        /// This error signal carries a uint, unlike the int used by the other shop failures.
        /// </summary>
        public Signal<uint> OnGetCashHashErrorCallback = new Signal<uint>();

        public Signal<RewardViewVO> BuyShopItemSuccessCallback = new Signal<RewardViewVO>();
        public Signal<int> BuyShopItemFailureCallback = new Signal<int>();

        public Signal CheatSuccessCallback = new Signal();
        /// <summary>
        /// The cheat failure reports a string instead of a numeric code.
        /// </summary>
        public Signal<string> CheatFailCallback = new Signal<string>();

        // Scene Management
        public Signal WillChangeSceneCallback = new Signal();

        /// <summary>
        /// Each loading stage has its own signal, so a listener subscribed to one stage never sees
        /// another stage's MultiPromise.
        /// </summary>
        public Signal<MultiPromise> PreloadAssetsStartCallback = new Signal<MultiPromise>();
        public Signal<MultiPromise> LocaLanguageLoadingStartCallback = new Signal<MultiPromise>();
        public Signal<MultiPromise> HomeHeroLineupLoadingStartCallback = new Signal<MultiPromise>();
        public Signal<MultiPromise> GachaLoadingStartCallback = new Signal<MultiPromise>();
        public Signal<MultiPromise> LevelTransitionLoadStartCallback = new Signal<MultiPromise>();
        public Signal<MultiPromise> ShopLoadingStartCallback = new Signal<MultiPromise>();
        public Signal<MultiPromise> DownloadAllStartCallback = new Signal<MultiPromise>();
        public Signal<MultiPromise> CharManagementLoadStartCallback = new Signal<MultiPromise>();
        public Signal<MultiPromise> CharManagementRemovedCallback = new Signal<MultiPromise>();

        public Signal OnCachedLocaReady = new Signal();
        public Signal LanguageUpdatedCallback = new Signal();
    }
}
