/*
 * Counts the hits on an enemy, spawns effects at the struck bone and picks AIMotor's reaction from
 * the hit count.
 */
using UnityEngine;

public class AIDamage : MonoBehaviour {

	AIMotor aiMotor;


	EffectSpawner  effectSpawner;


	int damageCount;


	void Start () {

		aiMotor = GetComponent<AIMotor>();
		effectSpawner = FindObjectOfType<EffectSpawner>();
	}
	
	public void DamageBy(GameObject bonePoint)
	{
		effectSpawner.SpawnEffect(bonePoint,0);


		effectSpawner.GroundBloodSplat(this.gameObject);



		// The count rises after this check, so hits one and two play the light hit, three to five
		// the big hit, and the sixth and later start death.
		if(damageCount>=2)
		{
			if(damageCount>4)
			{

				StartCoroutine( aiMotor.ApplyDeath());
			}
			else
			{
				StartCoroutine(aiMotor.ApplyBigHitAnimation());
			}
		}
		else
		{

			StartCoroutine(aiMotor.ApplyHitAnimation());
		}

		damageCount++;


	}

	void Update () {
		
	}
}
