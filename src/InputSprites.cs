using UnityEngine.UI;
using UnityEngine;

public class InputSprites
{
    //! Sprites paths.
    static string joystickSpritesPath = "InputSprites/joystick";
    static string keyboardSpritesPath = "InputSprites/keyboard";
    /// <summary>
    /// The trimmed paths must hold one sprite per ButtonsIndex value, in the same order as the
    /// full-size sets.
    /// </summary>
    static string joystickTrimmedspritesPath = "InputSprites/joystickTrimmed";
    static string keyboardTrimmedSpritesPath = "InputSprites/keyboardTrimmed";

    //! Buttons index.
    public enum ButtonsIndex
    {
        //! A_BUTTON = 0.
        A_BUTTON,
        //! B_BUTTON= 1.
        B_BUTTON,
        //! X_BUTTON= 2.
        X_BUTTON,
        //! Y_BUTTON= 3.
        Y_BUTTON,
        //! START_BUTTON= 4.
        START_BUTTON,
        //! NAVIGATION_BUTTON= 5.
        NAVIGATION_BUTTON,
        //! RBLB_BUTTON = 6.
        RBLB_BUTTON,
    };

    //! Joystick buttons sprites.
    public static Sprite[] joystickButtonsSprites;
    //! Keyboard buttons sprites.
    public static Sprite[] keyboardButtonsSprites;
    //! Joystick buttons trimmed sprites.
    public static Sprite[] joystickButtonsTrimmedSprites;
    //! Keyboard buttons trimmed sprites.
    public static Sprite[] keyboardButtonsTrimmedSprites;

    //! True initialize.
    private static bool initialized = false;

    //! Initializing all static variables
    /*! In this method all static variables are initialized for easier access.*/
    public static void Init()
    {
        Debug.Log("Init");
        // joystick sprites
        joystickButtonsSprites = Resources.LoadAll<Sprite>(joystickSpritesPath);

        // keyboard sprites
        keyboardButtonsSprites = Resources.LoadAll<Sprite>(keyboardSpritesPath);

        // joystick trimmed sprites
        joystickButtonsTrimmedSprites = Resources.LoadAll<Sprite>(joystickTrimmedspritesPath);

        // keyboard trimmed sprites
        keyboardButtonsTrimmedSprites= Resources.LoadAll<Sprite>(keyboardTrimmedSpritesPath);

        // The load runs once. Later calls reuse these arrays even if sprites are added under the
        // paths afterwards.
        initialized = true;
    }

    //! Prints sprites' names.
    /*! This is a debug method to print all sprites titles in a sprite array in the console log.*/
    private static void PrintSpritesNames(Sprite[] array)
    {
        string temp = string.Empty;
        // Each name is followed by a space, so the logged line ends with a trailing space.
        for (int i = 0; i < array.Length; i++)temp += array[i].name + " ";
        Debug.Log(temp);
    }

    //! Gets button sprite.
    /*! Gets button sprite for the InputSprites class.
     * \param button Receives a button regarding the ButtonsIndex enum.
     * 
     * \return Return a Sprite
     * */
    public static Sprite GetButtonSprite(ButtonsIndex button)
    {
        // Loading is lazy, so the first lookup pays the cost of loading all four sets.
        if (!initialized)Init();

        //! Get joystick's buttons
        if (InputController.HasJoystick())
        {
            // An empty array means nothing was found at the path, since Resources.LoadAll returns
            // an empty array rather than null in that case. Callers then get null and must handle
            // a missing icon.
            if (joystickButtonsSprites.Length > 0)
            {
                // The enum value is used directly as the array index, so the sprites under this
                // path must sort so that A_BUTTON is element 0 through RBLB_BUTTON at 6. A
                // non-empty set with fewer than seven sprites throws IndexOutOfRangeException for
                // the higher buttons.
                return joystickButtonsSprites[(int)button];
            }
            else
            {
                Debug.Log("Joystick buttons sprites must be initialized.");
                return null;
            }

        }
        else
        {
            //! Get keyboard buttons.
            if (keyboardButtonsSprites.Length > 0)
            {
                return keyboardButtonsSprites[(int)button];
            }
            else
            {
                Debug.Log("Keyboard buttons sprites must be initialized.");
                return null;
            }
        }
    }

    //! Gets button sprites trimmed.
    /*! Gets button sprite trimmed for the InputSprites class.
     * \param button Receives a button regarding the ButtonsIndex enum.
     * 
     * \return Return a Sprite
     * */
    public static Sprite GetButtonSpriteTrimmed(ButtonsIndex button)
    {
        if (!initialized) Init();

        //! Get joystick's buttons
        if (InputController.HasJoystick())
        {
            if (joystickButtonsTrimmedSprites.Length > 0)
            {
                // As in GetButtonSprite, this relies on the trimmed set having the same order and
                // count as ButtonsIndex.
                return joystickButtonsTrimmedSprites[(int)button];
            }
            else
            {
                Debug.Log("Joystick buttons trimmed sprites must be initialized.");
                return null;
            }

        }
        else
        {
            //! Get keyboard buttons.
            if (keyboardButtonsTrimmedSprites.Length > 0)
            {
                return keyboardButtonsTrimmedSprites[(int)button];
            }
            else
            {
                Debug.Log("Keyboard buttons trimmed sprites must be initialized.");
                return null;
            }
        }
    }
}
