/*
 * Serializable choice between Screen and Add blending for the bloom.
 */
using System;

[Serializable]
public enum BloomScreenBlendMode
{
    Screen,
    Add,
}
