/*
 * Image effect that eases a set of color-grading values toward targets on every rendered frame and
 * hands them to a shader as one float array. Inspector fields are packed in a fixed order into
 * _p_f, the targets. OnRenderImage moves each slot of _p a fraction _sp toward its target, fills
 * the derived slots, uploads _p as "_arr" and blits source to destination through the material.
 * Start must run first, because it builds the material and seeds both arrays.
 */
using UnityEngine;
[ExecuteInEditMode]
public class Npost2023 : MonoBehaviour
{
    public Shader shader;
    Material mat;
    public float fcont_bd, fcont_pow, mix, bright;
    /// <summary>
    /// While true, each frame copies the inspector fields into the targets; Load clears it, so
    /// afterwards Reset or Randomize only reach the shader once it is set again.
    /// </summary>
    public bool editParams=true;
    public string paramName = "p1";
    /// <summary>
    /// Fraction of the remaining gap closed per frame: at 0.5 a slot moving from 0 to 1 reads 0.5,
    /// 0.75, 0.875; 1 snaps to the target and 0 freezes the values.
    /// </summary>
    public float _sp = 0.5f;
    public Color _color1=Color.blue,_color2 = Color.red;
    public float _angle = 90.0f, _opacity = 1;
    public Vector3 vig_col = new Vector3(1, 1, 1);
    public float vig_y = 0.5f, vig_pow = 0.5f, vig_add = 0.1f;
    public Vector3 avr_col = new Vector3(1, 1, 1);
    public float sat = 1.0f, cont = 1.0f;
    public Vector3 ygrad_col = new Vector3(1, 1, 1);
    public float ygrad_y = 0.5f;
    public Vector3 mlt_col = new Vector3(1, 1, 1);

    public Vector3 fm_b = new Vector3(0,0,0);
    public Vector3 fm_d = new Vector3(0,0,0);

    /// <summary>
    /// Values sent to the shader: slots 0–35 follow the packing below, 36–41 hold the two colors
    /// blended toward gray, and 42–43 hold the cosine and sine of the angle.
    /// </summary>
    float[] _p = new float[45];
    /// <summary>
    /// Targets in the same slot order; must hold at least _p.Length entries, since the easing loop
    /// indexes both arrays up to that length.
    /// </summary>
    public float[] _p_f = new float[45];
    void Start()
    {
        // Seeding both arrays makes the first frame start at the inspector values instead of
        // easing up from zero.
        mat = new Material(shader);
        SetPostParams();
    }

    void SetPostParams()
    {
        _p[0] = _color1.r; _p[1] = _color1.g; _p[2] = _color1.b;
        _p[3] = _color2.r; _p[4] = _color2.g; _p[5] = _color2.b;
        _p[6] = _angle;
        _p[7] = _opacity;
        _p[8] = vig_col.x; _p[9] = vig_col.y; _p[10] = vig_col.z; _p[11] = vig_y; _p[12] = vig_pow; _p[13] = vig_add;
        _p[14] = avr_col.x; _p[15] = avr_col.y; _p[16] = avr_col.z; _p[17] = sat; _p[18] = cont;
        _p[19] = ygrad_col.x; _p[20] = ygrad_col.y; _p[21] = ygrad_col.z; _p[22] = ygrad_y;
        _p[23] = mlt_col.x; _p[24] = mlt_col.y; _p[25] = mlt_col.z;
        _p[26] = fcont_bd; _p[27] = fcont_pow;
        _p[28] = fm_b.x; _p[29] = fm_b.y; _p[30] = fm_b.z; _p[31] = fm_d.x; _p[32] = fm_d.y; _p[33] = fm_d.z;
        _p[34] = mix;
        _p[35] = bright;


        _p_f[0] = _color1.r; _p_f[1] = _color1.g; _p_f[2] = _color1.b;
        _p_f[3] = _color2.r; _p_f[4] = _color2.g; _p_f[5] = _color2.b;
        _p_f[6] = _angle;
        _p_f[7] = _opacity;
        _p_f[8] = vig_col.x; _p_f[9] = vig_col.y; _p_f[10] = vig_col.z; _p_f[11] = vig_y; _p_f[12] = vig_pow; _p_f[13] = vig_add;
        _p_f[14] = avr_col.x; _p_f[15] = avr_col.y; _p_f[16] = avr_col.z; _p_f[17] = sat; _p_f[18] = cont;
        _p_f[19] = ygrad_col.x; _p_f[20] = ygrad_col.y; _p_f[21] = ygrad_col.z; _p_f[22] = ygrad_y;
        _p_f[23] = mlt_col.x; _p_f[24] = mlt_col.y; _p_f[25] = mlt_col.z;
        _p_f[26] = fcont_bd; _p_f[27] = fcont_pow;
        _p_f[28] = fm_b.x; _p_f[29] = fm_b.y; _p_f[30] = fm_b.z; _p_f[31] = fm_d.x; _p_f[32] = fm_d.y; _p_f[33] = fm_d.z;
        _p_f[34] = mix;
        _p_f[35] = bright;
    }
    /// <summary>
    /// Writes only the targets, so _p keeps easing from where it was; the slot order must match
    /// SetPostParams.
    /// </summary>
    void SetPostParams_f()
    {
        _p_f[0] = _color1.r; _p_f[1] = _color1.g; _p_f[2] = _color1.b;
        _p_f[3] = _color2.r; _p_f[4] = _color2.g; _p_f[5] = _color2.b;
        _p_f[6] = _angle;
        _p_f[7] = _opacity;
        _p_f[8] = vig_col.x; _p_f[9] = vig_col.y; _p_f[10] = vig_col.z; _p_f[11] = vig_y; _p_f[12] = vig_pow; _p_f[13] = vig_add;
        _p_f[14] = avr_col.x; _p_f[15] = avr_col.y; _p_f[16] = avr_col.z; _p_f[17] = sat; _p_f[18] = cont;
        _p_f[19] = ygrad_col.x; _p_f[20] = ygrad_col.y; _p_f[21] = ygrad_col.z; _p_f[22] = ygrad_y;
        _p_f[23] = mlt_col.x; _p_f[24] = mlt_col.y; _p_f[25] = mlt_col.z;
        _p_f[26] = fcont_bd; _p_f[27] = fcont_pow;
        _p_f[28] = fm_b.x; _p_f[29] = fm_b.y; _p_f[30] = fm_b.z; _p_f[31] = fm_d.x; _p_f[32] = fm_d.y; _p_f[33] = fm_d.z;
        _p_f[34] = mix;
        _p_f[35] = bright;
    }
    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        source.filterMode = FilterMode.Point;
        if (editParams) SetPostParams_f();
        // Slots 36–43 are eased too, but the lines below overwrite them, so the easing only lasts
        // for 0–35 and 44.
        for (int i = 0; i < _p.Length; i++)
        {
            _p[i] = _p[i] + (_p_f[i] - _p[i]) * _sp;
        }

        // Blends toward 0.5 by the target opacity _p_f[7], not the eased one: opacity 0 gives 0.5,
        // opacity 1 keeps the channel, and opacity 0.5 with a channel of 1 gives 0.75.
        for (int i = 0; i < 6; i++)
            _p[i + 36] = Mathf.Lerp(0.5f, _p[i], _p_f[7]);

        // The angle is in degrees; 90 gives a cosine of about 0 and a sine of 1.
        float theta = Mathf.Deg2Rad * _p[6];
        _p[42] = Mathf.Cos(theta);
        _p[43] = Mathf.Sin(theta);

        mat.SetFloatArray("_arr", _p);
        Graphics.Blit(source, destination,mat);
    }
    /// <summary>
    /// With opacity 0 every blended color slot becomes 0.5, and the vignette power, its offset and
    /// both fm vectors are zero.
    /// </summary>
    [ContextMenu("Reset")]
    void Reset()
    {
        _color1 = Color.gray; 
        _color2 = Color.gray; 
        _angle = 90;
        _opacity = 0.0f;
        vig_col = new Vector3(0.5f, 0.5f, 0.5f);
        vig_y = 0.5f;
        vig_pow = 0f;
        vig_add = 0f;
        avr_col = new Vector3(0.5f, 0.5f, 0.5f);
        sat = 1f;
        cont = 1.0f;
        ygrad_col = new Vector3(1, 1, 1);
        ygrad_y = 1f;
        mlt_col = new Vector3(1, 1, 1);
        fcont_bd = 0.5f;
        fcont_pow = 0f;
        fm_b = new Vector3(0f, 0f, 0f);
        fm_d = new Vector3(0f, 0f, 0f);
        mix = 1;
        bright = 1;
    }
    [ContextMenu("Randomize")]
    void Randomize()
    {
        // Color channels, alpha included, can fall outside 0–1; the Vector4 becomes a Color
        // without clamping.
        float colMin=-1, colMax=1.66f;
        _color1 = new Vector4(Random.Range(colMin, colMax), Random.Range(colMin, colMax), Random.Range(colMin, colMax),Random.Range(colMin,colMax));
        _color2 = new Vector4(Random.Range(colMin, colMax), Random.Range(colMin, colMax), Random.Range(colMin, colMax), Random.Range(colMin, colMax));

        _angle = Random.Range(0f, 180f);
        _opacity = Random.Range(0.16f, 1.25f);
        vig_col = new Vector3(Random.Range(-0.1f, 1.1f), Random.Range(-0.1f, 1.1f), Random.Range(-0.1f, 1.1f));
        vig_y = Random.Range(0.2f, 0.8f);
        vig_pow = Random.Range(-1.66f, 5f);
        vig_add = Random.Range(-0.5f, 0.5f);
        avr_col = new Vector3(Random.Range(-1.2f, 2.0f), Random.Range(-1.2f, 2.0f), Random.Range(-1.2f, 2.0f));
        sat = Random.Range(0.2f, 1.66f);
        cont = Random.Range(0.5f, 1.66f);
        ygrad_col = new Vector3(Random.Range(-1f, 3f), Random.Range(-1f, 3f), Random.Range(-1f, 3f));
        ygrad_y = Random.Range(-0.4f, 2.4f);
        mlt_col = new Vector3(Random.Range(-0.5f, 2.5f), Random.Range(-0.5f, 2.5f), Random.Range(-0.5f, 2.5f));
        fcont_bd= Random.Range(0f, 1f);
        fcont_pow = Random.Range(-0.6f, 0.6f);
        // The int overload excludes its maximum, so this draw is 0–99 and passes 30% of the time;
        // the else-if draws again, passing on 40% of the other 70% (28% overall), and the last 42%
        // zero both vectors.
        if(Random.Range(0, 100) >= 70)
        {
            fm_b = new Vector3(Random.Range(-2.8f, 2.8f), Random.Range(-2.8f, 2.8f), Random.Range(-2.8f, 2.8f));
            fm_d = new Vector3(Random.Range(-2.8f, 2.8f), Random.Range(-2.8f, 2.8f), Random.Range(-2.8f, 2.8f));
        }
        else if(Random.Range(0, 100) >= 60)
        {
            fm_b = new Vector3(Random.Range(-0.8f, 0.8f), Random.Range(-0.8f, 0.8f), Random.Range(-0.8f, 0.8f));
            fm_d = new Vector3(Random.Range(-0.8f, 0.8f), Random.Range(-0.8f, 0.8f), Random.Range(-0.8f, 0.8f));
        }
        else
        {
            fm_b = new Vector3(0, 0, 0);
            fm_d = new Vector3(0, 0, 0);
        }
        mix = Random.Range(0.33f,1.66f);
        bright = Random.Range(0.75f,1.25f);
    }
    [ContextMenu("Save")]
    void Save()
    {
        // Passes _p, the eased values with their derived slots, not the targets.
        oreSave.Save<float[]>(paramName, _p);
    }
    [ContextMenu("Load")]
    void Load()
    {
        // Clearing the flag first keeps the next frame from overwriting the loaded targets; _p
        // then eases toward them at rate _sp.
        editParams = false;
        _p_f= oreSave.Load<float[]>(paramName);
    }
    
}
