/*
 * One pie chart slice: its share as a float and its Unity colour.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    public struct PieChartPiece
	{
        public float percentage;
        public Color color;
    }
}
