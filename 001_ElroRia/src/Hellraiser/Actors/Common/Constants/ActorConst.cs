/*
 * Holds actor-wide limits as mutable statics. All except MAX_STAR_RATING read zero until assigned,
 * and MAX_STAR_RATING starts at 6 but can still be overwritten.
 */
using System;

namespace ElroRia.Hellraiser.Actors.Common.Constants {

    public static class ActorConst {
        public static int MAX_RELIC_LEVEL;
        [Obsolete( "This should not be used anymore. Use ActorDataModel.GetMaxLevel() instead" )]
        public static int MAX_LEVEL_WITHOUT_TRASCENDENCE;
        [Obsolete( "This should not be used anymore. Use ActorDataModel.GetMaxLevel() instead" )]
        public static int MAX_FUSION_POINTS_WITHOUT_AWAKING;
        public static int FRONT_ROW_ATTACK_CHANCE;

        public static int MAX_STAR_RATING = 6;
    }
}
