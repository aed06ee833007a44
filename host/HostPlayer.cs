using UnityEngine;

namespace Host
{
    /// <summary>
    /// Taps what a player would tap on the way in: "not now" on the social login view, and the
    /// registration button with an army name.
    /// </summary>
    public sealed class HostPlayer
    {
        private readonly string armyName;

        private Component seen;

        public HostPlayer(string armyName)
        {
            this.armyName = armyName;
        }

        /// <summary>
        /// Plays one frame's taps; true once the military base is loaded and the player signed in.
        /// </summary>
        public bool Step()
        {
            var loginView = (VKLoginView)Object.FindObjectOfType(typeof(VKLoginView));
            if (loginView != null && loginView.gameObject.activeInHierarchy && Started(loginView))
            {
                Tap(Child(loginView, "NotNowButton"));
            }

            var registration = (AuthorizationView)Object.FindObjectOfType(typeof(AuthorizationView));
            if (registration != null && Started(registration) && Child(registration, "RegisterButton").GetComponent<UIEventButton>().isEnabled)
            {
                Child(registration, "ArmyName").GetComponent<UIInput>().value = armyName;
                Tap(Child(registration, "RegisterButton"));
            }

            return SceneLoadingController.Instance.LoadedScene == Scene.MilitaryBase && GameContext.Game.Player.IsLoggedIn;
        }

        /// <summary>
        /// A scene's scripts start on the frame after it loads, so a view is tapped from the second
        /// time it is seen; a tap before that finds no listener.
        /// </summary>
        private bool Started(Component view)
        {
            if (seen == view)
            {
                return true;
            }

            seen = view;
            return false;
        }

        private static GameObject Child(Component parent, string name)
        {
            foreach (var child in parent.GetComponentsInChildren<Transform>())
            {
                if (child.gameObject.name == name)
                {
                    return child.gameObject;
                }
            }

            return null;
        }

        private static void Tap(GameObject button)
        {
            UICamera.Notify(button, "OnClick", null);
        }
    }
}
