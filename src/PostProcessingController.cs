/*
 * Finds a PostProcessVolume in the scene and maps a 0 to 1 value onto its ColorGrading saturation.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class PostProcessingController : MonoBehaviour
{
    PostProcessVolume postProcessVolume;
    ColorGrading colorGrading;
    float initialSaturation;
    void Awake()
    {
        postProcessVolume = FindObjectOfType<PostProcessVolume>();
    }

    void Start()
    {
        postProcessVolume.profile.TryGetSettings<ColorGrading>(out colorGrading);
        initialSaturation = colorGrading.saturation.value;
    }

    public void SetSaturationPercentage(float value)
    {
        value = 1f - Mathf.Clamp(value, 0f, 1f);
        // The value is clamped and inverted: 1 gives -10, 0 gives -60 and 0.5 gives -35.
        colorGrading.saturation.value = -50f * value - 10;
    }
}
