/*
 * Serializable two-member setting numbered 1 and 2; no member is zero.
 */
using System;

[Serializable]
public enum Dof34QualitySetting
{
    OnlyBackground = 1,
    BackgroundAndForeground = 2,
}
