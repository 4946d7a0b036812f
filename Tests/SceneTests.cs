/*
 * Checks the scene scripts through setups from Scenes: the credits videos and music, the final
 * video and form, the title keys, the blend of environment looks, saturation, input sprites and
 * the clearing of singletons. Each test advances the engine with Frame, Run or a key press, then
 * asserts on the state it reads back.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Xunit;

public class SceneTests : SceneTest
{
    /// <summary>
    /// Null until a scene has loaded.
    /// </summary>
    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void CreditsPlayTheVideosInTurnWithMusicThenLoadTheScene()
    {
        // Two videos, of lengths 1 and 2.
        CreditsController credits = Scenes.Credits("Menu", 1, 2);
        Engine.Frame();
        Assert.True(credits.videoPlayer[0].isPlaying);
        // After one frame the first video and the credits music are both playing.
        Assert.Equal(("banquinho", true), (AudioController.music.clip.name, AudioController.music.isPlaying));

        // When the second video starts, the first is hidden and the music has stopped, but no
        // scene has loaded yet. The scene loads later.
        Assert.True(Engine.Run(() => credits.videoPlayer[1].isPlaying));
        Assert.False(credits.videoPlayer[0].gameObject.activeSelf);
        Assert.False(AudioController.music.isPlaying);
        Assert.Null(Scene);
        Assert.True(Engine.Run(() => Scene == "Menu"));
    }

    [Fact]
    public void OnlyTheFirstCreditVideoIsSkippedAndNoVideosLoadNothing()
    {
        CreditsController credits = Scenes.Credits("Menu", 5, 5);
        Engine.Frame();
        // The first Space skips to the second video. A second Space leaves it playing over three
        // frames.
        Engine.Press(KeyCode.Space);
        Engine.Frame();
        Assert.True(credits.videoPlayer[1].isPlaying);
        Engine.Press(KeyCode.Space);
        Engine.Run(() => false, 3);
        Assert.True(credits.videoPlayer[1].isPlaying);

        Engine.Reset();
        Scenes.Credits("Menu");
        Engine.Run(() => false, 10);
        Assert.Null(Scene);
        // With no videos, nothing loads and no music object is made. == is used so that Unity's
        // own null check decides.
        Assert.True(AudioController.music == null);
    }

    [Fact]
    public void FinalVideoPlaysMutedThenShowsTheFormAndFreesTheCursor()
    {
        EndGameVideoController endGame = Scenes.EndGame(1);
        endGame.videoUrl = "file-id";
        endGame.fromGoogleDrive = true;
        Cursor.lockState = CursorLockMode.Locked;
        endGame.CallFinalVideo();
        VideoPlayer video = endGame.videoPlayer.GetComponent<VideoPlayer>();
        // While the video plays, the listener volume is 0 and the form is hidden. A Drive file id
        // is added to the end of the URL.
        Assert.Equal((0f, true, false), (AudioListener.volume, video.isPlaying, endGame.subscribeForm.activeSelf));
        Assert.EndsWith("id=file-id", video.url);

        Assert.True(Engine.Run(() => endGame.subscribeForm.activeSelf));
        // When the form appears, the volume is back to 1 and the cursor is free.
        Assert.Equal((1f, CursorLockMode.None), (AudioListener.volume, Cursor.lockState));
    }

    [Fact]
    public void ReturnToMenuLoadsTheLoader()
    {
        Scenes.Add<EndGameVideoController>().ReturnToMenu();
        Assert.Equal("Loader", Scene);
    }

    [Fact]
    public void TitleLoadsTheStartSceneOnActionWithAJoystick()
    {
        // The pad is connected before the title is made. JoystickButton0, the Action button, then
        // loads the Loader scene.
        Engine.joysticks = new[] { "Gamepad" };
        Scenes.Title();
        Engine.Press(KeyCode.JoystickButton0);
        Engine.Frame();
        Assert.Equal("Loader", Scene);
    }

    [Fact]
    public void TitleEscapeShowsTheOtherScreenAndButtonsNeedAJoystick()
    {
        LoadSceneLoader title = Scenes.Title();
        // With no pad connected, JoystickButton1 does nothing.
        Engine.Press(KeyCode.JoystickButton1);
        Engine.Frame();
        Assert.True(title.gameObject.activeSelf);

        // Escape hides the title and shows the other screen, without loading a scene.
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal((false, true), (title.gameObject.activeSelf, title.scene.activeSelf));
        Assert.Null(Scene);
    }

    [Fact]
    public void EnvironmentBlendsTheLooksAndDestroyingBringsBackTheBefore()
    {
        EnvironmentSettingsController environment = Scenes.Environment(false);
        // Halfway between the looks: fog goes from 0.01 to 0.05, giving 0.03; blend is 0.5, and
        // grass is 0.03.
        environment.currentValue = 0.5f;
        Engine.Run(() => false, 3);
        Assert.Equal(0.03f, RenderSettings.fogDensity, 5);
        Assert.Equal(0.5f, environment.skybox.GetComponent<Renderer>().sharedMaterial.GetFloat("_Blend"));
        Assert.Equal(0.03f, environment.terrains[0].terrainData.wavingGrassStrength, 5);

        // Destroying the controller brings back fog of 0.01 with no further frame.
        UnityEngine.Object.Destroy(environment.gameObject);
        Assert.Equal(0.01f, RenderSettings.fogDensity, 5);
    }

    [Fact]
    public void TheVeilGivesTheAfterLook()
    {
        EnvironmentSettingsController environment = Scenes.Environment(true);
        // The skybox may be left unassigned.
        environment.skybox = null;
        Engine.Run(() => false, 3);
        // The veil drives the value to 1, which gives the after fog of 0.05.
        Assert.Equal(1, environment.currentValue);
        Assert.Equal(0.05f, RenderSettings.fogDensity, 5);
    }

    [Fact]
    public void SaturationFollowsTheClampedValue()
    {
        PostProcessingController postProcessing = Scenes.Saturation();
        Engine.Frame();
        UnityEngine.Object.FindObjectOfType<PostProcessVolume>().profile.TryGetSettings(out ColorGrading colorGrading);
        // The value is clamped to 0–1 and mapped to -60 + 50 × value. So 0.5 gives -35, 2 clamps
        // to 1 and gives -10, and -1 clamps to 0 and gives -60.
        foreach ((float value, float saturation) in new[] { (0.5f, -35f), (2f, -10f), (-1f, -60f) })
        {
            postProcessing.SetSaturationPercentage(value);
            Assert.Equal(saturation, colorGrading.saturation.value);
        }
    }

    [Fact]
    public void SpritesFollowTheJoystickAndAMissingSetGivesNull()
    {
        // Keyboard sprites are used while no pad is connected, and pad sprites once one is.
        InputSprites.Init();
        Assert.Equal("keyboard_6_RBLB", InputSprites.GetButtonSprite(InputSprites.ButtonsIndex.RBLB_BUTTON).name);
        Assert.Equal("keyboardTrimmed_6_RBLB", InputSprites.GetButtonSpriteTrimmed(InputSprites.ButtonsIndex.RBLB_BUTTON).name);
        Engine.joysticks = new[] { "Gamepad" };
        Assert.Equal("joystick_0_A", InputSprites.GetButtonSprite(InputSprites.ButtonsIndex.A_BUTTON).name);

        // An empty pad sprite array gives null instead of throwing.
        InputSprites.joystickButtonsSprites = new Sprite[0];
        Assert.Null(InputSprites.GetButtonSprite(InputSprites.ButtonsIndex.A_BUTTON));
    }

    [Fact]
    public void ClearInstancesForgetsEverySingleton()
    {
        // PlayerAnimator is left out of both checks.
        Type[] singletons = Scenes.Singletons().Where(type => type != typeof(PlayerAnimator)).ToArray();
        Assert.All(singletons, type => Assert.NotNull(type.GetField("instance").GetValue(null)));

        InstancesManager.ClearInstances();
        Assert.All(singletons, type => Assert.Null(type.GetField("instance").GetValue(null)));
    }
}
