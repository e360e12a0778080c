/*
 * Spawns visitor objects into the world on a repeating timer, stops while camera rendering is
 * paused, and caps the count by road size.
 */
using UnityEngine;

namespace Dratania
{
	public class Visitors : MonoBehaviour
	{
		public GameObject visitorPrefab;
		public Vector3 SpawnPosition = new Vector3(0.5f, 0f, 0.5f);
		public int MinXPLevel = 2;
		public int MaxVisitors = 50;

		private World _world;
		private bool _pause;
		
		private int _numVisitors;
		
		void Start()
		{
			_world = Singleton<World>.Instance;
			// First spawn attempt comes after 3 seconds, then every 10. The method is found by its
			// string name, so renaming it stops spawning without error.
			InvokeRepeating("SpawnNewVisitor", 3f, 10f);
			CameraController.OnPauseRendering += PauseSpawning;
			CameraController.OnResumeRendering += ResumeSpawning;
		}
		private void OnDestroy()
		{
			CameraController.OnPauseRendering -= PauseSpawning;
			CameraController.OnResumeRendering -= ResumeSpawning;
		}
		private void PauseSpawning()
		{
			_pause = true;
		}
		private void ResumeSpawning()
		{
			_pause = false;	
		}

		private void SpawnNewVisitor()
		{
			// For example, 35 road tiles allow at most 3 visitors.
			if (_pause || _world.RoadTilesAmount < 10 || !GameSystem.ProgressionController.GetVisitorsEnabled() || 
				_numVisitors >= Mathf.Min(MaxVisitors, Mathf.FloorToInt(_world.RoadTilesAmount / 10)))
				return;
			
			_world.Add3D(SpawnPosition, visitorPrefab, false);
			_numVisitors++;
		}
	}
}
