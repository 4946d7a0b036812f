/*
 * Runs one named job from the command line against scenes built in code, then prints what changed.
 * The first argument picks the job, and the arguments after it carry its data. Most jobs build
 * their objects with Scenes, advance the engine with Engine.Frame or Engine.Run, and read the
 * results back from static state such as PlayerPrefs, DataManager, SceneManager and
 * RenderSettings. Watch prints a line each time a job's state string changes. SavedKeys, Scene,
 * ShowLook and ShowSingletons format the values that the jobs print.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Plays the host's part for one job: builds its scene, runs frames and prints what changed.
/// </summary>
public static class Program
{
    /// <summary>
    /// The switch has no default case, so a job name it does not know prints nothing. args[0] must
    /// exist, so at least one argument is required.
    /// </summary>
    public static void Main(string[] args)
    {
        // An argument that is exactly "joystick", anywhere in args, gives one connected pad named
        // Gamepad. Without it the joystick list is empty.
        Engine.joysticks = args.Contains("joystick") ? new[] { "Gamepad" } : new string[0];
        switch (args[0])
        {
            case "wipe-tester-save":
                // Keys are printed before and after one frame, so the output shows what the wipe
                // component removed when the frame let it act.
                Console.WriteLine("Saved keys: " + SavedKeys());
                Scenes.TesterSave(args[1]);
                Engine.Frame();
                Console.WriteLine("Saved keys left: " + SavedKeys());
                Console.WriteLine("Quality: " + QualitySettings.names[QualitySettings.GetQualityLevel()] + ", VSync count: " + QualitySettings.vSyncCount);
                break;
            case "credits":
                // Every argument after the job name except "skip" is a video length, parsed with
                // the current culture. For example, "credits 1 2 skip" gives lengths {1, 2}.
                CreditsController credits = Scenes.Credits("Menu", args.Skip(1).Where(arg => arg != "skip").Select(double.Parse).ToArray());
                if (args.Contains("skip"))
                {
                    // One frame runs before Space is pressed, so the credits have already started
                    // when the skip key arrives.
                    Engine.Frame();
                    Engine.Press(KeyCode.Space);
                }
                // Stops once any scene has loaded, or after at most 300 frames. FindIndex gives -1
                // while no visible video is playing.
                Watch(() => "video playing: " + Array.FindIndex(credits.videoPlayer, video => video.gameObject.activeSelf && video.isPlaying) + ", music: " + (AudioController.music != null && AudioController.music.isPlaying ? AudioController.music.clip.name : "none") + ", scene: " + Scene(), () => SceneManager.GetActiveScene().name != null, 300);
                break;
            case "save-game":
                float Number(int index) => float.Parse(args[index]);
                // Argument layout: 1 is the scene, 2–4 the position, 5 the day, 6 the distance
                // walked, 7 fatigue, 8–9 hunger and hydration, and 10–12 hours, minutes and
                // seconds. From 13 on come "id,count" items and "name=value" variables.
                DataManager.fadigue = Number(7);
                DataManager.SavePlayerData(Number(8), Number(9));
                DataManager.SaveSceneState(args[1], new Vector3(Number(2), Number(3), Number(4)), int.Parse(args[5]), Number(6));
                DataManager.SaveWeather(int.Parse(args[10]), int.Parse(args[11]), int.Parse(args[12]));
                // ToDictionary throws if the same item id appears twice. An argument that holds
                // both ',' and '=' is read by both filters.
                DataManager.SaveInventory(args.Skip(13).Where(arg => arg.Contains(',')).Select(arg => arg.Split(',')).ToDictionary(item => int.Parse(item[0]), item => int.Parse(item[1])));
                foreach (string[] variable in args.Skip(13).Where(arg => arg.Contains('=')).Select(arg => arg.Split('=')))
                {
                    DataManager.SetVariable(variable[0], variable[1]);
                }
                // All variables are set first and then written with a single save.
                DataManager.SaveVariables();
                Console.WriteLine("Saved keys: " + SavedKeys());
                break;
            case "load-game":
                DataManager.Load();
                Console.WriteLine("Scene " + DataManager.currentScene + " at " + DataManager.playerPosition + ", day " + DataManager.day + ", walked " + DataManager.distWalked);
                Console.WriteLine("Fatigue " + DataManager.fadigue + ", hunger " + DataManager.hunger + ", hydration " + DataManager.hydration);
                Console.WriteLine("Time " + DataManager.hours + ":" + DataManager.minutes + ":" + DataManager.seconds);
                Console.WriteLine("Inventory: " + string.Join(" ", DataManager.items.Select(item => item.Key + "," + item.Value)));
                // A null variable list prints as an empty list.
                Console.WriteLine("Variables: " + string.Join(" ", (DataManager.variablesList ?? new Dictionary<string, string>()).Select(variable => variable.Key + "=" + variable.Value)));
                break;
            case "save-button":
                // The write time before the click is compared with the write time after it, to
                // tell whether the click reached the file on disk.
                DateTime saved = File.GetLastWriteTimeUtc(PlayerPrefs.file);
                // The button name is parsed without regard to case, so "left" gives Left.
                Scenes.Add<SaveButton>().OnPointerClick(new PointerEventData { button = Enum.Parse<PointerEventData.InputButton>(args[1], true) });
                Console.WriteLine("Written to disk: " + (File.GetLastWriteTimeUtc(PlayerPrefs.file) != saved) + ", has prayed: " + SaveLoadManager.GetHasPrayed());
                break;
            case "erase-data":
                Scenes.Add<EraseData>();
                Engine.Frame();
                Console.WriteLine("Saved keys left: " + SavedKeys());
                break;
            case "final-video":
                // The end-game video is given a length of 3.
                EndGameVideoController endGame = Scenes.EndGame(3);
                endGame.videoUrl = args[1];
                endGame.fromGoogleDrive = args.Contains("drive");
                // The cursor is locked first, so the watched output can show whether the video's
                // end releases it.
                Cursor.lockState = CursorLockMode.Locked;
                endGame.CallFinalVideo();
                VideoPlayer player = endGame.videoPlayer.GetComponent<VideoPlayer>();
                // Watches until the subscribe form is shown, or for at most the default 5000
                // frames.
                Watch(() => "volume " + AudioListener.volume + ", video " + (player.isPlaying ? player.url : "stopped") + ", form shown: " + endGame.subscribeForm.activeSelf + ", cursor " + Cursor.lockState, () => endGame.subscribeForm.activeSelf);
                break;
            case "endgame-mail":
                EndGameVideoController form = Scenes.EndGame(0);
                InputField input = Scenes.Add<InputField>();
                input.text = args[1];
                form.SendEndGameMail(input);
                // Runs frames until the engine reports it is idle, so the mail's pending work can
                // finish.
                Engine.Run(() => Engine.idle);
                Console.WriteLine("Popup shown: " + form.confirmationPopup.activeSelf);
                break;
            case "send-mail":
                // Arguments after the sender that contain '@' are recipients. The rest are
                // attachment paths, and Except also drops repeated paths.
                string[] to = args.Skip(2).Where(arg => arg.Contains('@')).ToArray();
                Scenes.SendGrid().SendMail(args[1], "Game", to, "Mail from the game", "Sent from the game.", args.Skip(2).Except(to).Select(file => new Attachment(file)).ToArray());
                Engine.Run(() => Engine.idle);
                break;
            case "return-to-menu":
                Scenes.Add<EndGameVideoController>().ReturnToMenu();
                Console.WriteLine("Scene: " + Scene());
                break;
            case "title":
                LoadSceneLoader title = Scenes.Title();
                // The key is given by its enum name, for example "Escape" or "JoystickButton0".
                Engine.Press(Enum.Parse<KeyCode>(args[1]));
                Engine.Frame();
                Console.WriteLine("Scene: " + Scene() + ", title shown: " + title.gameObject.activeSelf + ", other screen shown: " + title.scene.activeSelf);
                break;
            case "environment":
                EnvironmentSettingsController environment = Scenes.Environment(args.Contains("veil"));
                environment.currentValue = float.Parse(args[1]);
                // The condition never returns true, so exactly the frame limit of three frames
                // runs.
                Engine.Run(() => false, 3);
                ShowLook(environment);
                UnityEngine.Object.Destroy(environment.gameObject);
                // Write rather than WriteLine keeps the look printed after destruction on the same
                // line as this prefix.
                Console.Write("Destroyed: ");
                ShowLook(environment);
                break;
            case "saturation":
                PostProcessingController postProcessing = Scenes.Saturation();
                // One frame runs before the saturation is set, so the controller is set up before
                // it is used.
                Engine.Frame();
                postProcessing.SetSaturationPercentage(float.Parse(args[1]));
                UnityEngine.Object.FindObjectOfType<PostProcessVolume>().profile.TryGetSettings(out ColorGrading colorGrading);
                Console.WriteLine("Saturation: " + colorGrading.saturation.value);
                break;
            case "sprites":
                foreach (InputSprites.ButtonsIndex button in Enum.GetValues<InputSprites.ButtonsIndex>())
                {
                    // ?. prints an empty name when a sprite is missing, instead of throwing.
                    Console.WriteLine(button + ": " + InputSprites.GetButtonSprite(button)?.name + ", trimmed " + InputSprites.GetButtonSpriteTrimmed(button)?.name);
                }
                break;
            case "clear-instances":
                Type[] singletons = Scenes.Singletons();
                // The singleton fields are printed before and after the clear, so the output shows
                // which of them the clear emptied.
                ShowSingletons(singletons);
                InstancesManager.ClearInstances();
                ShowSingletons(singletons);
                break;
        }
    }

    static string SavedKeys()
    {
        // Keys are sorted so that the output does not depend on the store's order.
        return string.Join(" ", PlayerPrefs.keys.Order());
    }

    static string Scene()
    {
        // The active scene's name is null until a scene has loaded.
        return SceneManager.GetActiveScene().name ?? "none loaded";
    }

    // Runs frames until the job is done, printing the state each time it changes.
    static void Watch(Func<string> state, Func<bool> done, int frames = 5000)
    {
        // shown starts as null, and a string built by concatenation is never null, so the first
        // frame always prints.
        string shown = null;
        Engine.Run(() =>
        {
            if (state() != shown)
            {
                // state is called again here, so the printed value comes from this second call.
                shown = state();
                Console.WriteLine("[" + Engine.time.ToString("0.0") + "s] " + shown);
            }
            // done is checked after printing, so the state on the frame that ends the job is
            // shown.
            return done();
        }, frames);
    }

    /// <summary>
    /// Reads the global fog, the sun colour, the sky camera colour, the skybox transform and its
    /// material's _Blend, both waving materials' _ShakeTime and the first terrain's grass strength.
    /// There must be at least one terrain.
    /// </summary>
    static void ShowLook(EnvironmentSettingsController look)
    {
        Console.WriteLine("fog " + RenderSettings.fogDensity + " " + RenderSettings.fogColor + ", sun " + look.sun.color + ", sky " + look.skyCamera.backgroundColor
            + ", skybox at " + look.skybox.localPosition + " turned " + look.skybox.rotation.eulerAngles + " scaled " + look.skybox.localScale + " blend " + look.skybox.GetComponent<Renderer>().sharedMaterial.GetFloat("_Blend")
            + ", nature shake " + look.natureWaving.GetFloat("_ShakeTime") + ", building shake " + look.buildingWaving.GetFloat("_ShakeTime") + ", grass " + look.terrains[0].terrainData.wavingGrassStrength);
    }

    static void ShowSingletons(Type[] singletons)
    {
        // Lists the types whose public static instance field currently holds a non-null value.
        Console.WriteLine("Set: " + string.Join(" ", singletons.Where(type => type.GetField("instance").GetValue(null) != null).Select(type => type.Name)));
    }
}
