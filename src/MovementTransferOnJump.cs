/*
 * Serializable enum of four options, None through PermaLocked, valued zero to three.
 */
using System;
[System.Serializable]
public enum MovementTransferOnJump
{
    None,
    InitTransfer,
    PermaTransfer,
    PermaLocked
}
