/*
 * Flashes every listed skinned mesh on and off in 0.2 s steps once BlinkTheSkinObj is called;
 * AIMotor calls it when an enemy dies.
 */
using UnityEngine;
using System.Collections;

public class AIBlinkAnimation : MonoBehaviour {

	public SkinnedMeshRenderer[] aiskin;


	void Start () {
		
	}
	
	public void BlinkTheSkinObj()
	{
		StartCoroutine(StartBlinking());
	}
	
	IEnumerator StartBlinking()
	{

		for(int i=0;i<aiskin.Length;i++)
		{
			aiskin[i].enabled=true;
		}

		yield return new WaitForSeconds(0.2f);

		for(int i=0;i<aiskin.Length;i++)
		{
			aiskin[i].enabled=false;
		}

		yield return new WaitForSeconds(0.2f);

		// Restarts itself, so the blinking goes on until the object is destroyed, and each call to
		// BlinkTheSkinObj adds another loop.
		StartCoroutine(StartBlinking());
	}
	
	void Update () {
		
	}
}
