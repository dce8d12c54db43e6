/*
 * Base class for view controllers. After injection, the PostConstruct hook runs Initialize and
 * only then marks the view initialized. Visibility is the GameObject's active flag, which Show and
 * Disable toggle. Close, back and help all go through the injected UIManager, and help opens the
 * help dialog with the panel chosen in the serialized bar display info. TrackReady sends ready
 * tracking only when TrackWhenReady is set.
 */
using DG.Tweening;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.HelpDialog;
using ElroRia.RockyCore.UserInterface.Editor;
using ElroRia.RockyCore.UserInterface.Helpers;
using ElroRia.RockyCore.UserInterfaces.Enums;
using ElroRia.RockyCore.UserInterfaces.VOs;
using System;
using ElroRia.RockyCore.UserInterface.Components;

namespace ElroRia.RockyCore.UserInterfaces.Views
{
    using ElroRia.UserInterface.Widgets;
    using UnityEngine;

    public abstract class AViewController : UIViewPrefab, IViewController
    {
        #region Properties
        [Inject]
        public UIManager UiManager { get; set; }

        [SerializeField]
        [Header("Status Bar Information")]
        public BarDisplayInformationVO BarDisplayInformation;

        [Space(10, order = 0)]
        public bool TrackWhenReady;

        [HideInInspector]
        public ELayerName Layer;

        /// <summary>
        /// Uses activeSelf, so a view whose own GameObject is active counts as visible even under
        /// an inactive parent.
        /// </summary>
        public bool IsVisible => gameObject.activeSelf;
        public bool IsInitialized => isInitialized;
        #endregion

        #region VARS
        public UIAssetDescriptionVO AssetDescription;
        protected bool isInitialized;
        #endregion

        /// <summary>
        /// Initialize runs before isInitialized is set, so overrides still see IsInitialized as
        /// false while they run.
        /// </summary>
        [PostConstruct]
        public void OnPostContruct()
        {
            Initialize();
            isInitialized = true;
        }

        #region Public Methods
        public virtual void Initialize()
        {

        }

        /// <summary>
        /// Called by the library when view is opened, may be overidden to insert runtime logic
        /// </summary>
        public virtual void Show()
        {
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Called by the library when view is closed
        /// </summary>
        public virtual void Disable()
        {
            gameObject.SetActive(false);
        }


        /// <summary>
        ///  DEPRECATED, use Close() instead
        /// </summary>
        [Obsolete("Please Use 'Close' instead")]
        public void OnCloseAllDialogs()
        {
            Close();
        }

        public virtual void Close()
        {
            // UiManager must be injected before Close or OnBackClick is used; both hand this
            // instance to the manager instead of deactivating it directly.
            UiManager.Close(this);
        }

        public virtual void OnBackClick()
        {
            UiManager.Close(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // DOKill(true) completes and kills the tweens on this transform so none keep running
            // against the destroyed object.
            transform.DOKill(true);
        }

        protected void TrackReady()
        {
            if (TrackWhenReady)
            {
                TrackingManager trackingManager = Things.Get<TrackingManager>();
                trackingManager.TrackClientFunnelUI(gameObject.name, ClientFunnelHelper.GetReadyStep(gameObject.name));
                trackingManager.StopTrackingLoadingUI(gameObject.name);
            }
        }

        public virtual void OnPressHelp()
        {
            UiManager.Show(UiElementNames.HELP_DIALOG, new HelpDialogVO(BarDisplayInformation.HelpPanelToOpen));
        }

        /// <summary>
        /// Called by UIViewPrefab when Initialize is called
        /// </summary>
        public virtual void SetProperties(IViewPropertiesVO pPropertiesVO)
        {

        }
        #endregion
    }
}
