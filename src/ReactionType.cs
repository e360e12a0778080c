/*
 * Bit flags Move (1) and Match (2) can combine; both set together give 3.
 */
using System;

[Flags]
public enum ReactionType
{
    Move = 1,
    Match = 2
}
