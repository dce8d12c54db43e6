namespace ElroRia.UserInterface.Widgets
{
    using UnityEngine;
    using UnityEngine.UI;

    using UnityEngine.Assertions;

    [DisallowMultipleComponent]
    public class Widget : UIWidgetPrefab
    {
    }
}
