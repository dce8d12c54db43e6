/*
 * Exposes an inspector-assigned list of ModifierView entries through a read-only property, though
 * callers can still change the list's contents.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.SkillSystem;
using UnityEngine;
using UnityEngine.UI;

public class ActiveModifiersView : MonoBehaviour
{
    [SerializeField]
    private List<ModifierView> modifiersList;

    public List<ModifierView> ModifiersList { get { return modifiersList; } }
}
