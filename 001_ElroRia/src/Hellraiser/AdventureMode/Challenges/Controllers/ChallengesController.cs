/*
 * Builds the challenge components for the last attacked stage when injected, and summarizes their
 * results on request. Initialize registers the controller with Things. It then adds one component
 * per known challenge type to this object, each initialized with the shared callbacks. Results and
 * stars call IsFulfilled on each component at call time. OnDestroy removes the Things binding.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.AdventureMode.Challenges.Models;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Strange.Extensions;
using UnityEngine;

namespace ElroRia.Hellraiser.AdventureMode.Challenges.Controllers {
	public class ChallengesController : Injectable {

		/// <summary>
		/// Holds components in the same order as the stage's challenge list, minus any skipped
		/// types.
		/// </summary>
		private List<BaseChallenge> _activeChallenges = new List<BaseChallenge>();

		[Inject]
		public AdventureModeModel AdventureModeModel { get; set; }

	    [Inject]
	    public ChallengesCallbacks ChallengesCallbacks { get; set; }

		#region Inits

		[PostConstruct]
		public void Initialize () {
			// Registered before the components are added.
			Things.Bind( this );

		    AddChallengeComponents();
		}

		private void AddChallengeComponents()
		{
            // Without a stage address no components are added, so results are empty and stars are
            // 0.
            if(AdventureModeModel.LastAttackedStageAddress == null) return;
            var challenges = AdventureModeModel.GetStageChallenges(AdventureModeModel.LastAttackedStageAddress);

		    for (int i = 0; i < challenges.Count; i++)
		    {
		        var challenge = challenges[i];
		        BaseChallenge challengeComponent = null;
		        // A type not listed here leaves challengeComponent null; it is skipped below and
		        // missing from both results and stars.
		        switch (challenge.Type)
		        {
		            case ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallengeType.defeatAllEnemies:
		                challengeComponent = gameObject.AddComponent<ChallengeDefeatAllEnemies>();
		                break;
		            case ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallengeType.defeatStageFasterThanXTime:
		                challengeComponent = gameObject.AddComponent<ChallangeDefeatStageFasterThanXTime>();
		                break;
		            case ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallengeType.dontLoseMoreThanXHeroes:
		                challengeComponent = gameObject.AddComponent<ChallengeDontLoseXHeroes>();
		                break;
		            case ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallengeType.performXOneHitKills:
		                challengeComponent = gameObject.AddComponent<ChallengeOneHitKillXEnemies>();
		                break;
		            case ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallengeType.clearXWavesWithoutTakingDamage:
		                challengeComponent = gameObject.AddComponent<ChallengeClearXWavesWithoutTakingDamage>();
		                break;
		            case ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallengeType.clearXWavesBeforeEnemiesDoAnyAction:
		                challengeComponent = gameObject.AddComponent<ChallengeClearXWavesBeforeEnemiesDoAnyAction>();
		                break;
		        }
		        if (challengeComponent == null) continue;
		        // Initialize subscribes the component to the shared callbacks through
		        // AddListeners.
		        challengeComponent.Initialize(challenge, ChallengesCallbacks);
		        _activeChallenges.Add(challengeComponent);
		    }
		}

		/// <summary>
		/// State is read at call time, so end-of-combat challenges report Incompleted if this is
		/// called before combat ends.
		/// </summary>
		public List<ChallengeState> GetChallangeResults()
		{
		    var resultStates = new List<ChallengeState>();
		    for (int i = 0; i < _activeChallenges.Count; i++)
		    {
                var activeChallenge = _activeChallenges[i];
		        var challengeState = new ChallengeState()
                {
                    Challenge = activeChallenge.Challenge, 
		        };

		        if (activeChallenge.IsFulfilled())
		        {
		            challengeState.DisplayState = EChallengeDisplayState.Completed;
		        }
		        else
		        {
		            challengeState.DisplayState = EChallengeDisplayState.Incompleted;
		        }

                resultStates.Add(challengeState);
		    }

		    return resultStates;
		}

		/// <summary>
		/// Three challenges with two fulfilled give 2 stars.
		/// </summary>
		public int GetStars()
		{
		    int result = 0;
            for (int i = 0; i < _activeChallenges.Count; i++)
            {
                var activeChallenge = _activeChallenges[i];
                if (activeChallenge.IsFulfilled())
                {
                    result++;
                }
            }
            return result;
		}
        #endregion

        #region Unsubscribe
        override protected void OnDestroy()
		{
			// Unbinds only if something is bound, so destroying the controller without a binding
			// does not call Unbind.
			if( Things.Has<ChallengesController>() )
			{
				Things.Unbind<ChallengesController>();
			}

			base.OnDestroy();
		}
        #endregion
	}
}
