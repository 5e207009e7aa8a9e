/*
 * Fades every renderer under this object, inactive ones included. Each frame it writes the curve's
 * value, taken at the seconds since enable, into the alpha of each material's _Color or
 * _TintColor, keeping the other colour channels so only transparency changes.
 */
using UnityEngine;

public class SpriteGroupAlphaCurve : MonoBehaviour {
    public AnimationCurve curve;

    private Renderer[] elements;
    private float timer;

    void Awake()
    {
        // Collected once, so children added later are not faded.
        elements = GetComponentsInChildren<Renderer>(true);
    }

    void OnEnable()
    {
        timer = 0;
    }

    private Color? TryGetColor(Material material, string property)
    {
        if (material.HasProperty(property))
        {
            return material.GetColor(property);
        }

        return null;
    }

    private void TrySetColor(Material material, string property, Color value)
    {
        if (material.HasProperty(property))
        {
            material.SetColor(property, value); 
        }
    }

    private Color GetColor(Material material)
    {
        string[] properties = { "_Color", "_TintColor" };

        foreach (string property in properties)
        {
            Color? c = TryGetColor(material, property);

            if (c.HasValue)
            {
                return c.Value;
            }
        }

        // Magenta marks a material with neither property; SetColor then writes nothing to it.
        return Color.magenta;
    }

    private void SetColor(Material material, Color color)
    {
        string[] properties = { "_Color", "_TintColor" };

        foreach (string property in properties)
        {
            TrySetColor(material, property, color);
        }
    }

    void Update()
    {
        timer += Time.deltaTime;

        float a = curve.Evaluate(timer);

        foreach (Renderer element in elements)
        {
            // Renderer.material gives each renderer its own material instance, so fading leaves
            // the shared asset untouched.
            Color color = GetColor(element.material);
            color.a = a;
            SetColor(element.material, color);
        }
    }
}
