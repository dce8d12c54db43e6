using System;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
    public interface IListable
    {
        void SetSelection(bool isSelected);
        void Init(object data);

        // CANNOT USE EVENTS, since we want to call this with a 'System.Action' callback, because it gets delegated elswhere.
        void OnClick();
        void AddClickCallback(Action<IListable> callback);
        object data { get; set; }
        /// <summary>
        /// The lowercase transform and gameObject match the UnityEngine.Component members, so a
        /// MonoBehaviour satisfies them as it is.
        /// </summary>
        Transform transform { get; }
        GameObject gameObject { get; }
    }
}
