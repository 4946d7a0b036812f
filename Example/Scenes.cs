/*
 * Builds in code the objects each job needs and wires their fields, so the Program jobs and the
 * tests start from the same setups. Add makes a GameObject with one component. Set writes a field
 * by reflection, including private ones. The other methods put these together into the credits,
 * end-game, title, environment and post-processing setups. Singletons creates one object for each
 * type that has an instance field.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.Video;

/// <summary>
/// Builds in code the objects that each job's scene holds, with their inspector fields set as
/// Unity's scene loader would.
/// </summary>
public static class Scenes
{
    public static T Add<T>(string name = null) where T : Component, new()
    {
        // The GameObject is named after the component type unless a name is given, and the method
        // returns the new component.
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    }

    // Private [SerializeField] fields too, as the inspector sets them.
    public static void Set(object target, string field, object value)
    {
        // If no field has that name, GetField returns null and the SetValue call throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    public static ClearTesterSave TesterSave(string version)
    {
        ClearTesterSave wipe = Add<ClearTesterSave>();
        // The build version is set right after creation. SaveTests shows that a second run with
        // the same version leaves the saves alone.
        Set(wipe, "m_buildVersion", version);
        return wipe;
    }

    // The video's object starts hidden; its VideoPlayer plays when it is shown.
    static GameObject Video(double length)
    {
        GameObject video = new GameObject("Video");
        video.SetActive(false);
        video.AddComponent<VideoPlayer>().length = length;
        return video;
    }

    public static CreditsController Credits(string sceneToLoad, params double[] lengths)
    {
        CreditsController credits = Add<CreditsController>();
        credits.sceneToLoad = sceneToLoad;
        // One hidden video is made for each length, in the order given. No lengths gives an empty
        // array.
        credits.videoPlayer = lengths.Select(length => Video(length).GetComponent<VideoPlayer>()).ToArray();
        return credits;
    }

    // The mail goes to the replacements of the mail servers on this machine.
    public static SendGridController SendGrid(int smtpPort = 2525)
    {
        SendGridController sendGrid = Add<SendGridController>();
        // Mail goes to the loopback address on port 2525 by default. The tests pass ports they
        // found free.
        sendGrid.smtpHost = "127.0.0.1";
        sendGrid.smtpPort = smtpPort;
        return sendGrid;
    }

    public static EndGameVideoController EndGame(double videoLength, int smtpPort = 2525, int listPort = 8089)
    {
        EndGameVideoController endGame = Add<EndGameVideoController>();
        // The video object gets an OnlineVideoPlayer in addition to the VideoPlayer that Video
        // added.
        endGame.videoPlayer = Video(videoLength).AddComponent<OnlineVideoPlayer>();
        endGame.subscribeForm = new GameObject("Subscribe form");
        endGame.confirmationBackground = new GameObject("Confirmation background");
        endGame.confirmationPopup = new GameObject("Confirmation popup");
        endGame.sendGrid = SendGrid(smtpPort);
        // Only the port is filled in here; the "{1}" in the path stays as it is in the string.
        endGame.mailChimpUrl = "http://127.0.0.1:" + listPort + "/3.0/lists/{1}/members";
        return endGame;
    }

    public static LoadSceneLoader Title()
    {
        LoadSceneLoader title = Add<LoadSceneLoader>("Title");
        title.scene = new GameObject("Other screen");
        // The other screen starts hidden, so a change to it can be seen.
        title.scene.SetActive(false);
        return title;
    }

    // Every float of a look takes the value, every colour the colour, every vector the value on
    // each axis.
    static object Look(Type type, float value, Color color)
    {
        object look = Activator.CreateInstance(type);
        foreach (FieldInfo field in type.GetFields())
        {
            // Any field that is neither float nor Color gets a Vector3, so the look type may hold
            // only these three kinds. For example, a value of 0.01 gives (0.01, 0.01, 0.01).
            field.SetValue(look, field.FieldType == typeof(float) ? (object)value : field.FieldType == typeof(Color) ? color : new Vector3(value, value, value));
        }
        return look;
    }

    public static EnvironmentSettingsController Environment(bool veil)
    {
        PlayerAnimator player = Add<PlayerAnimator>("Player");
        player.veil = new GameObject("Veil");
        // The veil's active state comes from the flag. SceneTests shows that an active veil gives
        // the after look.
        player.veil.SetActive(veil);
        EnvironmentSettingsController environment = Add<EnvironmentSettingsController>();
        // The looks' type is a non-public nested type, so it is found by name.
        Type settings = typeof(EnvironmentSettingsController).GetNestedType("Settings", BindingFlags.NonPublic);
        // Fog runs from 0.01 in the before look to 0.05 in the after look, so a blend of 0.5 gives
        // 0.03.
        Set(environment, "before", Look(settings, 0.01f, new Color(0.5f, 0.6f, 0.7f)));
        Set(environment, "after", Look(settings, 0.05f, new Color(0.1f, 0.1f, 0.1f)));
        environment.sun = Add<Light>("Sun");
        environment.skyCamera = Add<Camera>("Sky camera");
        Renderer skybox = Add<Renderer>("Skybox");
        // The skybox gets its own material, so _Blend can be read back from it.
        skybox.sharedMaterial = new Material();
        environment.skybox = skybox.transform;
        environment.natureWaving = new Material();
        environment.buildingWaving = new Material();
        // One terrain with its own data, for the grass strength that ShowLook and the tests read.
        environment.terrains = new[] { Add<Terrain>() };
        environment.terrains[0].terrainData = new TerrainData();
        return environment;
    }

    public static PostProcessingController Saturation()
    {
        PostProcessVolume volume = Add<PostProcessVolume>();
        volume.profile = new PostProcessProfile();
        // The volume and its colour grading exist before the controller is added.
        volume.profile.settings.Add(new ColorGrading());
        return Add<PostProcessingController>();
    }

    // The scripts' singletons: each MonoBehaviour with a static instance, one object each.
    public static Type[] Singletons()
    {
        // Every type in the game's assembly that has a public field named instance is included.
        Type[] singletons = typeof(InstancesManager).Assembly.GetTypes().Where(type => type.GetField("instance") != null).ToArray();
        foreach (Type type in singletons)
        {
            // AddComponent<T> is called through reflection because the type is only known at run
            // time, with one new object per type.
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(new GameObject(type.Name), null);
        }
        return singletons;
    }
}
