/*
 * Blends fog, sun and sky-camera colours, the skybox transform and blend, wind parameters on two
 * materials, and terrain grass waving between the before and after settings by currentValue.
 * Update reapplies only when the value changes, and it also runs in edit mode because of
 * ExecuteInEditMode. Start sets the full blend if PlayerAnimator reports a veil, and OnDestroy
 * returns everything to before.
 */
using System;
using UnityEngine;


[ExecuteInEditMode]
public class EnvironmentSettingsController : MonoBehaviour
{
    [Serializable]
    struct Settings
    {
        public float fogDensity;
        public Color fogColor;
        public Color sunColor;
        public Color skycameraBackgroundColor;
        public Vector3 skyboxPosition;
        public Vector3 skyboxRotation;
        public Vector3 skyboxScale;

        public float natureShakeTime;
        public float natureShakeWindSpeed;
        public float natureShakeBending;

        public float buildingShakeTime;
        public float buildingShakeWindSpeed;
        public float buildingShakeBending;

        public float grassWindSpeed;
        public float GrassWindSize;
        public float GrassWindBending;
    }

    /// <summary>
    /// These are the endpoints of every blend: 0 applies before, 1 applies after, and 0.5 gives the
    /// midpoint, so a fog density of 0.01 and 0.03 yields 0.02.
    /// </summary>
    [SerializeField] private Settings before;
    [SerializeField] private Settings after;

    [Range(0.0f, 1.0f)]
    public float currentValue;
    /// <summary>
    /// This is the last applied value. It starts at 0, so a currentValue of 0 triggers no update.
    /// </summary>
    float previousValue;

    public Light sun;
    public Camera skyCamera;
    public Transform skybox;
    Material skyboxMaterial;
    public Material natureWaving;
    public Material buildingWaving;

    public Terrain[] terrains;
    // Start is called before the first frame update
    System.Collections.IEnumerator Start()
    {
        if (skybox != null)
        {
            skyboxMaterial = skybox.GetComponent<Renderer>().sharedMaterial;
        }
        yield return new WaitForEndOfFrame();
        if (PlayerAnimator.instance.HasVeil())
        {
            currentValue = 1;
            // The blend is applied at once. Update applies it again on the next check because
            // previousValue still differs.
            UpdateSettings();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (currentValue != previousValue)
        {
            previousValue = currentValue;
            UpdateSettings();
        }
    }

    void OnDestroy()
    {
        // RenderSettings are global, and the materials and terrain data are referenced objects.
        // Without this reset the blended values would remain after this object is gone.
        currentValue = 0;
        UpdateSettings();
    }

    void UpdateSettings()

    {
        RenderSettings.fogColor = Color.Lerp(before.fogColor, after.fogColor, currentValue);
        RenderSettings.fogDensity = Mathf.Lerp(before.fogDensity, after.fogDensity, currentValue);
        if (sun != null)
        {
            sun.color = Color.Lerp(before.sunColor, after.sunColor, currentValue);
        }
        if(skyCamera != null)
        {
            skyCamera.backgroundColor = Color.Lerp(before.skycameraBackgroundColor, after.skycameraBackgroundColor, currentValue);
        }
        if (skybox != null)
        {
            skybox.localPosition = Vector3.Lerp(before.skyboxPosition, after.skyboxPosition, currentValue);
            // The rotation is lerped as Euler angles and then converted, so each axis moves
            // linearly rather than along the shortest arc.
            skybox.rotation = Quaternion.Euler(Vector3.Lerp(before.skyboxRotation, after.skyboxRotation, currentValue));
            skybox.localScale = Vector3.Lerp(before.skyboxScale, after.skyboxScale, currentValue);
            // skyboxMaterial is set in Start only when skybox was non-null.
            skyboxMaterial.SetFloat("_Blend", currentValue);
        }
        if (natureWaving != null)
        {
            natureWaving.SetFloat("_ShakeTime", Mathf.Lerp(before.natureShakeTime, after.natureShakeTime, currentValue));
            natureWaving.SetFloat("_ShakeWindspeed", Mathf.Lerp(before.natureShakeWindSpeed, after.natureShakeWindSpeed, currentValue));
            natureWaving.SetFloat("_ShakeBending", Mathf.Lerp(before.natureShakeBending, after.natureShakeBending, currentValue));

        }
        if (buildingWaving != null)
        {
            buildingWaving.SetFloat("_ShakeTime", Mathf.Lerp(before.buildingShakeTime, after.buildingShakeTime, currentValue));
            buildingWaving.SetFloat("_ShakeWindspeed", Mathf.Lerp(before.buildingShakeWindSpeed, after.buildingShakeWindSpeed, currentValue));
            buildingWaving.SetFloat("_ShakeBending", Mathf.Lerp(before.buildingShakeBending, after.buildingShakeBending, currentValue));
        }
        foreach(Terrain terrain in terrains)
        {
            if (terrain != null)
            {
                // The names cross over here: grassWindSpeed drives wavingGrassStrength,
                // GrassWindSize drives wavingGrassSpeed, and GrassWindBending drives
                // wavingGrassAmount.
                terrain.terrainData.wavingGrassStrength = Mathf.Lerp(before.grassWindSpeed, after.grassWindSpeed, currentValue);
                terrain.terrainData.wavingGrassSpeed = Mathf.Lerp(before.GrassWindSize, after.GrassWindSize, currentValue);
                terrain.terrainData.wavingGrassAmount = Mathf.Lerp(before.GrassWindBending, after.GrassWindBending, currentValue);
            }
        }
    }
}
