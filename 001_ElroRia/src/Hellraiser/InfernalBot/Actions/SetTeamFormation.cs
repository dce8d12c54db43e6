/*
 * Rebuilds the current active formation from the shared Team list. It empties the formation, looks
 * up each listed hero in the inventory by ID, stars, level and fusion points, and places it in the
 * slot matching its list position. If any hero is not owned, the task fails at once. With IsHacked
 * set, it succeeds after the local change alone; otherwise it sends the formation to the server
 * and lets the update callbacks decide the result.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot.VO;
using ElroRia.Hellraiser.TeamConfiguration.Commands;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
	[TaskCategory("InfernalBot/Team/Formation"), TaskDescription("Put heroes into formation")]
	public class SetTeamFormation : BaseInjectableAction 
	{
        [Inject] public UpdateFormationPreServerSignal UpdateFormationPreServerSignal { get; set; }
        [Inject] public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }
        [Inject] public HeroesInventoryModel HeroesInventoryModel { get; set; }

        public SharedHeroInfoVOList Team;
        public SharedBool IsHacked;

        public override void OnStart()
        {
            base.OnStart();

            currentStatus = TaskStatus.Running;
            FormationVO currentFormation = HeroesInventoryModel.GetCurrentActiveFormation();
            // The formation object is emptied in place before any lookup, so a failure below
            // leaves it holding only the heroes added before the missing one.
            currentFormation.RemoveAll();

            List<SharedHeroInfoVO> heroes = Team.Value;
            for (int i = 0; i < heroes.Count; i++)
            {
                HeroInfoVO hero = heroes[i].Value;
                ActorDataModel actorModel = HeroesInventoryModel.GetHero(hero.HeroID, hero.StarRating, hero.Level, hero.FusionPoints);

                if (actorModel == null)
                {
                    currentStatus = TaskStatus.Failure;
                    Log(ELoggerLevel.ERROR, "Player doesn't own hero :: " + hero);
                    return;
                }

                Log(ELoggerLevel.LOG, "Added :: " + hero);
                // The slot index is the hero's position in Team, so the first entry goes to slot
                // 0.
                currentFormation.AddHero(i, actorModel);
            }

            if (IsHacked.Value)
            {
                currentStatus = TaskStatus.Success;
            }
            else
            {
                Log(ELoggerLevel.LOG, "Updating formation");

                // Subscribed before the dispatch so that a result raised during it still reaches
                // this task.
                CharacterManagementCallbacks.UpdateFormationSuccessCallback.AddListener(OnHeroesFormationUpdateSuccess);
                CharacterManagementCallbacks.UpdateFormationFailCallback.AddListener(OnHeroesFormationUpdateFail);

                // Sends the updated formation under CurrentFormationIndex; the task stays Running
                // until one of the two callbacks fires.
                UpdateFormationPreServerSignal.Dispatch(HeroesInventoryModel.CurrentFormationIndex, currentFormation);
            }
        }

        private void OnHeroesFormationUpdateFail(int pError)
        {
            Log(ELoggerLevel.ERROR,"Error = " + pError);
            currentStatus = TaskStatus.Failure;
        }

        private void OnHeroesFormationUpdateSuccess()
        {
            Log(ELoggerLevel.LOG, "Success");
            currentStatus = TaskStatus.Success;
        }

        public override void OnEnd()
        {
            base.OnEnd();

            CharacterManagementCallbacks.UpdateFormationSuccessCallback.RemoveListener(OnHeroesFormationUpdateSuccess);
            CharacterManagementCallbacks.UpdateFormationFailCallback.RemoveListener(OnHeroesFormationUpdateFail);
        }
    }
}
