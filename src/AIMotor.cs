/*
 * Drives an enemy toward the player with a NavMeshAgent, switching the Animator's "Index"
 * parameter between states and running hits, attacks and death as coroutines. Start detaches the
 * object from its parent and waits one second in StartAi before the chase begins, while Update
 * keeps looking for the player until one exists. The isInAttacking flag is set by hits, attacks
 * and death; it stops the agent near the player and blocks a new attack from starting. ApplyDeath
 * reports the kill to GameManager once, then starts blinking and destroys the object after four
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class AIMotor : MonoBehaviour {


	GameObject PlayerObj;
	public float minDis =2;
	NavMeshAgent AiAgent;
	
	ObjectSpawner objectSpawner;
	bool isStarted;
	GameManager gameManager;

	public bool isDeath;
	bool isInAttacking;
	public bool isInAttackTransition;//attack aninmation
	void Start () {
		transform.parent = null;
		objectSpawner = FindObjectOfType<ObjectSpawner>();
		AiAgent = GetComponent<NavMeshAgent>();


		gameManager = FindObjectOfType<GameManager>();

		
		FindPlayer();

		StartCoroutine(StartAi());
	}

	IEnumerator StartAi()
	{

		yield return new WaitForSeconds(1);

		isStarted =true;
		

		if(PlayerObj) { AiAgent.SetDestination(PlayerObj.transform.position);}
	}

	void FindPlayer()
	{

		// Index is -2 while no player is found and -1 once one is, the same value that is set
		// while chasing.
		GetComponent<Animator>().SetInteger("Index",-2);

		if(FindObjectOfType<PlayerME>())
		{
			GetComponent<Animator>().SetInteger("Index",-1);
			// Targets the root object of the PlayerME, so the agent follows the whole player
			// hierarchy.
			PlayerObj =   FindObjectOfType<PlayerME>().transform.root.gameObject;
		}
	}

	void Update () {

		if(!PlayerObj){ FindPlayer(); }

		if(PlayerObj && !isDeath && isStarted)
		{MoveToNearPlayer(); }
	}

	public IEnumerator ApplyDeath()
	{
		isInAttacking = true;
		GetComponent<Animator>().SetInteger("Index",4);

		// isDeath lets the treasure drop and the kill count happen only once, even when further
		// hits call ApplyDeath again.
		if(!isDeath)
		{
			objectSpawner.LoadTreasure(this.gameObject);
			gameManager.noOfEnemyKilled++;
			gameManager.CheckForLevelComplete();

			GetComponent<AIBlinkAnimation>().BlinkTheSkinObj();

			Destroy(this.gameObject,4);
			isDeath =true;
			
		}

		yield return new WaitForSeconds(1.5f);

	}

	public IEnumerator  ApplyBigHitAnimation(){

			if(PlayerPrefs.GetString("Sound")=="ON")
			{
				GetComponent<AudioSource>().Play();
			}


		isInAttacking = true;
		GetComponent<Animator>().SetInteger("Index",3);
		yield return new WaitForSeconds(1.5f);
		// A death during the hit keeps its animation.
		if(!isDeath) GetComponent<Animator>().SetInteger("Index",0);
		isInAttacking = false;

	}

	public IEnumerator  ApplyHitAnimation(){

			if(PlayerPrefs.GetString("Sound")=="ON")
			{
				GetComponent<AudioSource>().Play();
			}


		isInAttacking = true;
		GetComponent<Animator>().SetInteger("Index",2);
		yield return new WaitForSeconds(1.5f);
		// A death during the hit keeps its animation.
		if(!isDeath) GetComponent<Animator>().SetInteger("Index",0);
		isInAttacking = false;
	}

	void MoveToNearPlayer()
	{
		// The agent holds still only when it is busy and within minDis; otherwise it chases at 3.5
		// and sets Index to -1, which replaces a running hit animation once the enemy is out of
		// range.
		if(isInAttacking && AiAgent.remainingDistance <=minDis){
			AiAgent.speed = 0;
		}else{
			AiAgent.speed = 3.5f;
			AiAgent.SetDestination(PlayerObj.transform.position);
			GetComponent<Animator>().SetInteger("Index",-1);



		}

		// Faces the player only while more than 1.2 units of path remain.
		if(AiAgent.remainingDistance > 1.2f) transform.LookAt(PlayerObj.transform);


		if(AiAgent.isActiveAndEnabled && AiAgent.remainingDistance <= minDis && !isInAttacking)
		{
			StartCoroutine(AttackPlayer());
		}
		
	}

	IEnumerator AttackPlayer()
	{
		

		// Checks the distance again; if the player has moved out of range, it clears the flags and
		// goes back to the chase instead of attacking.
		if(AiAgent.remainingDistance <=minDis)
		{
			isInAttackTransition =true;
			isInAttacking = true;
			GetComponent<Animator>().SetInteger("Index",1);

			yield return new WaitForSeconds(2.5f);

			GetComponent<Animator>().SetInteger("Index",0);
			isInAttacking =false;
			isInAttackTransition =false;
		}else{
			
			
			isInAttackTransition =false;
			isInAttacking =false;

			AiAgent.SetDestination(PlayerObj.transform.position);
			GetComponent<Animator>().SetInteger("Index",0);

		}


	}

}
