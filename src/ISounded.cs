/*
 * Exposes the sound names an object uses, through a non-generic enumerator.
 */
using System.Collections;
using System.Collections.Generic;

public interface ISounded
{
    IEnumerator GetSoundNames();
}
