using UnityEngine;

public class ScrollerviewAdjuster : MonoBehaviour {

    public GameObject scrollview;

    // Use this for initialization
    void Start() {
        // Runs once before the first frame; throws if scrollview is unassigned.
        scrollview.gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update() {

    }
}
