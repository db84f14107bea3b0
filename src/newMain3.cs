/*
 * Runs a demo scene in which the first character turns smoothly toward the second and now and then
 * plays clip 30 while an impulse pushes it at the second. A helper object p1p copies the first
 * character's position each frame and faces the second on yaw only. Its rotation is the target
 * that p1q is lerped toward. Random idle clips, a fall reset, a jumping and drifting camera and an
 * eased camera gaze fill the rest of Update, and touch and GUI updates come last.
 */
using UnityEngine;
using System.Collections.Generic ;
/*
 PADと呼ぶにはまだ本当に早いプログラムです
*/
public class newMain3 : MonoBehaviour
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
    GameObject p1p,p2p;
	Camera cam;
	GameObject p;Animation p_a ;
	GameObject r;Animation r_a ;
	int dummyCnt ,dummyAnm ;
	Vector3 dummyCamMove ,name_p1    ,name_p2;

    int p1_tired =0 ,p2_tired=0;
    int p1_state=0,p2_state=0;


    int p1_anmCnt=0,p2_anmCnt=0;

    Quaternion p1q;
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
		// p1p is the rotation helper that turns toward the second character. p2p is looked up here
		// too.
		p1p = GameObject.Find("p1p");p2p = GameObject.Find("p2p");
		p_anim(1,0,1) ; r_anim(1,0,1) ;


	}void ResetGame(){ p1_state = 0;p2_state = 0; p1_anmCnt = 0;p2_anmCnt=0; }
    void Update()
    {
//---------------

        CalcAsp();
        oGUI.Clear();

        //安全化
        p1_anmCnt++ ; p2_anmCnt++ ;
        // After 180 idle frames, each frame has a 1 in 100 chance of a random clip with a random
        // fade and speed. Calling p_anim or r_anim resets that character's counter.
        if(p1_anmCnt >= 12 *15 &&   Random.Range(0,100) == 0)p_anim( Random.Range(0,52), Random.Range(0.1f ,1.8f),Random.Range(0.3f ,3f)); 
        if(p2_anmCnt >= 12 *15 &&   Random.Range(0,100) == 0)r_anim( Random.Range(0,52), Random.Range(0.1f ,1.8f),Random.Range(0.3f ,3f)); 

//  GAME
        p1p.transform.position = p.transform.position ; p1p.transform.LookAt(r.transform.position);
        // Only the yaw is kept, so the target rotation never tilts the body.
        p1p.transform.localRotation = Quaternion.Euler (new Vector3(0,p1p.transform.eulerAngles.y,0));

        // There is a 1 in 30 chance per frame, about once a second at 30 fps. The first character
        // plays "a30" and gets an impulse of 7 along the unit direction to the second.
        if(Random.Range(0,30)==0){
			p_anim(30,0.3f,1);
            Debug.Log("どぅーん");
		   p.GetComponent< Rigidbody > ().AddForce((r.transform.position - p.transform.position  ).normalized  * 7 ,ForceMode.Impulse);
        }

          // When p1_tired is 0, p1q moves 4.5% of the way to the helper's rotation each frame, so
          // the turn lags behind. When it is 1, p1q copies the body, so easing later starts from
          // the current pose. Any other value changes neither.
          if(p1_tired == 0){
          p1q  = Quaternion.Lerp(p1q,p1p.transform.localRotation,0.045f);
		p.transform.localRotation = p1q ;
          }else if( p1_tired ==1){
          p1q  = p.transform.localRotation;
          }
        if(p.transform.position.y <= -28)p.transform.position = Vector3 .zero ;
        if(r.transform.position.y <= -28)r.transform.position = Vector3 .zero ;
		dummyCnt++ ;
        if(dummyCnt % 160 == 1) {
			cam.transform.position = new Vector3(Random.Range(-50f,50f),Random.Range(0.5f,30),Random.Range(-50f,50f));
			// This second assignment is the one that holds, so the camera ends up between 13.5 and
			// 30 high.
			cam.transform.position = new Vector3(Random.Range(-50f,50f),Random.Range(13.5f,30),Random.Range(-50f,50f));
				cam.fieldOfView = Random.Range(19f,66f);
			dummyCamMove = new Vector3(Random.Range(-0.8f,0.8f),Random.Range(0,0.4f),Random.Range(-0.8f,0.8f));
        }
        cam.transform.position += dummyCamMove*0.33f ;cam.transform.LookAt(p.transform .position);
        // The gaze point closes 2% of its gap each frame, so half of it is gone in about 34
        // frames.
        name_p1 += (p1_tage.transform.position - name_p1) * 0.02f; ; cam.transform.LookAt(name_p1);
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
        p1_anmCnt = 0;
         if(a_id>=62)a_id -= 61 ;
        switch(a_id){case 4:case 15:case 18:case 32:case 41:  case 50:a_id++ ;break ;}
		     // Logs the remapped id before 0 is turned into 1.
		     Debug.Log("p_anim : "+a_id + "  :  "+a_fadetime);
	    if(a_id == 0)a_id = 1 ;
	    p_a["a" + a_id].speed = a_sp;
	    p_a.CrossFade("a" + a_id, a_fadetime);
    }
    void r_anim(int a_id, float a_fadetime = 0.33f, float a_sp = 1f) {
        p2_anmCnt = 0;
        // 23 becomes 25, and 61 becomes 65, which the next check sends to 1.
        switch(a_id){case 7:case 23:case 24:case 27:case 29:case 40: case 41:case 48:case 56:case 61:
          a_id +=4; if(a_id == 27)a_id = 25;
          break;
        }
        if(a_id >= 61)a_id  = 1;
		     Debug.Log("r_anim : "+a_id + "  :  "+a_fadetime);
	    if(a_id == 0)a_id = 1 ;
	    r_a["a" + a_id].speed = a_sp;
	    r_a.CrossFade("a" + a_id, a_fadetime);
    }
}
