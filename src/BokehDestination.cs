/*
 * Serializable bokeh target; numbering starts at 1, so no member is zero.
 */
using System;

[Serializable]
public enum BokehDestination
{
    Background = 1,
    Foreground,
    BackgroundAndForeground,
}
