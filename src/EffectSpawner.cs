using UnityEngine;

public class EffectSpawner : MonoBehaviour {

	public GameObject[] effects;
	public GameObject bloodSplat;
	public float effectLife = 1.5f;

	void Start () {
		
	}

	/// <summary>
	/// Puts a copy of effects[index] at the bone, removed after effectLife seconds.
	/// </summary>
	public void SpawnEffect(GameObject bone, int index){
		GameObject effect = Instantiate (effects [index]);
		effect.transform.position = bone.transform.position;
		Destroy (effect, effectLife);
	}

	/// <summary>
	/// Puts a blood splat on the ground under the enemy, removed after effectLife seconds.
	/// </summary>
	public void GroundBloodSplat(GameObject enemy){
		GameObject splat = Instantiate (bloodSplat);
		splat.transform.position = new Vector3 (enemy.transform.position.x, 0, enemy.transform.position.z);
		Destroy (splat, effectLife);
	}

	void Update () {
		
	}
}
