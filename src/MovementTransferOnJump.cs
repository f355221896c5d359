/*
 * Serializable enumeration of four ways movement carries into a jump.
 */
using System;

[Serializable]
public enum MovementTransferOnJump
{
    None,
    InitTransfer,
    PermaTransfer,
    PermaLocked,
}
