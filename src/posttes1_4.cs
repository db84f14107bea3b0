/*
 * Image effect that feeds a shader four Vector4 parameters, which drift toward randomly chosen
 * targets. Start creates the material and rolls both the current values and the targets, so the
 * drift between two random sets begins at once. OnRenderImage counts frames and re-rolls the
 * targets and the easing divisor every 480 frames. On each frame it also moves every component
 * part of the way to its target, uploads all four as _opt1–_opt4 and blits through the material.
 * ChangeParam instead makes opt1–opt3 jump straight to fresh values.
 */
using UnityEngine;


public class posttes1_4 : MonoBehaviour
{
    public Shader shader;
    Material mat;
    /// <summary>
    /// Counts OnRenderImage calls, not seconds; at 60 frames per second the 480-frame re-roll comes
    /// about every 8 seconds.
    /// </summary>
    int rerollCnt = 0;
    public Vector4 opt1 = new Vector4(0.2f, 0.6f, 0.6f,0.21f);
    public Vector4 opt2 = new Vector4(0.2f, 0.6f, 0.6f, 0.21f);
    public Vector4 opt3 = new Vector4(0.2f, 0.6f, 0.6f, 0.21f);
    public Vector4 opt4 = new Vector4(0.2f, 0.6f, 0.6f, 0.21f);

    public Vector4 opt1b = new Vector4(0.2f, 0.6f, 0.6f,0.21f);
    public Vector4 opt2b = new Vector4(0.2f, 0.6f, 0.6f, 0.21f);
    public Vector4 opt3b = new Vector4(0.2f, 0.6f, 0.6f, 0.21f);
    public Vector4 opt4b = new Vector4(0.2f, 0.6f, 0.6f, 0.21f);
    /// <summary>
    /// easeDiv is the easing divisor. It starts at 90 and is re-rolled to 90.05–241.25, so larger
    /// values mean slower drift.
    /// </summary>
    float easeDiv = 90;
    void OnDestroy()
    {
        // Destroys the material that Start created, along with the component.
        Destroy(mat);
    }
    void Start()
    {
        mat = new Material(shader);

        opt1.x = Random.Range(0.05f, 1.25f);
        opt1.y = Random.Range(0.05f, 0.95f);
        opt1.z = Random.Range(0.05f, 0.95f);
        opt1.w = Random.Range(0.05f, 0.95f);
        
        opt2.x = Random.Range(0.66f, 2.65f);
        opt2.y = Random.Range(0.45f, 0.84f);
        opt2.z = Random.Range(0.9f, 1.2f);
        opt2.w = Random.Range(0.45f, 0.85f);
        
        opt3.x = Random.Range(0.47f, 0.75f);
        opt3.y = Random.Range(0.07f, 0.35f);
        opt3.z = Random.Range(0.9f, 1.58f);
        opt3.w = Random.Range(-0.04f, 0.25f);

        // The w of opt4 and opt4b is never rolled anywhere, so it keeps its serialized value (0.21
        // unless changed in the inspector).
        opt4.x = Random.Range(0.97f, 1.4f);
        opt4.y = Random.Range(0.97f, 1.5f);
        opt4.z = Random.Range(0.38f, 0.62f);


        opt1b.x = Random.Range(0.05f, 1.25f);
        opt1b.y = Random.Range(0.05f, 0.95f);
        opt1b.z = Random.Range(0.05f, 0.95f);
        opt1b.w = Random.Range(0.05f, 0.95f);

        opt2b.x = Random.Range(0.66f, 2.65f);
        opt2b.y = Random.Range(0.45f, 0.84f);
        opt2b.z = Random.Range(0.9f, 1.2f);
        opt2b.w = Random.Range(0.45f, 0.85f);

        opt3b.x = Random.Range(0.47f, 0.75f);
        opt3b.y = Random.Range(0.07f, 0.35f);
        // Here opt3b.z is drawn from 0.9–1.28, while the re-roll in OnRenderImage draws it from
        // 0.9–1.58.
        opt3b.z = Random.Range(0.9f, 1.28f);
        opt3b.w = Random.Range(-0.04f, 0.25f);

        opt4b.x = Random.Range(0.97f, 1.4f);
        opt4b.y = Random.Range(0.97f, 1.5f);
        opt4b.z = Random.Range(0.38f, 0.62f);

        // _opt4 is not set here; the first OnRenderImage uploads it with the others.
        mat.SetVector("_opt1", opt1);
        mat.SetVector("_opt2", opt2); mat.SetVector("_opt3", opt3);
    }
    void ChangeParam()
    {
        

        // Replaces the current opt1–opt3 directly, so the image jumps instead of drifting; the
        // targets and opt4 are left as they were, and easing carries on from the new values.
        opt1.x = Random.Range(0.05f, 1.25f);
        opt1.y = Random.Range(0.05f, 0.95f);
        opt1.z = Random.Range(0.05f, 0.95f);
        opt1.w = Random.Range(0.05f, 0.95f);

        opt2.x = Random.Range(0.66f, 2.65f);
        opt2.y = Random.Range(0.45f, 0.84f);
        opt2.z = Random.Range(0.9f, 1.2f);
        opt2.w = Random.Range(0.45f, 0.85f);

        opt3.x = Random.Range(0.47f, 0.75f);
        opt3.y = Random.Range(0.07f, 0.35f);
        opt3.z = Random.Range(0.9f, 1.28f);
        opt3.w = Random.Range(-0.04f, 0.25f);

        mat.SetVector("_opt1", opt1);
        mat.SetVector("_opt2", opt2); mat.SetVector("_opt3", opt3);
        mat.SetVector("_opt4", opt4);
        Debug.Log("oppai");
    }

   

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        rerollCnt++;
        if (rerollCnt >= 480)
        {
            // Resetting the counter keeps the period at exactly 480 frames; the new targets
            // replace the old ones wherever the drift has reached.
            rerollCnt = 0;

            easeDiv = Random.Range(90.05f, 241.25f);
            opt1b.x = Random.Range(0.05f, 1.25f);
            opt1b.y = Random.Range(0.05f, 0.95f);
            opt1b.z = Random.Range(0.05f, 0.95f);
            opt1b.w = Random.Range(0.05f, 0.95f);

            opt2b.x = Random.Range(0.66f, 2.65f);
            opt2b.y = Random.Range(0.45f, 0.84f);
            opt2b.z = Random.Range(0.9f, 1.2f);
            opt2b.w = Random.Range(0.45f, 0.85f);

            opt3b.x = Random.Range(0.47f, 0.75f);
            opt3b.y = Random.Range(0.07f, 0.35f);
            opt3b.z = Random.Range(0.9f, 1.58f);
            opt3b.w = Random.Range(-0.04f, 0.25f);

            opt4b.x = Random.Range(0.97f, 1.4f);
            opt4b.y = Random.Range(0.97f, 1.5f);
            opt4b.z = Random.Range(0.38f, 0.62f);
        }
        // Each frame covers 1/easeDiv of the gap. With easeDiv 120, about 98% of a gap is closed before
        // the next re-roll, since (119/120)^480 ≈ 0.018. With easeDiv 241 only about 86% is closed.
        opt1.x += (opt1b.x - opt1.x) / easeDiv;
        opt1.y += (opt1b.y - opt1.y) / easeDiv;
        opt1.z += (opt1b.z - opt1.z) / easeDiv;
        opt1.w += (opt1b.w - opt1.w) / easeDiv;

        opt2.x += (opt2b.x - opt2.x) / easeDiv;
        opt2.y += (opt2b.y - opt2.y) / easeDiv;
        opt2.z += (opt2b.z - opt2.z) / easeDiv;
        opt2.w += (opt2b.w - opt2.w) / easeDiv;

        opt3.x += (opt3b.x - opt3.x) / easeDiv;
        opt3.y += (opt3b.y - opt3.y) / easeDiv;
        opt3.z += (opt3b.z - opt3.z) / easeDiv;
        opt3.w += (opt3b.w - opt3.w) / easeDiv;

        // opt4.w is not eased, since neither it nor opt4b.w ever changes.
        opt4.x += (opt4b.x - opt4.x) / easeDiv;
        opt4.y += (opt4b.y - opt4.y) / easeDiv;
        opt4.z += (opt4b.z - opt4.z) / easeDiv;

        // All four vectors are uploaded every frame, so the shader sees each step of the drift.
        mat.SetVector("_opt1", opt1); mat.SetVector("_opt2", opt2);
        mat.SetVector("_opt3", opt3); mat.SetVector("_opt4", opt4);

        Graphics.Blit(source, destination, mat);

    }
}
