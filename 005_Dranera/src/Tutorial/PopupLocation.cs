using System;

namespace Tutorial
{
    /// <summary>
    /// Provides interface for checking if popup of some type
    /// is active.
    /// </summary>
    public class PopupLocation : Location
    {
        private readonly Type type;
        private readonly bool isAllowOtherPopups;
        /// <summary>
        /// Cached popup; fetched again once its game object is destroyed.
        /// </summary>
        private Popup popup;

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupLocation"/> class.
        /// </summary>
        /// <param name="popupType">Type of tutorial step.</param>
        /// <param name="isAllowOtherPopups">if set to <c>true</c> allows opening of another popups.</param>
        public PopupLocation(Type popupType, bool isAllowOtherPopups = true)
        {
            type = popupType;
            this.isAllowOtherPopups = isAllowOtherPopups;
        }

        private Popup Popup
        {
            get
            {
                if (popup == null || popup.gameObject == null)
                {
                    popup = PopupManager.GetPopup(type);
                }

                return popup;
            }
        }

        /// <summary>
        /// Check tutorial location conditions. If location conditions are
        /// fits to tutorial requirements then it returns <see langword="true"/>
        /// otherwise <see langword="false"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> in case when <see cref="PopupLocation"/> conditions were
        /// satisfied; otherwise <see langword="false"/>.
        /// </returns>
        public override bool Check()
        {
            if (Singleton<PopupManager>.Instance == null)
            {
                return false;
            }

            // The manager instance is checked first, so the popup lookup only runs once a
            // PopupManager exists.
            return Popup.IsActive && CheckForOtherPopups();
        }

        private bool CheckForOtherPopups()
        {
            if (isAllowOtherPopups)
            {
                return true;
            }

            var popups = PopupManager.AvailablePopups;
            foreach (var iteratePopupItem in popups)
            {
                var isPopupActive = iteratePopupItem.IsActive;
                // Compares against the cached field, which the Popup getter has just filled in
                // Check, so the tracked popup itself is not counted as another one.
                if (isPopupActive && iteratePopupItem != popup)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
