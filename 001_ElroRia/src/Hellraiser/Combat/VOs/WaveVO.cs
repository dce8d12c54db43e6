/*
 * One combat wave: the formation of its heroes and the xp it rewards, with debug text listing each
 * slot.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Combat.Enums;

namespace ElroRia.Hellraiser.Combat.VOs
{
    public class WaveVO
    {
        public FormationVO Formation;
        public int WaveRewardXp;

        /// <summary>
        /// Starts with an empty formation of the given type and no reward xp.
        /// </summary>
        public WaveVO(EFormationType pFormationType = EFormationType.Invalid)
        {
            Formation = new FormationVO(pFormationType);
            WaveRewardXp = 0; 
        }

        /// <summary>
        /// Keeps the given formation object itself, so later edits to it show in this wave.
        /// </summary>
        public WaveVO(FormationVO pFormation, int pWaveRewardXp = 0)
        {
            Formation = pFormation;
            WaveRewardXp = pWaveRewardXp;
        }

        public override string ToString() // for DEBUG only!
        {
            var format = "Formation[ Type: {0}, Heroes: {1}]";
            return string.Format(format, Formation.Type, GetHeroesToString());
        }

        /// <summary>
        /// Walks every slot index and writes either null or the hero's CollectorID, giving text
        /// such as "(0) = null; (1) = " followed by the id and "; ".
        /// </summary>
        public string GetHeroesToString()  // for DEBUG only!
        {
            string result = string.Empty;
            for (int i = 0; i < Formation.formationSize; i++)
            {
                ActorDataModel hero = Formation.GetHero(i);
                if (hero == null)
                {
                    result += "(" + i + ") = null; ";
                }
                else
                {
                    result += "(" + i + ") = " + hero.CollectorID + "; ";
                }
            }
            return result;
        }
    }
}
