/*
 * Generic base for combat end dialogs, limited to view property types. It adds no members of its
 * own, so all of its behaviour comes from AViewController.
 */
using Core.Localization;
using DG.Tweening;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.Common
{
    public class BaseCombatEndDialog<T> : AViewController<T> where T : IViewPropertiesVO
    {
       
    }
}
