/*
 * Applies a day value from 0 (night) to 1 (full day) to the lighting. It rotates and dims the sun,
 * scales ambient and reflection intensity, and fades the alpha of two particle materials. The
 * value is applied at start and from three editor context-menu entries, and SetDayNight is public
 * so it can be driven from elsewhere.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class DayLightS : MonoBehaviour
{
    public Light sun;
    public Quaternion QJour;
    public Quaternion QNuit;
    public float MinSunI_DayValue;
    public float MaxSunI_DayValue = 1f;
    public float MinAmbiant_DayValue;
    public float MaxAmbiant_DayValue = 1f;
    public float MinAmbiant = 0.2f;
    public float MinReflection_DayValue;
    public float MaxReflection_DayValue = 1f;
    public float MinReflection = 0.2f;
    public Material ParticleMaterial;
    public Material ParticleMaterial2;
    [Range(0f, 1f)]
    public float Day = 1f;
    public float MaxAlpha = 0.1f;
    public float MaxAlpha2 = 0.1f;

    private void Start()
    {
        SetDayNight(Day);
    }

    [ContextMenu("Set day value.")]
    private void SetDayValue()
    {
        SetDayNight(Day);
    }

    [ContextMenu("Plein jour.")]
    private void SetDay()
    {
        SetDayNight(1f);
    }

    [ContextMenu("Nuit.")]
    private void SetNight()
    {
        SetDayNight(0f);
    }

    public void SetDayNight(float d)
    {
        sun.enabled = true;
        Day = d;
        // The rotation blends from QNuit at 0 to QJour at 1.
        sun.transform.rotation = Quaternion.Lerp(QNuit, QJour, d);
        // Intensity ramps from 0 to 1 as d goes from MinSunI_DayValue to MaxSunI_DayValue and is
        // clamped outside that range; e.g. a range of 0.2..1 with d 0.6 gives 0.5.
        float intensity = Mathf.InverseLerp(MinSunI_DayValue, MaxSunI_DayValue, d);
        sun.intensity = Mathf.Lerp(0f, 1f, intensity);
        // The light is turned off only at exactly 0, and the first line of each call turns it back
        // on.
        if (Day == 0f)
        {
            sun.enabled = false;
        }
        float t = Mathf.InverseLerp(MinAmbiant_DayValue, MaxAmbiant_DayValue, d);
        // Ambient intensity never drops below MinAmbiant, and reflection intensity below follows
        // the same pattern with its own range and floor.
        RenderSettings.ambientIntensity = Mathf.Lerp(MinAmbiant, 1f, t);
        float t2 = Mathf.InverseLerp(MinReflection_DayValue, MaxReflection_DayValue, d);
        RenderSettings.reflectionIntensity = Mathf.Lerp(MinReflection, 1f, t2);
        RenderSettings.defaultReflectionMode = DefaultReflectionMode.Skybox;
        float alpha = MaxAlpha * d;
        // Only the alpha of _TintColor changes, so each material's tint colour is kept.
        Color color = ParticleMaterial.GetColor("_TintColor");
        color.a = alpha;
        ParticleMaterial.SetColor("_TintColor", color);
        alpha = MaxAlpha2 * d;
        color = ParticleMaterial2.GetColor("_TintColor");
        color.a = alpha;
        ParticleMaterial2.SetColor("_TintColor", color);
    }
}
