/*
 * Waits for the first confirm or cancel press. Action on a joystick or E loads startScene, while
 * Cancel or Escape shows the scene object and hides this one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneLoader : MonoBehaviour
{
    public GameObject scene;
    bool verifyingInputs = true;
    public string startScene = "Loader";
    private void Awake()
    {
        // Initialize runs in Awake, so InputController is ready before the first Update polls it.
        InputController.Initialize();
    }

    void Update()
    {
        if (verifyingInputs)
        {
            bool hasJoystick = InputController.HasJoystick();
            if ((hasJoystick && InputController.GetKeyDown(keyType.Action)) || Input.GetKeyDown(KeyCode.E))
            {
                // This is cleared first, so later presses are ignored.
                verifyingInputs = false;
                Load();
            }
            else if ((hasJoystick && InputController.GetKeyDown(keyType.Cancel)) || Input.GetKeyDown(KeyCode.Escape))
            {
                verifyingInputs = false;
                scene.SetActive(true);
                gameObject.SetActive(false);

            }
        }
    }

    public void Load()
    {
        SceneManager.LoadScene(startScene);
    }
}
