/*
 * Serializable enumeration of four edge detection modes, depth-normals or Sobel depth.
 */
using System;

[Serializable]
public enum EdgeDetectMode
{
    TriangleDepthNormals,
    RobertsCrossDepthNormals,
    SobelDepth,
    SobelDepthThin,
}
