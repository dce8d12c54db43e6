/*
 * Holds a Text field, a TextMeshPro field, a character count and a fixed sample string, but the
 * component destroys itself in Awake, so none of it stays on the object once it wakes.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


#pragma warning disable 414

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components {
	[ExecuteInEditMode]
	public class TextTestComponent : MonoBehaviour {
		public Text textField;
		public TextMeshProUGUI tmpTextField;
		public int loremIpsumCharCount = 100;

		public string testText = "Loremipsu1mdolorsit2amet,cons3ectetuera4dipiscing5elitAenea6ncommodol7igulaeget8dolor.Aen9eanmLorem0" +
								 "Loremipsu1mdolorsit2amet,cons3ectetuera4dipiscing5elitAenea6ncommodol7igulaeget8dolor.Aen9eanmLorem0" +
								 "Loremipsu1mdolorsit2amet,cons3ectetuera4dipiscing5elitAenea6ncommodol7igulaeget8dolor.Aen9eanmLorem0";

		public void Awake() {
			Destroy(this);
		}
	}
}
