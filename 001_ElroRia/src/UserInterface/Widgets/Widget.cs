/*
 * Concrete widget prefab, limited to one per GameObject.
 */
namespace ElroRia.UserInterface.Widgets
{
    using UnityEngine;
    using UnityEngine.UI;


    [DisallowMultipleComponent]
    public class Widget : UIWidgetPrefab
    {
    }
}
