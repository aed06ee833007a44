using Dranera.PocketTroopers.Common;

namespace Tutorial
{
    /// <summary>
    /// Provides interface for checking if scene with specified scene
    /// type is active.
    /// </summary>
    public class SceneLocation : Location
    {
        private readonly Scene scene;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SceneLocation"/> class.
        /// </summary>
        /// <param name="scene">Scene type.</param>
        public SceneLocation(Scene scene)
        {
            this.scene = scene;
        }

        /// <summary>
        /// Check tutorial location conditions. If location conditions are
        /// fits to tutorial requirements then it returns <see langword="true"/>
        /// otherwise <see langword="false"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> in case when <see cref="SceneLocation"/> conditions were
        /// satisfied; otherwise <see langword="false"/>.
        /// </returns>
        public override bool Check()
        {
            // Compares only the loaded scene, so it is true for the whole time the scene stays
            // loaded, whatever screen or popup is shown.
            return SceneLoadingController.Instance.LoadedScene == scene;
        }
    }
}
