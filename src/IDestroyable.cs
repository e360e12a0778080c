/*
 * An object destroyed over time by a coroutine, exposing its reward and a destroying flag.
 */
using System.Collections;
using System.Collections.Generic;

public interface IDestroyable
{
    IEnumerator Destroying();
    int destroyReward { get; }
    bool destroying { get; }
}
