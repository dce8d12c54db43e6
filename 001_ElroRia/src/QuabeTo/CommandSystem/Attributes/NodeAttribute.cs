/*
 * Class attribute that gives a command-system node a display name, a description and a color. The
 * shorter constructors fill in "No description" and DEFAULT_COLOR.
 */
using System;
using UnityEngine;

namespace QuabeTo.CommandSystem.Attributes {
    [AttributeUsage(AttributeTargets.Class)]
    public class NodeAttribute : Attribute {
        public const int DEFAULT_COLOR = 0x2558;

        public readonly Color nodeColor;
        public readonly string nodeName;
        public readonly string nodeDescription;

        public NodeAttribute(string nodeName, string description, int hexColor) {
            this.nodeName = nodeName;
            this.nodeColor = HexToColor(hexColor);
            this.nodeDescription = description;
        }

        public NodeAttribute(string nodeName, string description) : this(nodeName, description, DEFAULT_COLOR) { }

        public NodeAttribute(string nodeName, int hexColor) : this(nodeName, "No description", hexColor) { }

        public NodeAttribute(string nodeName) : this(nodeName, "No description", DEFAULT_COLOR) { }

        /// <summary>
        /// Reads the low 24 bits as 0xRRGGBB and scales each byte to the range 0..1; alpha stays 1
        /// and higher bits are dropped. For example, 0xFF8000 gives r 1, g about 0.502 and b 0.
        /// </summary>
        private static Color HexToColor(int hex) {
            float r = ((hex >> 16) & 0xFF)/255f;
            float g = ((hex >> 8) & 0xFF)/255f;
            float b = ((hex) & 0xFF)/255f;
            return new Color(r, g, b);
        }
    }
}
