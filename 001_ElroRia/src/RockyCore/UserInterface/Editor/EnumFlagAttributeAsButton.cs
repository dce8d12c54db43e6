/*
 * A Unity PropertyAttribute that only stores an optional enumName passed to its constructor, for
 * inspector drawers to read.
 */
using UnityEngine;


namespace ElroRia.RockyCore.UserInterface.Editor
{
    public class EnumFlagAttributeAsButton : PropertyAttribute
    {
        public string enumName;

        public EnumFlagAttributeAsButton()
        {

        }

        public EnumFlagAttributeAsButton(string name)
        {
            enumName = name;
        }
    }
}
