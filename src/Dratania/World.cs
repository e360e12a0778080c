using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// The habitat: a square area of tiles and the objects registered on it.
    /// </summary>
    public class World : Singleton<World>
    {
        [SerializeField]
        private int _size = 10;

        private Tile[,] _tiles;
        private readonly List<IsoObject> _objects = new List<IsoObject>();
        private HabitatModel _model;

        /// <summary>
        /// Tiles whose ground is VisitorWalkable; only AddRoad makes them.
        /// </summary>
        public int RoadTilesAmount { get; private set; }

        private void Start()
        {
            _tiles = new Tile[_size, _size];
            for (int x = 0; x < _size; x++)
                for (int z = 0; z < _size; z++)
                    _tiles[x, z] = new Tile { coordinate = new Point(x, 0, z), groundType = GroundType.Walkable };

            foreach (var o in FindObjectsOfType<IsoObject>())
            {
                o.GridCoordinate = o.GridCoordinate;
                _objects.Add(o);
            }

            CameraController.Instance.Init(_size);
            // Saving marks the habitat as not new for the next start.
            GetModel().Save();
            GameEvents.OnWorldStarted.Invoke(this);
        }

        public HabitatModel GetModel()
        {
            if (_model == null)
                GameSystem.ModelsController.Load(ModelType.Habitat, ref _model);
            return _model;
        }

        /// <summary>
        /// Null outside the area.
        /// </summary>
        public Tile GetTileAt(Point p)
        {
            return p.x >= 0 && p.x < _size && p.z >= 0 && p.z < _size ? _tiles[p.x, p.z] : null;
        }

        public void AddRoad(Point p)
        {
            var tile = GetTileAt(p);
            if (tile != null && tile.groundType == GroundType.Walkable)
            {
                tile.groundType = GroundType.VisitorWalkable;
                RoadTilesAmount++;
            }
        }

        /// <summary>
        /// Counts from the call, not from the first step.
        /// </summary>
        public IEnumerator WaitForAddingRoads(int n)
        {
            return WaitForRoads(RoadTilesAmount + n);
        }

        private IEnumerator WaitForRoads(int target)
        {
            while (RoadTilesAmount < target)
                yield return null;
        }

        public void Add3D(Vector3 position, GameObject prefab, bool register)
        {
            var go = Instantiate(prefab, transform);
            go.transform.position = position;
            var iso = go.GetComponent<IsoObject>();
            if (register && iso != null)
                _objects.Add(iso);
        }

        /// <summary>
        /// Places the prefab on the first tile no registered object covers.
        /// </summary>
        public IEnumerator PlaceObjectFromTaskReward(GameObject prefab)
        {
            foreach (var tile in _tiles)
            {
                if (GetObjectAt(tile.coordinate) == null)
                {
                    _objects.Add(Place(prefab, tile.coordinate));
                    yield break;
                }
            }
            Debug.Log("[World] No free tile for " + prefab.name);
        }

        public IsoObject GetFirstObjectOfType(IsoObject isoObject)
        {
            return GetFirstIsoObjectWithName(isoObject.IsoObjectModel.PrefabName);
        }

        public IsoObject GetFirstIsoObjectWithName(string prefabName)
        {
            return _objects.Find(o => o.IsoObjectModel.PrefabName == prefabName);
        }

        /// <summary>
        /// The new object takes the first match's coordinate and place in the list.
        /// </summary>
        public void ReplaceObject(IsoObject isoObject, GameObject prefab)
        {
            var old = GetFirstObjectOfType(isoObject);
            if (old == null)
            {
                Debug.Log("[World] Nothing to replace for " + isoObject.IsoObjectModel.PrefabName);
                return;
            }
            _objects[_objects.IndexOf(old)] = Place(prefab, old.GridCoordinate);
            Destroy(old.gameObject);
        }

        /// <summary>
        /// The registered object whose base covers the grid point, or null.
        /// </summary>
        public IsoObject GetObjectAt(Point p)
        {
            return _objects.Find(o =>
            {
                Point c = o.GridCoordinate, b = o.BaseSize;
                return p.x >= c.x && p.x < c.x + b.x && p.z >= c.z && p.z < c.z + b.z;
            });
        }

        private IsoObject Place(GameObject prefab, Point p)
        {
            var iso = Instantiate(prefab, transform).GetComponent<IsoObject>();
            iso.GridCoordinate = p;
            return iso;
        }
    }
}
