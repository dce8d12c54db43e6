using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    /// <summary>
    /// Comparisons for heroes; a negative result puts x first. The list comparisons read an
    /// IListable's data, which is an ActorDataModel or a ChaosMergeDataModel (stars only, level 0).
    /// </summary>
    public static class ActorSortingHelpers
    {
        /// <summary>
        /// Strongest first. Power is Stars * 100000 + upgrade * 1000 + level.
        /// </summary>
        public static int SortActorsMostPowerFullFirst( object x, object y )
        {
            return GetPower( ( ActorDataModel ) y ) - GetPower( ( ActorDataModel ) x );
        }

        /// <summary>
        /// Weakest first, the reverse of SortActorsMostPowerFullFirst.
        /// </summary>
        public static int SortActorsLessPowerFullFirst( object x, object y )
        {
            return GetPower( ( ActorDataModel ) x ) - GetPower( ( ActorDataModel ) y );
        }

        /// <summary>
        /// The collection map's order: fewer stars first, then CollectorID as a number (an ID that
        /// does not parse counts as 0), like the collection map's category icons.
        /// </summary>
        public static int CollectionMapSort( ActorDataModel x, ActorDataModel y )
        {
            if ( x.Stars == y.Stars )
            {
                int.TryParse( x.CollectorID, out var leftCollectorID );
                int.TryParse( y.CollectorID, out var rightCollectorID );
                return leftCollectorID - rightCollectorID;
            }
            return x.Stars - y.Stars;
        }

        /// <summary>
        /// Stars descending, level descending.
        /// </summary>
        public static int SortHigherStarHigherLevel( IListable x, IListable y )
        {
            return SortByStarsAndLevel( x, y, true, true );
        }

        /// <summary>
        /// Stars ascending, level descending.
        /// </summary>
        public static int SortLowerStarHigherLevel( IListable x, IListable y )
        {
            return SortByStarsAndLevel( x, y, false, true );
        }

        /// <summary>
        /// Stars descending, level ascending.
        /// </summary>
        public static int SortHigherStarLowerLevel( IListable x, IListable y )
        {
            return SortByStarsAndLevel( x, y, true, false );
        }

        /// <summary>
        /// Stars ascending, level ascending.
        /// </summary>
        public static int SortLowerStarLowerLevel( IListable x, IListable y )
        {
            return SortByStarsAndLevel( x, y, false, false );
        }

        /// <summary>
        /// Orders by stars, then level, then definition id ascending so equal heroes keep a
        /// definite order.
        /// </summary>
        private static int SortByStarsAndLevel( IListable x, IListable y, bool higherStarsFirst, bool higherLevelFirst )
        {
            int leftStars = GetStars( x.data );
            int rightStars = GetStars( y.data );
            if ( leftStars != rightStars )
            {
                return higherStarsFirst ? rightStars - leftStars : leftStars - rightStars;
            }

            int leftLevel = GetLevel( x.data );
            int rightLevel = GetLevel( y.data );
            if ( leftLevel != rightLevel )
            {
                return higherLevelFirst ? rightLevel - leftLevel : leftLevel - rightLevel;
            }

            return GetDefinitionID( x.data ) - GetDefinitionID( y.data );
        }

        private static int GetPower( ActorDataModel actor )
        {
            return ( actor.Stars * 100000 ) + ( actor.GetLevel( ELevelLikeThing.UPGRADE ) * 1000 ) + actor.GetLevel( ELevelLikeThing.LEVEL );
        }

        private static int GetStars( object data )
        {
            ActorDataModel actor = data as ActorDataModel;
            return actor != null ? actor.Stars : ( ( ChaosMergeDataModel ) data ).Stars;
        }

        private static int GetLevel( object data )
        {
            ActorDataModel actor = data as ActorDataModel;
            return actor != null ? actor.GetLevel( ELevelLikeThing.LEVEL ) : 0;
        }

        private static int GetDefinitionID( object data )
        {
            ActorDataModel actor = data as ActorDataModel;
            return actor != null ? actor.DefinitionID : 0;
        }
    }
}
