/*
 * Exposes an object's animation names through a non-generic enumerator that callers walk.
 */
using System.Collections;
using System.Collections.Generic;

public interface IAnimated
{
    IEnumerator GetAnimationNames();
}
