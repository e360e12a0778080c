using System;
using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// An object on the grid. Its model's Coord is the base's corner of lowest x and z.
    /// </summary>
    public class IsoObject : MonoBehaviour
    {
        [SerializeField]
        private IsoObjectModel _isoObjectModel = new IsoObjectModel();
        [SerializeField]
        private WorldObjectSize _size = WorldObjectSize.Base_1X1;

        public Vector3 PinOffset;
        /// <summary>
        /// A 3D object's transform is in grid space; the others are mapped to 2D.
        /// </summary>
        public bool Is3D;

        /// <summary>
        /// (previous, new)
        /// </summary>
        public event Action<WorldObjectState, WorldObjectState> StateChanged;

        public IsoObjectModel IsoObjectModel => _isoObjectModel;

        public Point GridCoordinate
        {
            get { return _isoObjectModel.Coord; }
            set
            {
                _isoObjectModel.Coord = value;
                var p = new Vector3(value.x, value.y, value.z);
                transform.position = Is3D ? p : IsoUtils.Map3DTo2D(p);
            }
        }

        public Point BaseSize => _size.ToPoint();

        public Vector3 RealBaseSize()
        {
            var b = BaseSize;
            return new Vector3(b.x, b.y, b.z);
        }

        public WorldObjectState State
        {
            get { return _isoObjectModel.State; }
            set
            {
                var previous = _isoObjectModel.State;
                if (previous == value)
                    return;
                _isoObjectModel.State = value;
                StateChanged?.Invoke(previous, value);
            }
        }

        public SpriteRenderer GetSpriteRenderer()
        {
            return GetComponent<SpriteRenderer>();
        }
    }
}
