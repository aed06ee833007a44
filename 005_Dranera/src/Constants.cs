using UnityEngine;

/// <summary>
/// The client's own constants. It shadows Dranera.PocketTroopers.Common.Constants in files of the
/// global namespace, which therefore name the shared one in full.
/// </summary>
public static class Constants
{
    /// <summary>
    /// Colours of hints and shop product backgrounds.
    /// </summary>
    public static class Colors
    {
        public static readonly Color WHITE = Color.white;
        public static readonly Color ORANGE = new Color(1f, 0.6f, 0f);
        public static readonly Color LIGHT_GREEN = new Color(0.6f, 1f, 0.4f);
        public static readonly Color PRODUCT_BLUE = new Color(0.3f, 0.6f, 1f);
        public static readonly Color PRODUCT_BROWN = new Color(0.6f, 0.4f, 0.2f);
        public static readonly Color PRODUCT_GREEN = new Color(0.3f, 0.8f, 0.3f);
        public static readonly Color PRODUCT_PINK = new Color(1f, 0.5f, 0.8f);
    }
}
