/*
 * Serializable enumeration of seven anti-aliasing modes: FXAA variants, NFAA, SSAA, DLAA.
 */
using System;

[Serializable]
public enum AAMode
{
    FXAA2,
    FXAA3Console,
    FXAA1PresetA,
    FXAA1PresetB,
    NFAA,
    SSAA,
    DLAA,
}
