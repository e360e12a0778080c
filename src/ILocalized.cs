/*
 * Exposes the localization keys an object needs, through a non-generic enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface ILocalized
{
    IEnumerator RequriedLocalizationKeys();
}
