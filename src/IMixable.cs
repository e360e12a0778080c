/*
 * Something that mixes with a second chip, with a priority and a mixing coroutine.
 */
using System.Collections;
using System.Collections.Generic;

public interface IMixable
{
    int GetMixingLogicPriority();
    IEnumerator Mixing(IChip secondChip);
}
