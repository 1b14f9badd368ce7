/*
 * Loads LevelName in the background with activation held back, and each frame shows the progress
 * on a slider and as percentage text. At 0.9 progress, where a held load stops, Update fills the
 * bar, restores the time scale and lets the scene activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingManager : MonoBehaviour {

	public string LevelName;
	public Slider loadingSlider;
	public Text loadingText;
    public GameObject PleaseWaitText;
    public GameObject PlayButton;
    AsyncOperation asyncOper;
    float num;
    private void Awake()
    {
        PleaseWaitText.SetActive(true);
        PlayButton.SetActive(false);
    }
    private void Start()
    {
        startLoading();
    }

    public void startLoading()
    {
     StartCoroutine(load());
    }

    IEnumerator load()
    {
         asyncOper = Application.LoadLevelAsync(LevelName);

         // With activation held, progress stops at 0.9, and the yield does not finish until
         // ActivateScene allows it.
         asyncOper.allowSceneActivation = false;

        yield return asyncOper;

    }

   public void ActivateScene()
    {
        asyncOper.allowSceneActivation = true;
    }

    void Update()
    {
        loadingSlider.value = asyncOper.progress;
        if (asyncOper.progress >= 0.9f)
        {
             loadingSlider.value = 1;
            Debug.Log("Loading");
             PleaseWaitText.SetActive(false);
            Time.timeScale = 1.0f;
            ActivateScene();
        }
        num = loadingSlider.value * 100;
        loadingText.text = "Loading " + Mathf.Ceil(num) + " %";
    }

    public void PlayButtonOnClick()
    {
        Time.timeScale = 1.0f;
        ActivateScene();
    }
}
