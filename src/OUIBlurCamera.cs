/*
 * Blurs the camera image while the component is enabled. OnRenderImage shrinks the frame to a
 * quarter size with a four-tap blit, then runs a number of four-tap cone passes set by iterations,
 * each sampling farther out, and copies the result to the destination. IsBlur turns the effect on
 * and off by toggling the component. The material is built lazily from a shader looked up in
 * Awake, and a static field shares it across instances.
 */
using UnityEngine;

public class OUIBlurCamera : MonoBehaviour
{
    // Blur iterations - larger number means more blur.
    public int iterations = 3;
    /// <summary>
    /// Amount by which each blur pass widens the tap offset.
    /// </summary>
    public float blurSpread = 0.6f;

    // Blur shader
    Shader blurShader;

    // Blur material
    static Material m_Material;

    /// <summary>
    /// Reads and sets enabled, so turning it off also stops OnRenderImage.
    /// </summary>
    public bool IsBlur
    {
        get { return enabled; }
        set { SetIsBlur(value); }
    }

    public Material Material
    {
        get { return GetMaterial(); }
    }

    private void Awake()
    {
        blurShader = Shader.Find("Custom/BlurEffectConeTap");
    }

    // Use this for initialization
    void Start()
    {
        // Disables the effect if image effects are unsupported, or the shader is missing or
        // unsupported. Reading Material here creates the shared material.
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }
        if (!blurShader || !Material.shader.isSupported)
        {
            enabled = false;
            return;
        }
    }

    void OnDisable()
    {
        if (m_Material)
        {
            // After DestroyImmediate, Unity's overloaded == reports the field as null, so
            // GetMaterial builds a new material the next time it is needed.
            DestroyImmediate(m_Material);
        }
    }

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // Integer division: a 1920x1080 source gives 480x270 buffers.
        var rtW = source.width/4;
        var rtH = source.height/4;

        RenderTexture buffer = RenderTexture.GetTemporary(rtW, rtH, 0);

        DownSample4x(source, buffer);

        // Each pass blurs into a fresh temporary texture and releases the previous one, so only
        // one buffer is held when the final blit runs.
        for (int i = 0; i < iterations; i++)
        {
            RenderTexture buffer2 = RenderTexture.GetTemporary(rtW, rtH, 0);
            FourTapCone(buffer, buffer2, i);
            RenderTexture.ReleaseTemporary(buffer);
            buffer = buffer2;
        }
        Graphics.Blit(buffer, destination);

        RenderTexture.ReleaseTemporary(buffer);
    }

    private void SetIsBlur(bool vIsBlur)
    {
        enabled = vIsBlur;
    }

    private Material GetMaterial()
    {
        if (m_Material == null)
        {
            m_Material = new Material(blurShader);
            m_Material.hideFlags = HideFlags.DontSave;
        }
        return m_Material;
    }

    // Performs one iteration of the blur filter.
    void FourTapCone(RenderTexture source, RenderTexture dest, int iteration)
    {
        // With blurSpread 0.6, passes 0, 1 and 2 use offsets 0.5, 1.1 and 1.7.
        float off = 0.5f + iteration*blurSpread;

        Graphics.BlitMultiTap(source, dest, Material,
           new Vector2(-off, -off),
           new Vector2(-off, off),
           new Vector2(off, off),
           new Vector2(off, -off)
        );
    }

    void DownSample4x(RenderTexture source, RenderTexture dest)
    {
        // Downsampling uses fixed taps at ±1.
        float off = 1.0f;
        Graphics.BlitMultiTap(source, dest, Material,
           new Vector2(-off, -off),
           new Vector2(-off, off),
           new Vector2(off, off),
           new Vector2(off, -off)
        );
    }
}
