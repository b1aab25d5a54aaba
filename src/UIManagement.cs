/*
 * Drives the menu screens. The scene starts paused at time scale zero, and Play resumes it, swaps
 * the main menu for the HUD and moves the audio from the ambient track to the soundtrack. Credits
 * and Back switch between the main menu and credits panels. Restart reloads the active scene by
 * name, and MainMenu hides the end-game panel. Each sound call looks up the AudioManager again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManagement : MonoBehaviour
{
    [SerializeField] private Button PlayButton;
    [SerializeField] private Button CreditsButton;
    [SerializeField] private Button QuitButton;
    [SerializeField] private Button MainMenuButton;
    [SerializeField] private Button RestartButton;
    [SerializeField] private GameObject MainMenuGO;
    [SerializeField] private GameObject CreditiMenu;
    [SerializeField] private GameObject HUD;
    [SerializeField] private GameObject EndGame;
   
    private void Start()
    {
        // Stops all time-scaled motion until Play sets the scale back to 1.
        Time.timeScale = 0f;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Play()
    {
        Time.timeScale = 1.0f;
        MainMenuGO.SetActive(false);
        HUD.SetActive(true);
        FindFirstObjectByType<AudioManager>().Stop("ambient");
        FindFirstObjectByType<AudioManager>().Play("Start");
        FindFirstObjectByType<AudioManager>().Play("soundtrack");
    }

    public void Credits()
    {
        FindFirstObjectByType<AudioManager>().Play("Credits");
        MainMenuGO.SetActive(false);
        CreditiMenu.SetActive(true);
        Debug.Log("Credits");
    }

    public void Back()
    {
        MainMenuGO.SetActive(true);
        CreditiMenu.SetActive(false);
    }

    public void Quit()
    {
        FindFirstObjectByType<AudioManager>().Play("Credits");
        Application.Quit();
        Debug.Log("Marco Ti amo!");
    }

    public void Restart()
    {

        FindFirstObjectByType<AudioManager>().Play("Credits");
        // Start runs again after the reload, so time is frozen at zero once more.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void MainMenu()
    {
        EndGame.SetActive(false);
        MainMenuGO.SetActive(true);
    }
}
