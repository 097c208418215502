/*
 * Serializable holder for the character's level count, which starts at one.
 */
using System;

[Serializable]
public class CharLevel
{
    public int levelCount = 1;
}
