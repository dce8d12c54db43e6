/*
 * Grants each hero in the shared list through a server cheat, one at a time. Each success callback
 * advances to the next entry, so only one cheat is pending at any moment. The task succeeds once
 * the index passes the end of the list, and fails on the first cheat error, leaving the remaining
 * heroes ungranted. With skipIfAlreadyOwnded set, a hero already in the inventory with the same
 * ID, star rating, level and fusion points is passed over without a request.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Cheat.Commands;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot.VO;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    [TaskDescription("Cheat all characters in the list")]
    [TaskCategory("InfernalBot/Cheat")]
    public class CheatCharacters : BaseInjectableAction
    {
        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        [Inject]
        public CheatPreServerSignal CheatPreServerSignal { get; set; }

        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }

        public SharedHeroInfoVOList characters;
        public bool skipIfAlreadyOwnded;

        private int index;
        private string cheatCode;

        public override void OnStart()
        {
            base.OnStart();

            this.currentStatus = TaskStatus.Running;
            // Starts at -1 because GetNextCharacterFromServer increments before reading. An empty
            // list therefore succeeds at once without any cheat.
            this.index = -1;

            this.GeneralCallbacks.CheatSuccessCallback.AddListener(this.OnCheatSuccess);
            this.GeneralCallbacks.CheatFailCallback.AddListener(this.OnCheatFail);

            this.GetNextCharacterFromServer();
        }

        private void GetNextCharacterFromServer()
        {
            this.index++;
            if (this.index >= this.characters.Value.Count)
            {
                this.currentStatus = TaskStatus.Success;
                return;
            }

            HeroInfoVO hero = this.characters.Value[this.index].Value;

            if (this.skipIfAlreadyOwnded && this.IsOwned(hero))
            {
                // Skipping recurses, so a run of owned heroes adds one stack frame per skipped
                // hero.
                this.GetNextCharacterFromServer();
                return;
            }

            // For a hero with ID 12, star rating 3, level 40 and 0 fusion points this yields
            // "AddChar 12 3 40 0". The code is kept in a field for the error log.
            this.cheatCode = "AddChar " + hero.HeroID + " " + hero.StarRating + " " + hero.Level + " " + hero.FusionPoints;
            this.Log(ELoggerLevel.LOG, this.cheatCode);
            this.CheatPreServerSignal.Dispatch(this.cheatCode);
        }

        private void OnCheatSuccess()
        {
            this.Log(ELoggerLevel.LOG, "Success");
            this.GetNextCharacterFromServer();
        }

        private void OnCheatFail(string pError)
        {
            this.Log(ELoggerLevel.ERROR, "Error :: " + pError + " :: Cheatcode = (" + this.cheatCode + ")");
            this.currentStatus = TaskStatus.Failure;
        }

        private bool IsOwned(HeroInfoVO pHeroInfo)
        {
            // Ownership means a match on all four values, so the same hero at another level counts
            // as not owned and is granted again.
            ActorDataModel hero = this.HeroesInventoryModel.GetHero(pHeroInfo.HeroID, pHeroInfo.StarRating, pHeroInfo.Level, pHeroInfo.FusionPoints);
            return hero != null;
        }

        public override void OnEnd()
        {
            this.GeneralCallbacks.CheatSuccessCallback.RemoveListener(this.OnCheatSuccess);
            this.GeneralCallbacks.CheatFailCallback.RemoveListener(this.OnCheatFail);
            base.OnEnd();
        }
    }
}
