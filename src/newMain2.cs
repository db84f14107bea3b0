/*
 * Runs a demo scene in which two animated characters play random clips and the main camera wanders
 * while it eases its gaze toward a target object. Each frame Update counts how long each character
 * has held its clip and sometimes starts a new one. Rotation follows a 400-frame cycle: the second
 * character faces the first while the first eases its tilt upright. The camera jumps every 160
 * frames and drifts in between. Touch input and the GUI mesh are updated last.
 */
using UnityEngine;
using System.Collections.Generic ;
/*
 PADと呼ぶにはまだ本当に早いプログラムです
*/
public class newMain2 : MonoBehaviour
{
    OreGUI oGUI;
    float asp;
	[System.Serializable]
	public enum PosType{C=0,CT,CB,L,LT,LB,R,RT,RB} ;
	Dictionary<PosType,Vector2> posParam;
    Camera oGUICam;
    Material oGUIMat;
    OreHelper.OreTouch ot;
    float[] hanyof= new float[30];
    GameObject p1_tage,p2_tage;
	Camera cam;
	GameObject p;Animation p_a ;
	GameObject r;Animation r_a ;
	int dummyCnt ,dummyAnm ;
	Vector3 dummyCamMove ,name_p1    ,name_p2;

    int p1_state=0,p2_state=0;


    int p1_anmCnt=0,p2_anmCnt=0;

    float dm_1,dm_2,dm_3;
	void Start() 
	{
		Application.targetFrameRate = 30;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		cam = Camera.main;
		p = GameObject.Find("p1_02");p_a = p.GetComponent<Animation>() ;
		r = GameObject.Find("rv_02");r_a = r.GetComponent<Animation>() ;
        oGUI = GameObject.Find("oreGUI").GetComponent<OreGUI>();
        oGUICam = GameObject.Find("oreGUICam").GetComponent<Camera>();
        oGUIMat = oGUI.GetComponent<Renderer>().sharedMaterial;
        ot = new OreHelper.OreTouch();
        
		p1_tage = GameObject.Find("p1_tage");p2_tage = GameObject.Find("p2_tage");
		// Both characters start on clip 1 with no fade at normal speed.
		p_anim(1,0,1) ; r_anim(1,0,1) ;


	}void ResetGame(){ p1_state = 0;p2_state = 0; p1_anmCnt = 0;p2_anmCnt=0; }
    void Update()
    {
//---------------

        CalcAsp();
        oGUI.Clear();

        //安全化
        p1_anmCnt++ ; p2_anmCnt++ ;
        // After 180 frames (about 6 seconds at 30 fps) without a new clip, each frame has a 1 in
        // 100 chance to pick clip 0 to 51, a fade of 0.1 to 1.8 seconds and a speed of 0.3 to 3.
        // p_anim zeroes the counter, so the wait starts over.
        if(p1_anmCnt >= 12 *15 &&   Random.Range(0,100) == 0)p_anim( Random.Range(0,52), Random.Range(0.1f ,1.8f),Random.Range(0.3f ,3f)); 
        if(p2_anmCnt >= 12 *15 &&   Random.Range(0,100) == 0)r_anim( Random.Range(0,52), Random.Range(0.1f ,1.8f),Random.Range(0.3f ,3f)); 

//  GAME
        //ぎこちないが補完する回転
        if(dummyCnt%400 < 200) {
		// For the first 200 frames of each 400-frame cycle, the second character turns to face the
		// first on yaw only.
		r.transform.LookAt(p.transform.position);
		r.transform.localRotation = Quaternion.Euler (new Vector3(0,r.transform.eulerAngles.y,0));
		// Eases pitch and roll one 120th of the way to 0 each frame, the shorter way round.
		dm_1 = Easing.clerp(dm_1, 0, 1f/120);dm_3 = Easing.clerp(dm_3, 0, 1f/120);
		p.transform.localRotation = Quaternion.Euler (dm_1,dm_2,dm_3);
		// Reading back from the transform wraps angles into 0..360, so a tilt of -5 comes back as
		// 355 and then eases up to 360.
		dm_1 = p.transform.eulerAngles.x ;dm_2 = p.transform.eulerAngles.y;
		dm_3 = p.transform.eulerAngles.z ;
        }else if(dummyCnt%400 > 250) {
		// From frame 251 to 399 the tilt eases faster, at 1/80 per frame. The angles are not read
		// back, so the stored values drive the pose.
		dm_1 = Easing.clerp(dm_1, 0, 1f/80);dm_3 = Easing.clerp(dm_3, 0, 1f/80);
		p.transform.localRotation = Quaternion.Euler (dm_1,dm_2,dm_3);
       } else {

		// From frame 200 to 250 the current angles are only copied, so easing later resumes from
		// whatever pose physics left.
		dm_1 = p.transform.eulerAngles.x ;dm_2 = p.transform.eulerAngles.y;
		dm_3 = p.transform.eulerAngles.z ;
        }
        if(p.transform.position.y <= -28)p.transform.position = Vector3 .zero ;
        if(r.transform.position.y <= -28)r.transform.position = Vector3 .zero ;
		dummyCnt++ ;
        // Every 160 frames the camera jumps to a random point within 50 units horizontally and 0.5
        // to 30 high, with a field of view of 19 to 66.
        if(dummyCnt % 160 == 1) {
			cam.transform.position = new Vector3(Random.Range(-50f,50f),Random.Range(0.5f,30),Random.Range(-50f,50f));
				cam.fieldOfView = Random.Range(19f,66f);
			dummyCamMove = new Vector3(Random.Range(-0.8f,0.8f),Random.Range(0,0.4f),Random.Range(-0.8f,0.8f));
        }
        cam.transform.position += dummyCamMove*0.33f ;cam.transform.LookAt(p.transform .position);
        // name_p1 closes 5% of its gap to p1_tage each frame, so half the gap is gone in about 14
        // frames. The camera keeps facing this last look target.
        name_p1 += (p1_tage.transform.position - name_p1) * 0.05f; ; cam.transform.LookAt(name_p1);
//---------------
        ot.Update();
        oGUI.UpdateMesh();

    }
    public void CalcAsp()
    {
        asp = (float)Screen.width/Screen.height;
        posParam = new Dictionary<PosType,Vector2>();        posParam.Add(PosType.C , new Vector2(0,0));
        posParam.Add(PosType.CT , new Vector2(0,5));        posParam.Add(PosType.CB , new Vector2(0,-5));
        posParam.Add(PosType.L , new Vector2(-5*asp,0));        posParam.Add(PosType.LT , new Vector2(-5*asp,5));        posParam.Add(PosType.LB , new Vector2(-5*asp,-5));
        posParam.Add(PosType.R , new Vector2(5*asp,0));        posParam.Add(PosType.RT , new Vector2(5*asp,5));        posParam.Add(PosType.RB , new Vector2(5*asp,-5));
    }
    void Animate(Animation aa, int a_id, float a_sp = 1f) {
        if(a_id>=62)a_id -= 61 ;
        switch(a_id){case 4:case 15:case 32:case 41:  case 50:a_id++ ;break ;}
	    aa["a" + a_id].speed = a_sp;
	    aa.Play("a" + a_id);
    }
    void CrossFade(Animation aa, int a_id, float a_fadetime = 0.33f, float a_sp = 1f) {
        if(a_id>=62)a_id -= 61 ;
        switch(a_id){case 4:case 15:case 18:case 32:case 41:  case 50:a_id++ ;break ;}
	    aa["a" + a_id].speed = a_sp;
	    aa.CrossFade("a" + a_id, a_fadetime);
    }
    void p_anim(int a_id, float a_fadetime = 0.33f, float a_sp = 1f) {
        // Every clip start restarts the idle wait in Update, including the one in Start.
        p1_anmCnt = 0;
         if(a_id>=62)a_id -= 61 ;
        switch(a_id){case 4:case 15:case 18:case 32:case 41:  case 50:a_id++ ;break ;}
	    // Random.Range(0,52) can return 0, and that plays "a1".
	    if(a_id == 0)a_id = 1 ;
	    p_a["a" + a_id].speed = a_sp;
	    p_a.CrossFade("a" + a_id, a_fadetime);
    }
    void r_anim(int a_id, float a_fadetime = 0.33f, float a_sp = 1f) {
        p2_anmCnt = 0;
        switch(a_id){case 7:case 23:case 24:case 27:case 29:case 40: case 41:case 48:case 56:case 61:
          a_id +=4; if(a_id == 27)a_id = 25;
          break;
        }
        if(a_id >= 61)a_id  = 1;
	    if(a_id == 0)a_id = 1 ;
	    r_a["a" + a_id].speed = a_sp;
	    r_a.CrossFade("a" + a_id, a_fadetime);
    }
}
