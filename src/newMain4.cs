/*
 * Runs a two-character scene at a 30 fps target. Start finds the scene objects by name and starts
 * clip a1 on both characters. Each Update then rebuilds the screen-position table, advances
 * dummyCnt, moves and animates the characters, and repositions the camera, all between oGUI.Clear
 * and oGUI.UpdateMesh. Clip changes go through p_anim and r_anim, which remap some ids and then
 * cross-fade to the clip named "a" plus the id. Each of those methods zeroes its character's
 * animation counter, and a random clip change is only possible once that counter reaches 180.
 */
using System.Collections.Generic;
using UnityEngine;
public class newMain4 : MonoBehaviour {
  GameObject p1_tage, p2_tage, p1p, p2p;
  float dm_1, dm_2, dm_3;
  Camera cam;
  GameObject p;
  Animation p_a;
  GameObject r;
  Animation r_a;
  int dummyCnt, dummyAnm;
  Vector3 dummyCamMove, name_p1, name_p2;
  /// <summary>
  /// p1_tired 0 makes p turn smoothly toward p1p each frame, 1 copies p's own rotation into p1q,
  /// and other values do neither.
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
  /// p1q carries p's smoothed facing from one frame to the next.
  /// </summary>
  Quaternion p1q, p2q;

  OreGUI oGUI;
  
  float asp;
  Dictionary<PosType, Vector2> posParam;

  /// <summary>
  /// oGUI.Clear comes first and oGUI.UpdateMesh last, so all other per-frame work happens between
  /// them.
  /// </summary>
  void Update () {
    CalcAsp();
    oGUI.Clear();
    dummyCnt++;
    UpdatePlayer();
    UpdateCamera();
    ot.Update();
    oGUI.UpdateMesh();
  }
  public void UpdatePlayer () {
    p1_anmCnt ++;
    p2_anmCnt ++;
    // Once 180 frames have passed without a clip change, each frame has a 1-in-100 chance of a
    // random clip id 0–51, a fade of 0.1–1.8 s and a speed of 0.3–3.
    if ( p1_anmCnt >= 180 && Random.Range(0,100) == 0 ) {
      p_anim( Random.Range(0,52) , Random.Range(0.1f,1.8f) , Random.Range(0.3f,3f) );
    }
    if ( p2_anmCnt >= 180 && Random.Range(0,100) == 0 ) {
      r_anim( Random.Range(0,52) , Random.Range(0.1f,1.8f) , Random.Range(0.3f,3f) );
    }

    // p1p is placed on p, aimed at r, then reduced to yaw only, so the target rotation never tilts
    // p.
    p1p.transform.position = p.transform.position ;
    p1p.transform.LookAt( r.transform.position );
    p1p.transform.localRotation = Quaternion.Euler ( new Vector3( 0, p1p.transform.eulerAngles.y , 0 ) );

    // About one frame in 30 plays clip 30 and pushes p toward r with an impulse of 7, and through
    // p_anim this also resets p1_anmCnt.
    if ( Random.Range(0,30) == 0 ) {
      p_anim(30, 0.3f,1f );
      Debug.Log("どぅーん");
      p.GetComponent<Rigidbody>().AddForce((r.transform.position - p.transform.position).normalized * 7 , ForceMode.Impulse);
    }

    if ( p1_tired == 0 ) {
      // Each frame moves p1q 4.5% of the way to the target, so a 90° gap shrinks to roughly 86°
      // after one frame.
      p1q = Quaternion.Lerp( p1q, p1p.transform.localRotation , 0.045f );
      p.transform.localRotation = p1q;
    } else if ( p1_tired == 1 ) {
      p1q = p.transform.localRotation;
    }
    {
      // A character at y -28 or lower is put back at the world origin, and its velocity is left as
      // it is.
      if ( p.transform.position.y <= -28 ) {
        p.transform.position = Vector3.zero  ;
      }
      if ( r.transform.position.y <= -28 ) {
        r.transform.position = Vector3.zero  ;
      }
    }
  }

  public void UpdateCamera() {
    // This fires on frames 1, 161, 321 and so on, about every 5.3 s at 30 fps.
    if ( dummyCnt % 160 == 1 ) {
      cam.transform.position = new Vector3( Random.Range(-50f,50f) , Random.Range(0.5f,30) , Random.Range(-50f,50f) );
      // If the new spot is within 7 units of either character, one retry picks a height of
      // 13.5–30, and that retry is not checked again.
      if ( Vector3.Distance( p.transform.position , cam.transform.position ) <= 7 ||
        Vector3.Distance( r.transform.position , cam.transform.position ) <= 7 ) {
        cam.transform.position = new Vector3( Random.Range(-50f,50f) , Random.Range(13.5f,30) , Random.Range(-50f,50f) );
      }
      cam.fieldOfView = Random.Range(19f,66f) ;
      dummyCamMove = new Vector3( Random.Range(-0.8f,0.8f) , Random.Range(0,0.4f) , Random.Range(-0.8f,0.8f) );
    }
    // The look-at point closes 2% of its gap to p1_tage each frame, so the camera trails the
    // target while drifting by 0.33 × dummyCamMove.
    name_p1 += ( p1_tage.transform.position - name_p1 ) * 0.02f ;
    cam.transform.position += dummyCamMove * 0.33f ;
    cam.transform.LookAt( name_p1 );
  }

  void Start () {
    Application.targetFrameRate = 30;
    Screen.sleepTimeout = SleepTimeout.NeverSleep;
    cam = Camera.main ;
    // GameObject.Find returns null for a missing name, so each of these objects must exist in the
    // scene when Start runs.
    p = GameObject.Find("p1_02") ;
    p_a = p.GetComponent<Animation>() ;
    r = GameObject.Find("rv_02") ;
    r_a = r.GetComponent<Animation>();
    oGUI = GameObject.Find("oreGUI").GetComponent<OreGUI>();
    oGUICam = GameObject.Find("oreGUICam").GetComponent<Camera>();
    oGUIMat = oGUI.GetComponent<Renderer>().sharedMaterial;

    ot = new OreHelper.OreTouch ();

    p1_tage = GameObject.Find("p1_tage") ;
    p2_tage = GameObject.Find("p2_tage") ;
    p1p = GameObject.Find("p1p") ;
    p2p = GameObject.Find("p2p") ;
    // A fade time of 0 switches both characters to clip a1 at once.
    p_anim( 1, 0f,1f );
    r_anim( 1, 0f,1f );
  }

  void ResetGame(){
    p1_state = 0;
    p2_state = 0;
    p1_anmCnt = 0;
    // Zeroed counters hold off random clip changes for another 180 frames.
    p2_anmCnt = 0;
  }

  /// <summary>
  /// Ids of 62 and up drop by 61 (62→1), ids 4, 15, 32, 41 and 50 move up one (4→5), and the clip
  /// plays at once at speed a_sp.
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
  /// Remaps ids like Animate and also moves 18 to 19, then fades in over a_fadetime seconds.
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
  /// Uses the CrossFade remap and then turns 0 into 1, so a random 18 plays a19 and a random 0
  /// plays a1.
  /// </summary>
  void p_anim (int a_id, float a_fadetime = 0.33f, float a_sp = 1) {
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
    p_a[ "a" + a_id ].speed = a_sp ;
    p_a.CrossFade( "a" + a_id  , a_fadetime );
  }

  /// <summary>
  /// Listed ids gain 4, so 7→11, while 23 becomes 27 and then 25, and 27 itself becomes 31.
  /// </summary>
  void r_anim (int a_id, float a_fadetime = 0.33f, float a_sp = 1) {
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
    // Any id of 61 or more, such as 61+4=65, falls back to 1.
    if ( a_id >= 61 ) a_id = 1 ;
    Debug.Log("r_anim : " + a_id + "  :  " + a_fadetime  );

    if ( a_id == 0 ) a_id = 1;
    r_a[ "a" + a_id ].speed = a_sp ;
    r_a.CrossFade( "a" + a_id  , a_fadetime );
  }

  /// <summary>
  /// Rebuilt every frame so it follows resizes: offsets are ±5 vertically and ±5×width/height
  /// horizontally, so 1920×1080 gives asp≈1.78 and L=(-8.89, 0).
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
