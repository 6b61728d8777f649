/*
 * Drives a timed loading bar before a level scene loads. StartLoadingProgress starts a coroutine
 * that empties the Image fill and picks a scene number from the saved "Level" preference. After a
 * pause it fills the bar in 120 steps, updates percentText, and on the last step loads "Level"
 * plus that number. barImage is fetched from this GameObject in Start, so the coroutine relies on
 * Start having run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class StartLoading : MonoBehaviour
{

    Image barImage;
    int sceneNo;
    public Text percentText;



    // Use this for initialization
    void Start()
    {

        barImage = GetComponent<Image>();


    }







    /// <summary>
    /// Levels map to four scenes in pairs that repeat every eight levels: 1–2 give 1, 3–4 give 2,
    /// 5–6 give 3, 7–8 give 4, then again from 9 and from 17, and 60 gives 1. A level with no case
    /// leaves sceneNo unchanged, which is 0 if it was never set.
    /// </summary>
    private void SetScene()
    {
        switch (PlayerPrefs.GetInt("Level"))
        {

            case 1:
                sceneNo = 1;
                break;
            case 2:
                sceneNo = 1;
                break;
            case 3:
                sceneNo = 2;
                break;
            case 4:
                sceneNo = 2;
                break;
            case 5:
                sceneNo = 3;
                break;
            case 6:
                sceneNo = 3;
                break;
            case 7:
                sceneNo = 4;
                break;
            case 8:
                sceneNo = 4;
                break;
            case 9:
                sceneNo = 1;
                break;
            case 10:
                sceneNo = 1;
                break;
            case 11:
                sceneNo = 2;
                break;
            case 12:
                sceneNo = 2;
                break;
            case 13:
                sceneNo = 3;
                break;
            case 14:
                sceneNo = 3;
                break;
            case 15:
                sceneNo = 4;
                break;
            case 16:
                sceneNo = 4;
                break;
            case 17:
                sceneNo = 1;
                break;
            case 18:
                sceneNo = 1;
                break;
            case 19:
                sceneNo = 2;
                break;
            case 20:
                sceneNo = 2;
                break;
            case 21:
                sceneNo = 3;
                break;
            case 22:
                sceneNo = 3;
                break;
            case 23:
                sceneNo = 4;
                break;
            case 60:
                sceneNo = 1;
                break;

        }

    }




    // Update is called once per frame
    void Update()
    {

    }




    /// <summary>
    /// Each call starts another coroutine, so two calls would both add to the same fill and both
    /// load a scene.
    /// </summary>
    public void StartLoadingProgress()
    {
        StartCoroutine(StartNow());
    }




    IEnumerator StartNow()
    {

        barImage.fillAmount = 0;
        SetScene();
        // The bar waits 1.65 seconds before counting, and the fill is reset again after the wait.
        yield return new WaitForSeconds(1.65f);
        barImage.fillAmount = 0;

        // Image clamps fillAmount to 0..1, so 120 steps of 0.01 fill the bar at step 100, and the
        // text then stays at 100 % for the last 20 steps, about 0.5 seconds.
        for (int i = 0; i < 120; i++)
        {
            yield return new WaitForSeconds(0.025f);
            barImage.fillAmount = 0.01f + barImage.fillAmount;
            float per = barImage.fillAmount * 100f;

            // Rounded, as the summed steps fall just short of whole percents.
            percentText.text = Mathf.RoundToInt(per) + " %";

            // Loading happens on the final pass, i == 119, about 1.65 + 120 × 0.025 = 4.65 seconds
            // of scaled time after the call.
            if (i == 119)
            {
                SceneManager.LoadScene("Level" + sceneNo);
            }

        }

    }
}
