/*
 * Serializable enumeration of five character states, from Idle through Jumping.
 */
using System;

[Serializable]
public enum CharacterState
{
    Idle,
    Walking,
    Trotting,
    Running,
    Jumping,
}
