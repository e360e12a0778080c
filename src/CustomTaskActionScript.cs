using System.Collections;
using UnityEngine;

/// <summary>
/// A scene script that a CustomScript task action runs through CustomTaskActionsHolder.
/// </summary>
public abstract class CustomTaskActionScript : MonoBehaviour
{
    public abstract IEnumerator Run();
}
