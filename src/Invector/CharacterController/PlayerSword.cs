/*
 * Makes a weapon collider deal damage. It ignores collisions with its owner's collider, and on
 * trigger contact it damages any object carrying AIBones, but only while the root
 * ThirdPersonController reports isCombos.
 */
using UnityEngine;

namespace Invector.CharacterController
{
    public class PlayerSword : MonoBehaviour
    {
        public Collider playerCollider;
        void Awake()
        {
            Physics.IgnoreCollision(GetComponent<Collider>(), playerCollider);
        }

        void Start()
        {
        
        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnTriggerEnter(Collider col)
        {
		if (col.gameObject.GetComponent<AIBones> () && transform.root.GetComponent<ThirdPersonController>().isCombos()) {
                col.gameObject.GetComponent<AIBones>().MakeItDamage();
            }
        }
    }
}
