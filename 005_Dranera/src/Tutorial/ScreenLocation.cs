using System;

namespace Tutorial
{
    /// <summary>
    /// Provides interface for checking if screen with specified screen
    /// type is active.
    /// </summary>
    public class ScreenLocation : Location
    {
        private readonly string screenType;
        private readonly bool allowPopups;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ScreenLocation"/> class.
        /// </summary>
        /// <param name="screenType">Type of tutorial step screen.</param>
        public ScreenLocation(string screenType, bool allowPopups = false)
        {
            this.screenType = screenType;
            this.allowPopups = allowPopups;
        }

        /// <summary>
        /// Check tutorial location conditions. If location conditions are
        /// fits to tutorial requirements then it returns <see langword="true"/>
        /// otherwise <see langword="false"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> in case when <see cref="ScreenLocation"/> conditions were
        /// satisfied; otherwise <see langword="false"/>.
        /// </returns>
        public override bool Check()
        {
            // Unless popups are allowed, any open popup makes the screen check fail, even over the
            // right screen.
            if (!allowPopups  && PopupManager.Instance != null && PopupManager.IsActiveAtLeastOne)
            {
                return false;
            }

            var screensController = MenuScreensController.Instance;
            if (screensController != null)
            {
                var screen = screensController.CurrentScreen;
                if (screen != null)
                {
                    var screenType = screen.GetType();
                    // Only the simple type name is compared, so screen types with the same name in
                    // different namespaces would both match.
                    return screenType.Name.Equals(this.screenType);
                }
            }

            return false;
        }
    }
}
