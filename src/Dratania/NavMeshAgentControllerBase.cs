/*
 * Each frame moves toward the target's current position at _speed units per second, so a moving
 * target is followed. It raises OnReachedDestination once on arrival.
 */
using System;
using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// Walks its transform straight to a target's position.
    /// </summary>
    public class NavMeshAgentControllerBase : MonoBehaviour
    {
        [SerializeField]
        private float _speed = 1f;

        private Transform _target;

        public event Action OnReachedDestination;

        public void MoveToObject(IsoObject target)
        {
            _target = target.transform;
        }

        public void MoveToObjectInstant(IsoObject target)
        {
            // Clearing the target means an instant move never raises OnReachedDestination.
            _target = null;
            transform.position = target.transform.position;
        }

        private void Update()
        {
            if (_target == null)
                return;

            // MoveTowards never overshoots. Example: speed 1 at 60 frames per second moves 1/60
            // unit per frame.
            transform.position = Vector3.MoveTowards(transform.position, _target.position, _speed * Time.deltaTime);
            // When the target is within one step, MoveTowards returns the target itself, so this
            // comparison is met on arrival.
            if (transform.position != _target.position)
                return;

            _target = null;
            OnReachedDestination?.Invoke();
        }
    }
}
