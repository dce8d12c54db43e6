/*
 * Shows or hides one modifier entry and writes a timed modifier's remaining duration into its text
 * field; the icon and the buff and debuff indicator objects are exposed for other code to set.
 */
using ElroRia.Hellraiser.SkillSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ModifierView : MonoBehaviour
{
    [SerializeField]
    public GameObject icon;
    [SerializeField]
    public GameObject DebuffIndicator;
    [SerializeField]
    public GameObject BuffIndicator;
    [SerializeField]
    public TextMeshPro textField;

    public void hide()
    {
        this.gameObject.SetActive(false);
    }

    public void show()
    {
        this.gameObject.SetActive(true);
    }

    public void RefreshTimed(TimedModifier t)
    {
        textField.text = "" + t.remainingDuration;
    }
}
