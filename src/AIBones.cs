/*
 * Passes a hit on this bone object to the AIDamage on Parentobj, with this bone as the hit point.
 */
using UnityEngine;

public class AIBones : MonoBehaviour {

	public GameObject Parentobj;
	

	void Start () {
	
	}
	
	public void MakeItDamage()
	{
		Parentobj.GetComponent<AIDamage>().DamageBy(this.gameObject);
	}

	void Update () {
		
	}
}
