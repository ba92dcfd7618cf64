using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelChanger : MonoBehaviour
{
    public AudioClip mibebex;
    public AudioClip lanvira;
    public Animator animator; // Animator thats handle animation play and transition between animations
    public Camera mainCamera;
    private int levelToLoad = 1;

    void Update()
    {

    }

    public void FadeToLevel(int level) // this method can be called to switch level
    {
        levelToLoad = level;
        // Only starts the fade animation; the scene change happens in OnFadeComplete.
        animator.SetTrigger("fadeout"); // switch an Trigger so that animation starts transition
    }

    void play3lanviRa()
    {
        AudioSource.PlayClipAtPoint(lanvira, mainCamera.transform.position, 0.75f);
    }

    void play3lanviRa2()
    {
        AudioSource.PlayClipAtPoint(lanvira, mainCamera.transform.position, 0.75f);
    }

    void play3lanviRa3()
    {
        AudioSource.PlayClipAtPoint(lanvira, mainCamera.transform.position, 0.75f);
    }

    void playGarbemexLogo()
    {
        // Spawns a one-shot audio source at the camera's position at 0.75 volume.
        AudioSource.PlayClipAtPoint(mibebex, mainCamera.transform.position, 0.75f);
    }

    public void OnFadeComplete()
    {
        // Loads the level given to FadeToLevel (build index 1 until then).
        SceneManager.LoadScene(levelToLoad);
    }
}
