/*
 * A trackable word with its string text, size, letter mask and per-letter bounding boxes.
 */
using UnityEngine;

namespace Vuforia
{
    public interface Word : Trackable
    {
        string StringValue { get; }

        Vector2 Size { get; }

        Image GetLetterMask();

        RectangleData[] GetLetterBoundingBoxes();
    }
}
