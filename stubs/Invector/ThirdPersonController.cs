// Stand-in for the Invector third-person controller on the player: the attack input (press Player Attack)
// and the player's death (press Player Die), whose event the scene wires to GameManager.
using System;
using UnityEngine;

namespace Invector.CharacterController
{
	public class ThirdPersonController : MonoBehaviour
	{
		public float attackLength = 1;
		public Action onDead;
		float attackEnds = -1;

		/// <summary>True while the player's attack lasts.</summary>
		public bool isCombos() { return Time.time < attackEnds; }

		void Attack() { attackEnds = Time.time + attackLength; }

		void Die()
		{
			if (onDead != null) onDead();
		}
	}
}
