/*
 * Opens another player's home as a guest level.
 */
using ElroRia.Hellraiser.Home.Net.Commands;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Levels.Transition.Commands;
using ElroRia.Hellraiser.Levels.Transition.Enums;
using ElroRia.Hellraiser.Levels.Transition.TransitionOps;
using ElroRia.Hellraiser.Net.VOs;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Home.Commands
{
  public class GoToOtherPersonsHomeSignal : Signal<string, UUID>
  {
  }

  public class GoToOtherPersonsHomeCommand : Command
  {
    [Inject]
    public string GuestName { get; set; }

    [Inject]
    public UUID AccountId { get; set; }

    [Inject]
    public LoadLevelSignal LoadLevelSignal { get; set; }

    [Inject]
    public LevelTransitionModel LevelTransitionModel { get; set; }

    [Inject]
    public ServerCommandTransitionOp RequestGuestOp { get; set; }

    public override void Execute()
    {
      // Stores the guest name and id in the transition model, then prepares a server request for
      // that account's heroes and registers it to run after the transition, for the guest home
      // controller. Both steps come before the Guest level load is dispatched, so they are in
      // place when the load starts.
      LevelTransitionModel
          .SetData(ETransitionDataType.GuestName, GuestName)
          .SetData(ETransitionDataType.GuestId, AccountId);

      RequestGuestOp.MessageVO = GetGuestHeroesCommand.CreateRequest(AccountId);
      LevelTransitionModel.AddPostTransitionOp(typeof(Controllers.GuestHomeController), RequestGuestOp);

      LoadLevelSignal.Dispatch("Guest");
    }
  }
}
