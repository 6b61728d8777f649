/*
 * Replaces a character with a ragdoll. LoadRagdoll spawns the ragdoll prefab, then copies
 * position, rotation and Rigidbody velocity from the live object into it, matching bones by child
 * name.
 */
using UnityEngine;

public class RagdollLoader : MonoBehaviour {

	public GameObject ragdollToLoad;
	private Vector3 velocityDamage;
    public string deadbodyRootName = "Root";
	void Start () {
		
	}

	public void LoadRagdoll(GameObject currentObj){
		GameObject g = Instantiate (ragdollToLoad);
		CopyTransformsRecurse (currentObj.transform, g);
	}
	void Update () {
		
	}

	/// <summary>
	/// Recurses over the ragdoll's hierarchy, not the source's. Each dst child is looked up by name
	/// among src's direct children, and a branch with no match keeps the prefab's own pose.
	/// </summary>
	public void CopyTransformsRecurse(Transform src, GameObject dst)
	{
		dst.transform.position = src.position;
		dst.transform.rotation = src.rotation;
		if (dst.GetComponent<Rigidbody>() && src.GetComponent<Rigidbody>())
		{
			dst.GetComponent<Rigidbody>().velocity = src.GetComponent<Rigidbody> ().velocity;
		}

        // Only the object named deadbodyRootName gets the impulse; velocityDamage is never
        // assigned here, so it stays zero.
        if (dst.name == deadbodyRootName && dst.GetComponent<Rigidbody>())
        {
            dst.GetComponent<Rigidbody>().AddForce(velocityDamage, ForceMode.Impulse);
        }
        foreach(Transform child in dst.transform)
		{
			var curSrc = src.Find(child.name);
			if (curSrc)
			{
				CopyTransformsRecurse(curSrc, child.gameObject);
			}
		}
	}
}
