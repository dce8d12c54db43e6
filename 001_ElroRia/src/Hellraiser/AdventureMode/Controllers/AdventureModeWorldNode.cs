/*
 * One world's marker on the adventure map. SetData binds a WorldVO and writes the localized title
 * to both label variants. It then shows either the stars needed to unlock or the stars collected.
 * It also swaps locked and unlocked visuals, disables the tap collider when locked and initializes
 * the three boss portraits. OnSelect and OnDeselect forward each portrait's index so their
 * animations stagger.
 */
using UnityEngine;
using ElroRia.Hellraiser.AdventureMode.VOs;
using TMPro;
using Core.Localization;

namespace ElroRia.Hellraiser.AdventureMode.Controllers
{
    public class AdventureModeWorldNode : MonoBehaviour
    {
        [SerializeField]
        private TextMeshPro _txtUnlockedStageName;
        [SerializeField]
        private TextMeshPro _txtLockedStageName;
        [SerializeField]
        private TextMeshPro _txtStarsCollected;
        [SerializeField]
        private TextMeshPro _txtStarsToUnlock;
        [SerializeField]
        private BoxCollider2D _collider2D;
        [SerializeField]
        private GameObject _unlockedObjects;
        [SerializeField]
        private GameObject _lockedObjects;

        [SerializeField]
        private AdventureModeBossPicture[] _adventureModeBossesPictures;
        
        public WorldVO WorldVO;
        
        public int WorldIndex
        {
            // Uses the VO's ID, which the map controller also treats as the index into its node
            // array.
            get { return WorldVO.ID; }
        }

        public void OnSelect()
        {
            for (int i = 0; i < _adventureModeBossesPictures.Length; i++)
            {
                var picture = _adventureModeBossesPictures[i];
                picture.Show(i);
            }
        }

        public void OnDeselect(bool pAnimated)
        {
            for (int i = 0; i < _adventureModeBossesPictures.Length; i++)
            {
                var picture = _adventureModeBossesPictures[i];
                picture.Hide(i, pAnimated);
            }
        }

        public void SetData(WorldVO worldVO, int totalOwnedStars)
        {
            WorldVO = worldVO;
            
            // Title key is built from the ID, e.g. ID 2 gives "world_2_title".
            var stageName = Localize.Text("world_" + WorldVO.ID + "_title");

            _txtUnlockedStageName.text = stageName;
            _txtLockedStageName.text = stageName;
            
            // Only the text for the current state is written; the other label keeps whatever it
            // held before.
            if (worldVO.IsLocked)
            {
                // The "{X}" placeholder is replaced with the localized number of stars required.
                _txtStarsToUnlock.text = Localize.Text("adventureMode_unlock_with", new System.Collections.Hashtable
                {
                    {"{X}",Localize.Number(worldVO.StarsToUnlock)}
                });
            }
            else
            {
                // Example: 5 of 36 stars gives "5/36" followed by a TextMeshPro inline sprite tag
                // for the star icon.
                _txtStarsCollected.text = worldVO.OwnedStarsCount + "/" + worldVO.TotalStarsCount +" <sprite name=inline_icons_stagestar>";
            }
            
            _unlockedObjects.SetActive(!WorldVO.IsLocked);
            _lockedObjects.SetActive(WorldVO.IsLocked);
            // Locked worlds lose their collider so they cannot be tapped.
            _collider2D.enabled = !WorldVO.IsLocked;


            // Reads the defeated flag of stages at indices 3, 7 and 11 with boss IDs 0 to 2. Each
            // world therefore needs at least 12 stages, three boss IDs and three portraits.
            _adventureModeBossesPictures[0].Initialize(WorldVO.Stages[3].IsDefeated, WorldVO.BossesCollectionIDs[0]);
            _adventureModeBossesPictures[1].Initialize(WorldVO.Stages[7].IsDefeated, WorldVO.BossesCollectionIDs[1]);
            _adventureModeBossesPictures[2].Initialize(WorldVO.Stages[11].IsDefeated, WorldVO.BossesCollectionIDs[2]);
        }
    }
}
