/*
 * Animates two characters and a wandering camera at a 30 fps target. Start binds scene objects by
 * name and puts both characters on clip a1. Every Update then rebuilds the screen-position table,
 * advances mainCnt, runs UpdatePlayer and then UpdateCamera, all between oGUI.Clear and
 * oGUI.UpdateMesh. p1_anim and p2_anim remap animation ids and cross-fade to the clip named "a"
 * plus the id. They also zero p1_anmCnt and p2_anmCnt, which must reach 180 before a random clip
 * change can happen.
 */
using System.Collections.Generic;
using UnityEngine;
public class newMain5 : MonoBehaviour {
  GameObject p1_tage, p2_tage, p1p, p2p;
  float dm_1, dm_2, dm_3;
  Camera cam;
  GameObject p1;
  Animation p1_a;
  GameObject p2;
  Animation p2_a;
  int mainCnt, dummyAnm;
  Vector3 dummyCamMove, name_p1, name_p2;
  /// <summary>
  /// When p1_tired is 0, p1 eases toward p1p's rotation; when it is 1, p1q follows p1's own
  /// rotation; any other value leaves both alone.
  /// </summary>
  int p1_tired, p2_tired, p1_state, p2_state;
  int p1_anmCnt, p2_anmCnt;

  [System.Serializable]
  public enum PosType {
    C,
    CT,
    CB,
    L,
    LT,
    LB,
    R,
    RT,
    RB
  }
  /// <summary>
  /// p1q stores p1's smoothed rotation between frames.
  /// </summary>
  Quaternion p1q, p2q;

  OreGUI oGUI;
  
  float asp;
  Dictionary<PosType, Vector2> posParam;

  /// <summary>
  /// All per-frame work runs after oGUI.Clear and before oGUI.UpdateMesh.
  /// </summary>
  void Update () {
    CalcAsp();
    oGUI.Clear();
    mainCnt++;
    UpdatePlayer();
    UpdateCamera();
    ot.Update();
    oGUI.UpdateMesh();
  }
  public void UpdatePlayer () {
    p1_anmCnt ++;
    p2_anmCnt ++;
    // After 180 quiet frames, a 1-in-100 roll each frame picks a clip id of 0–51, a fade of
    // 0.1–1.8 s and a speed of 0.3–3.
    if ( p1_anmCnt >= 180 && Random.Range(0,100) == 0 ) {
      p1_anim( Random.Range(0,52) , Random.Range(0.1f,1.8f) , Random.Range(0.3f,3f) );
    }
    if ( p2_anmCnt >= 180 && Random.Range(0,100) == 0 ) {
      p2_anim( Random.Range(0,52) , Random.Range(0.1f,1.8f) , Random.Range(0.3f,3f) );
    }

    // p1p sits on p1, faces p2 and keeps only its yaw, which gives a level target rotation.
    p1p.transform.position = p1.transform.position ;
    p1p.transform.LookAt( p2.transform.position );
    p1p.transform.localRotation = Quaternion.Euler ( new Vector3( 0, p1p.transform.eulerAngles.y , 0 ) );

    // Roughly every 30th frame, clip 30 plays and p1 gets an impulse of 7 toward p2, and p1_anim
    // zeroes p1_anmCnt as a side effect.
    if ( Random.Range(0,30) == 0 ) {
      p1_anim(30, 0.3f,1f );
      Debug.Log("どぅーん");
      p1.GetComponent<Rigidbody>().AddForce((p2.transform.position - p1.transform.position).normalized * 7 , ForceMode.Impulse);
    }

    if ( p1_tired == 0 ) {
      // A lerp factor of 0.045 closes 4.5% of the remaining turn per frame, for example a 90° gap
      // becomes about 86° after one frame.
      p1q = Quaternion.Lerp( p1q, p1p.transform.localRotation , 0.045f );
      p1.transform.localRotation = p1q;
    } else if ( p1_tired == 1 ) {
      p1q = p1.transform.localRotation;
    }
    {
      // Falling to y -28 or below teleports a character to the origin without changing its
      // velocity.
      if ( p1.transform.position.y <= -28 ) {
        p1.transform.position = Vector3.zero  ;
      }
      if ( p2.transform.position.y <= -28 ) {
        p2.transform.position = Vector3.zero  ;
      }
    }
  }

  public void UpdateCamera() {
    // This is true on frames 1, 161, 321 and so on, so the shot changes about every 5.3 s at 30
    // fps.
    if ( mainCnt % 160 == 1 ) {
      cam.transform.position = new Vector3( Random.Range(-50f,50f) , Random.Range(0.5f,30) , Random.Range(-50f,50f) );
      // A spot within 7 units of either character is replaced once with a height of 13.5–30, and
      // the replacement is not rechecked.
      if ( Vector3.Distance( p1.transform.position , cam.transform.position ) <= 7 ||
        Vector3.Distance( p2.transform.position , cam.transform.position ) <= 7 ) {
        cam.transform.position = new Vector3( Random.Range(-50f,50f) , Random.Range(13.5f,30) , Random.Range(-50f,50f) );
      }
      cam.fieldOfView = Random.Range(19f,66f) ;
      dummyCamMove = new Vector3( Random.Range(-0.8f,0.8f) , Random.Range(0,0.4f) , Random.Range(-0.8f,0.8f) );
    }
    // The look-at point moves 2% closer to p1_tage each frame, giving a lagged follow while the
    // camera drifts by 0.33 × dummyCamMove.
    name_p1 += ( p1_tage.transform.position - name_p1 ) * 0.02f ;
    cam.transform.position += dummyCamMove * 0.33f ;
    cam.transform.LookAt( name_p1 );
  }

  void Start () {
    Application.targetFrameRate = 30;
    Screen.sleepTimeout = SleepTimeout.NeverSleep;
    cam = Camera.main ;
    // Find gives null for an absent name, so these objects have to be in the scene when Start
    // runs.
    p1 = GameObject.Find("p1_02") ;
    p1_a = p1.GetComponent<Animation>() ;
    p2 = GameObject.Find("rv_02") ;
    p2_a = p2.GetComponent<Animation>();
    oGUI = GameObject.Find("oreGUI").GetComponent<OreGUI>();
    oGUICam = GameObject.Find("oreGUICam").GetComponent<Camera>();
    oGUIMat = oGUI.GetComponent<Renderer>().sharedMaterial;

    ot = new OreHelper.OreTouch ();

    p1_tage = GameObject.Find("p1_tage") ;
    p2_tage = GameObject.Find("p2_tage") ;
    p1p = GameObject.Find("p1p") ;
    p2p = GameObject.Find("p2p") ;
    // A zero fade starts clip a1 on both characters immediately.
    p1_anim( 1, 0f,1f );
    p2_anim( 1, 0f,1f );
  }

  void ResetGame(){
    p1_state = 0;
    p2_state = 0;
    p1_anmCnt = 0;
    // With the counters at zero, random clip changes wait another 180 frames.
    p2_anmCnt = 0;
  }

  /// <summary>
  /// Ids 62 and above lose 61 (62→1), ids 4, 15, 32, 41 and 50 gain one (15→16), and then the clip
  /// plays immediately at speed a_sp.
  /// </summary>
  void Animate ( Animation aa, int a_id , float a_sp = 1 ) {
    if ( a_id >= 62 ) a_id -= 61;
    switch ( a_id ) {
      case  4 :
      case 15 :
      case 32 :
      case 41 :
      case 50 :
        a_id++;
        break;
    }
    aa[ "a" + a_id ].speed = a_sp ;
    aa.Play( "a" + a_id );
  }

  /// <summary>
  /// Remaps ids like Animate, also turns 18 into 19, and blends in over a_fadetime seconds.
  /// </summary>
  void CrossFade ( Animation aa, int a_id , float a_fadetime = 0.33f      , float a_sp = 1) {
    if ( a_id >= 62 ) a_id -= 61;
    switch ( a_id ) {
      case  4 :
      case 15 :
      case 18 :
      case 32 :
      case 41 :
      case 50 :
        a_id++;
        break;
    }
    aa[ "a" + a_id ].speed = a_sp ;
    aa.CrossFade( "a" + a_id  , a_fadetime );
  }

  /// <summary>
  /// Applies the CrossFade remap and then turns 0 into 1, so a random 41 plays a42 and a random 0
  /// plays a1.
  /// </summary>
  void p1_anim (int a_id, float a_fadetime = 0.33f, float a_sp = 1) {
    p1_anmCnt = 0;
    if ( a_id >= 62 ) a_id -= 61;
    switch ( a_id ) {
      case  4 :
      case 15 :
      case 18 :
      case 32 :
      case 41 :
      case 50 :
        a_id++;
        break;
    }
    Debug.Log("p_anim : " + a_id + "  :  " + a_fadetime  );
    if ( a_id == 0 ) a_id = 1;
    p1_a[ "a" + a_id ].speed = a_sp ;
    p1_a.CrossFade( "a" + a_id  , a_fadetime );
  }

  /// <summary>
  /// Listed ids gain 4, so 40→44, but 23 becomes 27 and then 25, while 27 itself becomes 31.
  /// </summary>
  void p2_anim (int a_id, float a_fadetime = 0.33f, float a_sp = 1) {
    p2_anmCnt = 0;
    switch ( a_id ) {
      case  7 :
      case 23 :
      case 24 :
      case 27 :
      case 29 :
      case 40 :
      case 41 :
      case 48 :
      case 56 :
      case 61 :
        a_id += 4;
        if ( a_id == 27 ) a_id = 25;
        break;
    }    
    // Ids of 61 or more, including 61+4=65, fall back to 1.
    if ( a_id >= 61 ) a_id = 1 ;
    Debug.Log("r_anim : " + a_id + "  :  " + a_fadetime  );

    if ( a_id == 0 ) a_id = 1;
    p2_a[ "a" + a_id ].speed = a_sp ;
    p2_a.CrossFade( "a" + a_id  , a_fadetime );
  }

  /// <summary>
  /// Recomputed every frame: offsets are ±5 vertically and ±5×aspect horizontally, so 1920×1080
  /// gives asp≈1.78 and R=(8.89, 0).
  /// </summary>
  public void CalcAsp () {
    asp = ( (float) Screen.width / (float)Screen.height );
    posParam = new Dictionary<PosType, Vector2>() {
      { PosType.C, new Vector2( 0 , 0) },
      { PosType.CT, new Vector2( 0 , 5) },
      { PosType.CB, new Vector2( 0 , -5) },
      { PosType.L, new Vector2( -5 * asp , 0 ) },
      { PosType.LT, new Vector2( -5 * asp , 5) },
      { PosType.LB, new Vector2( -5 * asp , -5) },
      { PosType.R, new Vector2( 5 * asp , 0 ) },
      { PosType.RT, new Vector2( 5 * asp , 5) },
      { PosType.RB, new Vector2( 5 * asp , -5) }
    };
  }

  Camera oGUICam;
  Material oGUIMat;
  OreHelper.OreTouch ot;

  float[] hanyof = new float[30];
}
