/*
 * When a collider whose root is tagged "Player" enters the trigger, the objects in objectToEnable
 * are activated one by one, 0.1 seconds apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerEnabler : MonoBehaviour {
    bool isEnable;

    public GameObject[] objectToEnable;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		
	}


	void OnTriggerEnter(Collider col){

		if (col.transform.root.tag == "Player" && !isEnable) {

			StartCoroutine (EnableAllObject ());

		}



	}


	IEnumerator EnableAllObject(){

		for (int i = 0; i < objectToEnable.Length; i++) {

			yield return new WaitForSeconds (.1f);
			objectToEnable [i].SetActive (true);
		}
        // The flag is set only after the last object. If the player enters again before then, a
        // second sequence starts; with 5 objects that window lasts 0.5 seconds.
        isEnable = true;

	}

}
