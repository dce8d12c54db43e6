/*
 * Scene controller for the adventure map, driving the camera, world nodes and related UI.
 * Activation can be requested before injection: SetActive then records the request, and
 * OnPostConstruct replays it once dependencies exist. EasyTouch taps select a world node, which
 * shows its boss portraits, focuses the camera on it and opens the world dialog. Any further tap
 * zooms back out. Difficulty changes toggle cumulative Hard/Infernal scenery and rebind every node
 * from the model. Escape with no dialogs or popups open dispatches the hide signal.
 */
using HedgehogTeam.EasyTouch;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AdventureModeDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog;
using ElroRia.Hellraiser.UserInterfaces.Panels.AdventureMode;
using ElroRia.Hellraiser.UserInterfaces.Panels.SagaMap;
using ElroRia.RockyCore.UserInterface.Components;
using UnityEngine;
using ElroRia.Hellraiser.AdventureMode.Commands;
using ElroRia.Hellraiser.Strange.Extensions;

namespace ElroRia.Hellraiser.AdventureMode.Controllers
{
    public class AdventureModeController : Injectable
    {
        [Inject]
        public UIManager UIManager { get; set; }

        [Inject]
        public HideAdventureModeSignal HideAdventureModeSignal { get; set; }
        
        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }

        [SerializeField]
        private GameObject AllObjectsContainer;

        [SerializeField]
        private AdventureModeCameraController _adventureModeCameraController;

        [SerializeField]
        private GameObject _hardObjects;

        [SerializeField]
        private GameObject _infernalObjects;

        [SerializeField]
        private Transform[] _worldCameraPositions;

        [SerializeField]
        private AdventureModeWorldNode[] _adventureModeNodes;

        private AdventureModeWorldNode _selectedWorldNode;
        private AdventureModeDialog _adventureModeDialog;
        
        /// <summary>
        /// Guards against touching injected UIManager before StrangeIoC has filled it.
        /// </summary>
        private bool hasConstructHappened = false;
        private bool willSetActiveAfterConstruct = false;

        protected override void Awake()
        {
            base.Awake();
            
            // Static EasyTouch subscription; the matching removal in OnDestroy keeps destroyed
            // controllers from receiving taps.
            EasyTouch.On_SimpleTap += OnTap;
            EasyTouch.AddCamera(_adventureModeCameraController.Camera);    
            
            // Snaps the camera to the overview position without animation and leaves the map
            // hidden until SetActive(true).
            ZoomOutMap(false);
            AllObjectsContainer.SetActive(false);
        }

        [PostConstruct]
        public void OnPostConstruct()
        {
            hasConstructHappened = true;

            if (willSetActiveAfterConstruct)
            {
                SetActive(true);
            }
        }

        public void SetActive(bool active)
        {
            // Before injection UIManager is unavailable, so the call is deferred and later
            // replayed as SetActive(true) from OnPostConstruct.
            if (!hasConstructHappened)
            {
                willSetActiveAfterConstruct = true;
                return;
            }
            
            // An existing panel is toggled rather than recreated; a new one is shown only when
            // none exists yet.
            var adventureModePanel = UIManager.GetUIView<AdventureModePanel>(UiElementNames.ADVENTURE_MODE_PANEL);
            if (active)
            {
                if(adventureModePanel != null)
                {
                    adventureModePanel.gameObject.SetActive(true);
                }
                else
                {
                    UIManager.Show(UiElementNames.ADVENTURE_MODE_PANEL, new AdventureModePanelVO(this));
                }
                UIManager.Show(UiElementNames.ADVENTURE_MODE_DUMMY_DIALOG);
                ZoomOutMap(false);
            }
            else
            {
                if (adventureModePanel != null)
                {
                    adventureModePanel.gameObject.SetActive(false);
                }
                // Closed without animation because the whole map is being hidden at once.
                CloseAdventureModeDialog(false);
            }

            AllObjectsContainer.SetActive(active);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            EasyTouch.On_SimpleTap -= OnTap;
            EasyTouch.RemoveCamera(_adventureModeCameraController.Camera);
        }
        
        public void OnSetDifficulty(EAdventureMapDifficulty difficulty)
        {
            // Selection and dialog are cleared first so no stale world stays focused while nodes
            // are rebound.
            ZoomOutMap();
            CloseAdventureModeDialog();
            
            // Scenery is cumulative: Normal shows neither layer, Hard shows the hard layer,
            // Infernal shows both. Any other value leaves both as they were.
            switch (difficulty)
            {
                case EAdventureMapDifficulty.Normal:
                    _hardObjects.SetActive(false);
                    _infernalObjects.SetActive(false);
                    break;
                case EAdventureMapDifficulty.Hard:
                    _hardObjects.SetActive(true);
                    _infernalObjects.SetActive(false);
                    break;
                case EAdventureMapDifficulty.Infernal:
                    _hardObjects.SetActive(true);
                    _infernalObjects.SetActive(true);
                    break;
            }
            
            UpdateInfos(AdventureModeModel.GetAdventureModeDifficulty(difficulty).Worlds);
        }

        /// <summary>
        /// Worlds are paired with nodes by index, so the list needs at least as many entries as
        /// there are nodes.
        /// </summary>
        private void UpdateInfos(System.Collections.Generic.List<VOs.WorldVO> worlds)
        {
            for (int i = 0; i < _adventureModeNodes.Length; i++)
            {
                _adventureModeNodes[i].SetData(worlds[i], AdventureModeModel.OwnedStarsCount);
            }
        }
        
        private void OnTap(Gesture gesture)
        {
            // While a world is selected, any tap only deselects, even one on another world, so
            // switching worlds takes two taps.
            if (_selectedWorldNode != null)
            {
                DeSelectWorld();
                return;
            }
            
            var pickedObject = gesture.pickedObject;

            // pickedObject is null when the tap hits nothing pickable.
            if (pickedObject != null)
            {
                var overlappedObject = pickedObject.GetComponent<AdventureModeWorldNode>();

                if (overlappedObject != null)
                {
                    SelectWorld(overlappedObject.WorldIndex);
                }
            }
        }

        private void CloseAdventureModeDialog(bool pAnimated = true)
        {
            // Dialog view is looked up lazily and cached after the first successful lookup.
            if (_adventureModeDialog == null)
            {
                _adventureModeDialog = UIManager.GetUIView<AdventureModeDialog>(UiElementNames.ADVENTURE_MODE_DIALOG);
            }
            
            if (_adventureModeDialog != null)
            {
                _adventureModeDialog.CloseDialog(pAnimated);
            }
        }

        public void ZoomOutMap(bool pAnimate = true)
        {
            if (_selectedWorldNode != null)
            {
                _selectedWorldNode.OnDeselect(pAnimate);
            }
            
            _selectedWorldNode = null;
            // Element 0 of the camera positions is the whole-map overview.
            _adventureModeCameraController.MoveToPosition(_worldCameraPositions[0].position, pAnimate);
        }
        
        /// <summary>
        /// Example: world 1 moves the camera to element 2.
        /// </summary>
        public void FocusCameraOnWorld(int world)
        {
            if (world < _worldCameraPositions.Length)
            {
                // first position is for zoom all, then 3 positions for the 3 worlds
                _adventureModeCameraController.MoveToPosition(_worldCameraPositions[world + 1].position);
            }
        }

        public void DeSelectWorld()
        {
            if (_selectedWorldNode != null)
            {
                ZoomOutMap();
                CloseAdventureModeDialog();
            }
        }

        /// <summary>
        /// worldIndex indexes the node array and the camera positions, and nodes report WorldVO.ID
        /// as their index, so world IDs must match node order from 0.
        /// </summary>
        public void SelectWorld(int worldIndex)
        {
            _selectedWorldNode = _adventureModeNodes[worldIndex];
            _selectedWorldNode.OnSelect();
            FocusCameraOnWorld(worldIndex);
            
            UIManager.Show(UiElementNames.ADVENTURE_MODE_DIALOG, new AdventureModeDialogVO(this, _selectedWorldNode.WorldVO));
        }

        private void Update()
        {
            // Escape is ignored while any dialog or popup is open, so it closes those first rather
            // than leaving the map.
            if (Input.GetKeyDown(KeyCode.Escape) && UIManager.DialogsAndPoupsCount == 0)
            {
                HideAdventureModeSignal.Dispatch();
            }
        }
    }    
}
