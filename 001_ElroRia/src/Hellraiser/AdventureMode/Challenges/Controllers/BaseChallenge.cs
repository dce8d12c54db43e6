/*
 * Base component for one stage challenge. Initialize stores the challenge data and the shared
 * callbacks, then calls AddListeners; OnDestroy calls RemoveListeners, so subclasses subscribe and
 * unsubscribe matching pairs. Subclasses report their state through IsFulfilled.
 */
using ElroRia.Hellraiser.AdventureMode.Challenges.Models;
using ElroRia.Hellraiser.Net.Generated.AdventureMode;
using UnityEngine;

namespace ElroRia.Hellraiser.AdventureMode.Challenges.Controllers {
	public abstract class BaseChallenge : MonoBehaviour {

        public ChallengeVO Challenge { get; protected set; }  
        protected ChallengesCallbacks _challengesCallbacks;

        #region API

        public virtual void Initialize(ChallengeVO challenge, ChallengesCallbacks challengesCallbacks)
        {
            Challenge = challenge;
            // Must be set before AddListeners, because subclasses subscribe on this object.
            _challengesCallbacks = challengesCallbacks;
            AddListeners();
        }

        public abstract bool IsFulfilled();

        #endregion

        #region Abstract methods

        protected abstract void AddListeners();

        protected abstract void RemoveListeners();

        #endregion

        public virtual void OnDestroy()
        {
            RemoveListeners();
        }
    }
}
