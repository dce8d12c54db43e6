/*
 * Each frame, when Tab is pressed while something is selected, selection moves to the Selectable
 * found by the current one's downward navigation. If that target is an InputField, it first
 * receives a pointer click so it starts editing. The EventSystem is cached once in Start, so a
 * later change of EventSystem.current is not followed.
 */
using ElroRia.RockyCore.UserInterface.Components;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElroRia.RockyCore.UserInterface.Helpers
{
    public class InputNavigatorHack : MonoBehaviour
    {
        EventSystem system;

        void Start()
        {
            system = EventSystem.current;
        }

        // Update is called once per frame
        void Update()
        {
            if(Input.GetKeyDown(KeyCode.Tab) && system.currentSelectedGameObject != null)
            {
                Selectable next = system.currentSelectedGameObject.GetComponent<Selectable>().FindSelectableOnDown();
                if(next != null)
                {
                    InputField inputfield = next.GetComponent<InputField>();
                    if (inputfield != null)
                    {
                        inputfield.OnPointerClick(new PointerEventData(system));
                    }
                    system.SetSelectedGameObject(next.gameObject, new BaseEventData(system));
                }
            }
        }
    }
}
