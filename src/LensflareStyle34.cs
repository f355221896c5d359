/*
 * Serializable lens flare style: Ghosting, Anamorphic or both combined.
 */
using System;

[Serializable]
public enum LensflareStyle34
{
    Ghosting,
    Anamorphic,
    Combined,
}
