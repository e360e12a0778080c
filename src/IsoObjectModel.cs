/*
 * Serializable record of one placed object: prefab name, world state and grid point. Clear sets an
 * empty name, the Default state and point (0, 0, 0).
 */
using System;
using UnityEngine;

[Serializable]
public class IsoObjectModel
{
    [SerializeField]
    public string PrefabName;

    [SerializeField]
    public WorldObjectState State;

    [SerializeField]
    public Point Coord;

    public void Clear()
    {
        PrefabName = string.Empty;
        State = WorldObjectState.Default;
        Coord = new Point(0,0, 0);
    }
}
