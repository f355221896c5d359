/*
 * Serializable resolution levels Low, Normal and High, numbered 0 to 2.
 */
using System;

[Serializable]
public enum SunShaftsResolution
{
    Low = 0,
    Normal = 1,
    High = 2,
}
