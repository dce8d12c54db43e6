/*
 * A debug popup for starting a bot session. It reads the last email from PlayerPrefs and loads
 * behavior tree tests from two Resources folders, private then public. It builds a titled group of
 * radio toggles for each non-empty folder. The login, register and random buttons resolve the
 * toggled test, call the matching callback from BotInitPopupVO, and close the popup. The last user
 * and the last chosen test are saved in PlayerPrefs for the next time.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using UnityEngine;
using UnityEngine.UI;
using BehaviorDesigner.Runtime;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.InfernalBot
{
    public class BotInitPopup : BaseConfirmationPopup<BotInitPopupVO>
    {
        [Header("Credentials")]
        [SerializeField]
        private InputField emailInput = default;
        [SerializeField]
        private Button loginButton = default;
        [SerializeField]
        private Button registerButton = default;
        [SerializeField]
        private Button randomButton = default;

        [Header("Tests")]
        [SerializeField]
        private ToggleGroup toggleGroup = default;
        [SerializeField]
        private Transform testContainer = default;
        [SerializeField]
        private Toggle togglePrefab = default;
        [SerializeField]
        private Transform testTypePrefab = default;

        /// <summary>
        /// Public fields filled at runtime by PopulateTestList and GetSelectedTest.
        /// </summary>
        [Header("Debug")]
        public List<ExternalBehaviorTree> allTests;
        public int selectedTestIndex;
        public string previousUser;
        public string previousTestName;

        protected override void Awake()
        {
            base.Awake();

            loginButton.onClick.AddListener(this.OnLoginClick);
            registerButton.onClick.AddListener(this.OnRegisterClick);
            randomButton.onClick.AddListener(this.OnRandomClick);

            // Initialize the field
            previousUser = PlayerPrefs.GetString("LastBotUser", string.Empty);
            emailInput.text = previousUser;

            PopulateTestList();
        }

        /// <summary>
        /// No email is read or saved here; only the selected test, possibly null, is passed on.
        /// </summary>
        private void OnRandomClick()
        {
            Properties.randomCallback(GetSelectedTest());
            Close();
        }

        /// <summary>
        /// The email is saved before the callback, so it is prefilled next time even if registering
        /// fails.
        /// </summary>
        private void OnRegisterClick()
        {
            PlayerPrefs.SetString("LastBotUser", emailInput.text);
            Properties.registerCallback(emailInput.text, GetSelectedTest());
            Close();
        }

        private void OnLoginClick()
        {
            PlayerPrefs.SetString("LastBotUser", emailInput.text);
            Properties.loginCallback(emailInput.text, GetSelectedTest());
            Close();
        }

        private void PopulateTestList()
        {
            allTests = new List<ExternalBehaviorTree>();
            // Private tests come first in allTests, so they win a name match in GetSelectedTest
            // over a public test with the same name.
            var privateTests = Resources.LoadAll<ExternalBehaviorTree>("InfernalBot/Tests/Private");
            var publicTests = Resources.LoadAll<ExternalBehaviorTree>("InfernalBot/Tests/Public");
            if (privateTests.Length > 0)
            {
                allTests.AddRange(privateTests);
            }
            if (publicTests.Length > 0)
            {
                allTests.AddRange(publicTests);
            }

            previousTestName = PlayerPrefs.GetString("LastBotTest", string.Empty);
            // Reset before AddTests, which overwrites it with the position of the matching toggle
            // within its own folder's array.
            selectedTestIndex = 0;

            // You need to set a default test
            if (string.IsNullOrEmpty(previousTestName) && allTests.Count > 0)
            {
                 previousTestName = allTests[selectedTestIndex].name;
                 PlayerPrefs.SetString("LastBotTest", previousTestName);
            }

            AddTests("Private Tests", privateTests);
            AddTests("Public Tests", publicTests);
        }

        private void AddTests(string pTypeTitle, ExternalBehaviorTree[] testList)
        {
            // An empty folder gets neither a heading nor toggles.
            if (testList.Length == 0)
            {
                return;
            }

            var titleText = Instantiate(testTypePrefab);
            titleText.GetComponentInChildren<Text>().text = pTypeTitle;
            titleText.transform.SetParent(testContainer);

            for (int i = 0; i < testList.Length; i++)
            {
                var test = testList[i];
                var newToggle = Instantiate(togglePrefab);

                var label = newToggle.GetComponentInChildren<Text>();
                label.text = test.name;

                // The toggle's object name is the test name, which GetSelectedTest uses to map the
                // active toggle back to a test.
                newToggle.name = test.name;
                newToggle.isOn = false;

                // Joining the group makes the toggles behave as radio buttons.
                newToggle.group = toggleGroup;

                if (previousTestName == test.name)
                {
                    selectedTestIndex = i;
                    newToggle.isOn = true;
                }
                
                newToggle.transform.SetParent(testContainer);
            }
        }

        private ExternalBehaviorTree GetSelectedTest()
        {
            string name = null;
            // Only the first active toggle is used.
            foreach (var activeToggle in toggleGroup.ActiveToggles())
            {
                name = activeToggle.name;
                break;
            }

            // When no toggle is on, or no name matches, the result is null and nothing is saved.
            if (name != null)
            {
                for (int i = 0; i < allTests.Count; i++)
                {
                    if (allTests[i].name == name)
                    {
                        previousTestName = name;
                        PlayerPrefs.SetString("LastBotTest", previousTestName);
                        return allTests[i];
                    }
                }
            }

            return null;
        }
    }
}
