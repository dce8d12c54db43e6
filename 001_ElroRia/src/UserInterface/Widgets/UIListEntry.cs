/*
 * A widget that calls InstantiateWidgets with an empty holder list on Awake.
 */
using System.Collections.Generic;

namespace ElroRia.UserInterface.Widgets
{
    public class UIListEntry : Widget
    {
        protected virtual void Awake()
        {
            InstantiateWidgets(new List<WidgetHolder>());
        }
    }
}
