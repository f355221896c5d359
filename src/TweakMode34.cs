/*
 * Serializable choice between Basic and Complex, numbered 0 and 1.
 */
using System;

[Serializable]
public enum TweakMode34
{
    Basic = 0,
    Complex = 1,
}
