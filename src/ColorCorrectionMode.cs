/*
 * Serializable choice between Simple and Advanced color correction.
 */
using System;

[Serializable]
public enum ColorCorrectionMode
{
    Simple,
    Advanced,
}
