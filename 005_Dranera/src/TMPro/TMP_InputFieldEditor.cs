namespace TMPro
{
    /// <summary>
    /// Explicit values 0 to 3. Justified spreads the words to fill the line.
    /// </summary>
    public enum AlignmentTypes
    {
        Left = 0,
        Center = 1,
        Right = 2,
        Justified = 3
    }

    /// <summary>
    /// Anchor positions used for aligning text.
    /// </summary>
    public enum AnchorPositions
    {
        /// <summary>
        /// Row order, top to bottom, so TopLeft is 0, Center is 4 and BottomRight is 8. BaseLine
        /// follows as 9.
        /// </summary>
        TopLeft, Top, TopRight,
        Left, Center, Right,
        BottomLeft, Bottom, BottomRight,
        BaseLine
    }

    /// <summary>
    /// Structure containing information about each individual character in the text object.
    /// </summary>
    public struct TMPro_CharacterInfo
    {
        public char character;          /// The character.
        /// <summary>
        /// lineNumber, charNumber, index and vertexIndex are shorts, so values above 32767
        /// overflow.
        /// </summary>
        public short lineNumber;        /// The line number on which the character is drawn.
        public short charNumber;        /// The character number.
        public short index;             /// Index of the character in the vertex input stream so we can find the corresponding entry in the mesh.
        public short vertexIndex;       /// Index of the character in the vertexBuff array.

        /// <summary>
        /// These two corners bound the glyph. For example, its width is topRight.x minus
        /// bottomLeft.x.
        /// </summary>
        public UnityEngine.Vector3 bottomLeft;  /// Position of the bottom left corder of the character.
        public UnityEngine.Vector3 topRight;    /// Position of the top right corner of the character.

        /// Information about the text element
        public float topLine;
        public float baseLine;
        public float bottomLine;
        public float aspectRatio;
        public float scale;
        public UnityEngine.Color32 color;
        public FontStyles style;

        public bool isVisible;
    }

    public struct LineInfo
    {
        public int characterCount;
        public int spaceCount;
        public int wordCount;
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        public float lineLength;

        public Extents lineExtents;
    }

    /// <summary>
    /// Structure containing information about the geometry of the text object.
    /// </summary>
    public struct TMPro_MeshInfo
    {
        /// <summary>
        /// The arrays are parallel: entry i of each array belongs to vertex i.
        /// </summary>
        public UnityEngine.Vector3[] vertices;
        public UnityEngine.Vector2[] uv0s;
        public UnityEngine.Vector2[] uv2s;
        public UnityEngine.Color32[] vertexColors;
        public UnityEngine.Vector3[] normals;
        public UnityEngine.Vector4[] tangents;
    }

    /// <summary>
    /// Public read only properties.
    /// </summary>
    public struct TMPro_TextMetrics
    {
        public int characterCount;
        public int wordCount;
        public int spaceCount;
        public int lineCount;
        public UnityEngine.Rect textRect;
    }
}
