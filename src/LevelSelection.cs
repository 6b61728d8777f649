using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The level map: level icons open the Upgrade scene, the training button the training panel.
/// </summary>
public class LevelSelection : MonoBehaviour {

	public bool isLoadedTrainPanel;
	public GameObject trainMessage;
	public GUITexture trainBtn;
	public TrainingPanel trainingPanel;
	public Camera cam;

	void Start () {
		
	}

	/// <summary>
	/// The map's badge shows while a training is available.
	/// </summary>
	public void SetMessageTrain () {
		trainMessage.SetActive (PlayerPrefs.GetInt ("NoOfTraining") > 0);
	}

	void Update () {
		if (trainBtn.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0) && !isLoadedTrainPanel) {
			trainingPanel.EnterPanel ();
			isLoadedTrainPanel = true;
		}

		Check2DCollisionButton ();
	}

	void Check2DCollisionButton () {
		var hit = Physics2D.Raycast (cam.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);

		if (hit.collider != null && Input.GetMouseButtonDown (0) && hit.transform.tag == "LevelBtn") {
			PlayerPrefs.SetInt ("Level", int.Parse (hit.transform.name));
			SceneManager.LoadScene ("Upgrade");
		}
	}
}
