/*
 * Contract for content in character management screens. It has show and hide hooks, hero selection
 * that receives the chosen actor model and its icon widget, a filter hook returning a bool for an
 * untyped item, and teardown through Destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using ElroRia.Hellraiser;


using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterManagementScreens
{
    public interface ICharactermanagementContent
    {
        void Destroy();

        void OnShow();
        void OnHide();
        void OnHeroSelect(ActorDataModel pActorDataModel, CharacterIconWidget pIconWidget);

        bool FilterExstension(object data);
    }
}
