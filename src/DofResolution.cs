/*
 * Serializable resolution levels numbered 2 to 4, High being the smallest.
 */
using System;

[Serializable]
public enum DofResolution
{
    High = 2,
    Medium = 3,
    Low = 4,
}
