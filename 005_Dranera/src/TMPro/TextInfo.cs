namespace TMPro
{
    /// <summary>
    /// Container for text information, notably the mesh and related vertex attributes.
    /// </summary>
    [System.Serializable]
    public class TextInfo
    {
        /// <summary>
        /// Represents the number of displayed characters. Include visible and non-visible characters.
        /// </summary>
        public int characterCount;

        public int spaceCount;

        public int wordCount;
        public int lineCount;

        /// <summary>
        /// Array containing information for each individual character including font attributes.
        /// </summary>
        public TMPro_CharacterInfo[] characterInfo;
        /// <summary>
        /// Per-line data, indexed by the lineNumber stored in each character's info.
        /// </summary>
        public LineInfo[] lineInfo;
        /// <summary>
        /// One mesh holds the vertex data for every character of the text.
        /// </summary>
        public TMPro_MeshInfo meshInfo;
    }
}
