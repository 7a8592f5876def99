/*
 * Spawns copies of the Enemy prefab forever, waiting a new random delay between MinSpawnWait and
 * MaxSpawnWait before each one.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawner : MonoBehaviour {
	public GameObject Enemy;
	private float SpawnWait;
	public float MaxSpawnWait;
	public float MinSpawnWait;
	public Transform SpawnPossition;

	void Start () {
		// With no spawn point assigned, enemies appear at this spawner's own position and
		// rotation.
		if(SpawnPossition == null){
			SpawnPossition = transform;
		}
		StartCoroutine (Spawner ());

	}

	void Update () {

	}

	IEnumerator Spawner(){
		while (true) {
			SetRandomSpawnWait();
			yield return new WaitForSeconds(SpawnWait);
			Instantiate(Enemy, SpawnPossition.position, SpawnPossition.rotation);
		}
	}

	void SetRandomSpawnWait(){
		SpawnWait = Random.Range (MinSpawnWait, MaxSpawnWait);
	}
}
