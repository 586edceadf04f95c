/*
 * Serializable enum of five movement states, Idle through Jumping, valued zero to four.
 */
using System;
[System.Serializable]
public enum CharacterState
{
    Idle,
    Walking,
    Trotting,
    Running,
    Jumping
}
