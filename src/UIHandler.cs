using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The gameplay screen's handler for the timer: time over ends the episode as failed, the way a
/// crash does in LimitOut.
/// </summary>
public class UIHandler : MonoBehaviour
{
    public void TimeOver()
    {
        PlayerPrefs.SetString("GameOver", "Crashed");
        SceneManager.LoadSceneAsync("GameOver");
    }
}
