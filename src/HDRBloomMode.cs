/*
 * Serializable HDR bloom setting: Auto, On or Off.
 */
using System;

[Serializable]
public enum HDRBloomMode
{
    Auto,
    On,
    Off,
}
