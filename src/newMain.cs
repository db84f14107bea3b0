/*
 * Runs a looping demo scene with two animated characters. Each frame both characters turn to face
 * each other on the horizontal plane, and a frame counter steps both through clips named "a" plus
 * a number. The main camera jumps to random spots and drifts while it watches the first character.
 * Start caches the characters, their Animation components and the GUI objects. Update clears the
 * GUI, runs the scene, then updates touch input and rebuilds the GUI mesh, in that order.
 */
using UnityEngine;
using System.Collections.Generic ;
/*
 PADと呼ぶにはまだ本当に早いプログラムです
*/
public class newMain : MonoBehaviour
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

	Camera cam;
	GameObject p;Animation p_a ;
	GameObject r;Animation r_a ;
	int dummyCnt ,dummyAnm ;
	Vector3 dummyCamMove ;
	void Start() 
	{
		// At 30 frames per second the frame counters below become timers: 101 frames between clip
		// changes is about 3.4 seconds.
		Application.targetFrameRate = 30;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		cam = Camera.main;
		p = GameObject.Find("p1_02");p_a = p.GetComponent<Animation>() ;
		r = GameObject.Find("rv_02");r_a = r.GetComponent<Animation>() ;
        oGUI = GameObject.Find("oreGUI").GetComponent<OreGUI>();
        oGUICam = GameObject.Find("oreGUICam").GetComponent<Camera>();
        oGUIMat = oGUI.GetComponent<Renderer>().sharedMaterial;
        ot = new OreHelper.OreTouch();
	}
    void Update()
    {
//---------------
        CalcAsp();
        oGUI.Clear();
//  GAME
        p.transform.LookAt(r.transform.position);
        r.transform.LookAt(p.transform.position);
        // LookAt tilts a body when the two stand at different heights, so only the yaw is kept to
        // hold both upright.
        p.transform.localRotation = Quaternion.Euler (new Vector3(0,p.transform.eulerAngles.y,0));
        r.transform.localRotation = Quaternion.Euler (new Vector3(0,r.transform.eulerAngles.y,0));
        // A character that falls to -28 or lower is put back at the origin.
        if(p.transform.position.y <= -28)p.transform.position = Vector3 .zero ;
        if(r.transform.position.y <= -28)r.transform.position = Vector3 .zero ;
		// dummyCnt resets when it passes 100, so the clip changes every 101 frames. dummyAnm
		// cycles through 1 to 51, and both characters get the same number before p_anim and r_anim
		// remap it.
		dummyCnt++ ;if(dummyCnt>100){dummyCnt = 0; dummyAnm++ ;if(dummyAnm>=52)dummyAnm = 1;
            Debug.Log("アニメ : "+dummyAnm);
			p_anim(dummyAnm,0.5f,0.9f);
			r_anim(dummyAnm,0.5f,0.9f);
		}
        // This is true at counts 1, 33, 65 and 97, so the camera jumps four times per clip.
        if(dummyCnt%32==1){
            cam.transform.position = new Vector3(Random.Range(-50f,50f),Random.Range(0.5f,30),Random.Range(-50f,50f));

            Debug.Log("カメラとの距離  "+Vector3.Distance(p.transform.position ,cam.transform.position));
            cam.fieldOfView = Random.Range(20f,130f) ;
			dummyCamMove = new Vector3(Random.Range(-0.8f,0.8f),Random.Range(0,0.4f),Random.Range(-0.8f,0.8f));
        }
        cam.transform.position += dummyCamMove*0.33f ;cam.transform.LookAt(p.transform .position);
//---------------
        ot.Update();
        oGUI.UpdateMesh();
	}
    public void CalcAsp()
    {
        asp = (float)Screen.width/Screen.height;
        // Builds nine anchors in a span 10 units tall whose width scales with the aspect ratio. At
        // 1920x1080, asp is about 1.78, so L is (-8.89, 0).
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
    /// <summary>
    /// Ids of 62 and up drop by 61, so 62 becomes 1. Ids 4, 15, 18, 32, 41 and 50 move to the next
    /// number, so 4 plays "a5".
    /// </summary>
    void p_anim(int a_id, float a_fadetime = 0.33f, float a_sp = 1f) {
        if(a_id>=62)a_id -= 61 ;
        switch(a_id){case 4:case 15:case 18:case 32:case 41:  case 50:a_id++ ;break ;}
	    p_a["a" + a_id].speed = a_sp;
	    p_a.CrossFade("a" + a_id, a_fadetime);
    }
    void r_anim(int a_id, float a_fadetime = 0.33f, float a_sp = 1f) {
        // Listed ids shift up by four, so 7 plays "a11" and 23 lands on 25 instead of 27. A result
        // of 61 or more falls back to "a1", as 61 does by way of 65.
        switch(a_id){case 7:case 23:case 24:case 27:case 29:case 40: case 41:case 48:case 56:case 61:
          a_id +=4; if(a_id == 27)a_id = 25;
          break;
        }
        if(a_id >= 61)a_id  = 1;
	    r_a["a" + a_id].speed = a_sp;
	    r_a.CrossFade("a" + a_id, a_fadetime);
    }
}
