using System;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.CharacterPopups
{
    /// <summary>
    /// Carries the hero to edit and an optional callback that runs after a successful save.
    /// </summary>
    public class CharacterAssignUpgradePointsPopupVO : IViewPropertiesVO
    {
        public ActorDataModel Actor { get; private set; }
        public Action PointsAssignedCallback { get; private set; }

        public CharacterAssignUpgradePointsPopupVO(ActorDataModel actor, Action pointsAssignedCallback)
        {
            Actor = actor;
            PointsAssignedCallback = pointsAssignedCallback;
        }
    }
}
