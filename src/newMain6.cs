/*
 * Each frame this component drives two animated Rigidbody GameObjects with random chances, moves
 * and re-aims the main camera, and refreshes an OreGUI mesh. Update rebuilds the screen-anchor
 * table, clears the GUI, bumps a frame counter, runs UpdatePlayer2 and then UpdateCamera, ticks
 * the touch handler and finally rebuilds the GUI mesh. Start must run first, since it finds every
 * scene object by name and seeds state through ResetGame. UpdatePlayer2 alternates between a
 * random-behaviour mode and a 120-frame mode in which both objects hold one shared clip. The p1p
 * and p2p objects are re-aimed every frame, and their yaw is the rotation that p1 and p2 ease
 * toward.
 */
using UnityEngine;
using System.Collections.Generic;

using static OreHelper;

public class newMain6 : MonoBehaviour
{
    /// <summary>
    /// While set, rotation easing is skipped for that object; the flag turns on at 1 in 900 per
    /// frame and off at 1 in 300, about 30 s on and 10 s off at 30 fps.
    /// </summary>
    bool p1_sleep;
    bool p2_sleep;
    /// <summary>
    /// Starts at 100 from ResetGame and is later re-rolled into 0..149; the thresholds 50, 60, 100
    /// and 130 in UpdatePlayer2 gate what the object may do.
    /// </summary>
    int p1_yaruki;
    int p2_yaruki;
    /// <summary>
    /// Clip number actually played after remapping, so the 30..36 check in UpdatePlayer2 sees the
    /// real clip.
    /// </summary>
    int p1_nowanim;
    int p2_nowanim;

    /// <summary>
    /// 0 runs the random behaviour; 1 holds both objects on one clip while sp_cnt counts to 120.
    /// </summary>
    int sp_mode;
    int sp_cnt;

    /// <summary>
    /// Flips on each camera cut: 0 follows p1_tage and 1 follows p2_tage.
    /// </summary>
    int camTarget;
    GameObject p1_tage;
    GameObject p2_tage;

    /// <summary>
    /// Moved onto p1 and p2 each frame and turned to face the other one with only yaw kept; their
    /// localRotation is the easing target.
    /// </summary>
    GameObject p1p;
    GameObject p2p;

    float dm_1;
    float dm_2;
    float dm_3;

    Camera cam;
    GameObject p1;
    Animation p1_a;
    GameObject p2;
    Animation p2_a;

    int mainCnt;
    int dummyAnm;
    /// <summary>
    /// Per-cut drift, scaled by 0.33 and added to the camera position every frame.
    /// </summary>
    Vector3 dummyCamMove;
    /// <summary>
    /// Smoothed look-at points; each moves only while its side is the camera target.
    /// </summary>
    Vector3 name_p1;
    Vector3 name_p2;

    /// <summary>
    /// Read by UpdatePlayer: 0 eases rotation toward p1p, 1 holds the current rotation.
    /// </summary>
    int p1_tired;
    int p2_tired;

    int p1_state;
    int p2_state;

    /// <summary>
    /// Set to 0 by each p1_anim or p2_anim call; UpdatePlayer waits for 180 frames before picking a
    /// new random clip.
    /// </summary>
    int p1_anmCnt;
    int p2_anmCnt;

    /// <summary>
    /// Carried between frames so each Lerp continues from the previous smoothed rotation.
    /// </summary>
    Quaternion p1q;
    Quaternion p2q;

    /// <summary>
    /// Keys for posParam: C is the origin, L and R lie at ±5*asp horizontally, and T and B add ±5
    /// vertically.
    /// </summary>
    [System.Serializable]
    public enum PosType { C, CT, CB, L, LT, LB, R, RT, RB };
    
    OreGUI oGUI;
    float asp;
    Dictionary<PosType, Vector2> posParam;
    Camera oGUICam;
    Material oGUIMat;
    float[] hanyof = new float[30];

    OreTouch ot;

    // Update is called once per frame
    void Update()
    {
        // posParam is rebuilt from the current screen size before the GUI is cleared and refilled.
        CalcAsp();
        oGUI.Clear();

        // The first frame makes this 1, and 1 % 160 == 1, so the camera cuts on the very first
        // frame.
        mainCnt++;
        
        UpdatePlayer2();
        UpdateCamera();
        
        ot.Update();

        oGUI.UpdateMesh();
    }

    public void UpdatePlayer2()
    {
        if(sp_mode == 0)
        {
        //0 p1がp2に追いつく
        float fighterDist1 = Vector3.Distance(p1.transform.position, p2.transform.position);
        // Far apart, at 13 units or more: if yaruki is at least 50, there is a 1 in 30 chance per
        // frame to play a clip from 30..36 and push toward p2 with an impulse of 3..11.
        if(fighterDist1 >= 13f)
        {
            if(p1_yaruki >= 50 && Random.Range(0, 30) == 0)
            {
                p1_anim(30 + Random.Range(0, 7), Random.Range(0.2f, 3f), Random.Range(0.33f, 1.66f));
                p1.GetComponent<Rigidbody>().AddForce((p2.transform.position - p1.transform.position).normalized * Random.Range(3f, 11f), ForceMode.Impulse);
            }
        }
        else
        {
            // Close together: a clip from the 30..36 approach set has a 1 in 60 chance per frame
            // of being replaced by any clip.
            if(p1_nowanim >= 30 && p1_nowanim <= 36 &&   Random.Range(0, 60) == 0)
            {
                p1_anim(Random.Range(0, 62), Random.Range(0.33f, 1.6f), Random.Range(0.25f, 2f));
            }

            if(p1_yaruki >= 100 && Random.Range(0, 30) == 0)
            {
                p1_anim(Random.Range(0, 62), Random.Range(0.2f, 1f), Random.Range(0.33f, 2f));
                p1.GetComponent<Rigidbody>().AddForce((p2.transform.position - p1.transform.position).normalized * Random.Range(3f, 11f), ForceMode.Impulse);
            }
        }

        //yaruki
        if(Random.Range(0, 400) == 0)
        {
            // Runs about once per 400 frames (about 13 s at 30 fps); a new value below 50 plays a
            // slow clip 40% of the time (draws 60..99 of 0..99).
            p1_yaruki = Random.Range(0, 150);
            if(p1_yaruki < 50 && Random.Range(0, 100) >= 60)
            {
                p1_anim(Random.Range(0, 62), Random.Range(0.1f, 2.66f), Random.Range(0.1f, 0.5f));
            }
        }

        // Above 130 the object may jump while at height 10 or below; 1 jump in 12 uses the larger
        // 20..40 impulse. It also has a 1 in 3 chance per frame of a random clip, about ten
        // changes a second at 30 fps.
        if(p1_yaruki > 130)
        {
            //jump
            if(Random.Range(0, 50) == 0)
            {
                    if(p1.transform.position.y <= 10)
                    {
                        if(Random.Range(0, 12) == 0)
                        {
                            p1.GetComponent<Rigidbody>().AddForce(Vector3.up * Random.Range(20f, 40f), ForceMode.Impulse);
                        }
                        else
                        {
                            p1.GetComponent<Rigidbody>().AddForce(Vector3.up * Random.Range(10f, 25f), ForceMode.Impulse);
                        }
                    }
            }
           
            //at_random
            if(Random.Range(0, 3) == 0)
            {
                p1_anim(Random.Range(0, 62), Random.Range(0.1f, 0.33f), Random.Range(0.5f, 2.5f));
            }
        }

        if(!p1_sleep)
        {
            // Eases 4.5% of the way toward p1p's yaw each frame; while asleep, p1q copies the
            // current rotation so waking does not snap.
            p1q = Quaternion.Lerp(p1q, p1p.transform.localRotation, 0.045f);
            p1.transform.localRotation = p1q;

            if(Random.Range(0, 900) == 0)
            {
                p1_sleep = true;
            }
        }
        else
        {
            p1q = p1.transform.localRotation;

            if(Random.Range(0, 300) == 0)
            {
                p1_sleep = false;
            }
        }


        // Horizontal distance from the world origin; beyond 28, with yaruki above 60, the object
        // is pushed back toward the origin.
        float _dist1 = Vector3.Distance(Vector3.zero, new Vector3(p1.transform.position.x, 0, p1.transform.position.z));
            if(p1_yaruki > 60 && _dist1 >= 28   && Random.Range(0, 25) == 0)
            {
                p1.GetComponent<Rigidbody>().AddForce((Vector3.zero - p1.transform.position).normalized * Random.Range(3f, 11f), ForceMode.Impulse);

                if(Random.Range(0, 3) == 0)
                {
                    p1_anim(Random.Range(0, 62), Random.Range(0.1f, 0.5f), Random.Range(0.33f, 1.5f));
                }
            }

        //player2
        float fighterDist2 = Vector3.Distance(p1.transform.position, p2.transform.position);
        // Player 2 follows the same rules with the roles swapped, but its clip numbers pass
        // through p2_anim's own remapping.
        if(fighterDist2 >= 13f)
        {
            if(p2_yaruki >= 50 && Random.Range(0, 30) == 0)
            {
                p2_anim(30 + Random.Range(0, 7), Random.Range(0.2f, 3f), Random.Range(0.33f, 1.66f));
                p2.GetComponent<Rigidbody>().AddForce((p1.transform.position - p2.transform.position).normalized * Random.Range(3f, 11f), ForceMode.Impulse);
            }
        }
        else
        {
            if(p2_nowanim >= 30 && p2_nowanim <= 36 &&   Random.Range(0, 60) == 0)
            {
                p2_anim(Random.Range(0, 62), Random.Range(0.33f, 1.6f), Random.Range(0.25f, 2f));
            }

            if(p2_yaruki >= 100 && Random.Range(0, 30) == 0)
            {
                p2_anim(Random.Range(0, 62), Random.Range(0.2f, 1f), Random.Range(0.33f, 2f));
                p2.GetComponent<Rigidbody>().AddForce((p1.transform.position - p2.transform.position).normalized * Random.Range(3f, 11f), ForceMode.Impulse);
            }
        }

        //yaruki
        if(Random.Range(0, 400) == 0)
        {
            p2_yaruki = Random.Range(0, 150);
            if(p2_yaruki < 50 && Random.Range(0, 100) >= 60)
            {
                p2_anim(Random.Range(0, 62), Random.Range(0.1f, 2.66f), Random.Range(0.1f, 0.5f));
            }
        }

        if(p2_yaruki > 130)
        {
            //jump
            if(Random.Range(0, 50) == 0)
            {
                    if(p2.transform.position.y <= 10)
                    {
                        if(Random.Range(0, 12) == 0)
                        {
                            p2.GetComponent<Rigidbody>().AddForce(Vector3.up * Random.Range(20f, 40f), ForceMode.Impulse);
                        }
                        else
                        {
                            p2.GetComponent<Rigidbody>().AddForce(Vector3.up * Random.Range(10f, 25f), ForceMode.Impulse);
                        }
                    }
            }
           
            //at_random
            if(Random.Range(0, 3) == 0)
            {
                p2_anim(Random.Range(0, 62), Random.Range(0.1f, 0.33f), Random.Range(0.5f, 2.5f));
            }
        }

        if(!p2_sleep)
        {
            p2q = Quaternion.Lerp(p2q, p2p.transform.localRotation, 0.045f);
            p2.transform.localRotation = p2q;

            if(Random.Range(0, 900) == 0)
            {
                p2_sleep = true;
            }
        }
        else
        {
            p2q = p2.transform.localRotation;

            if(Random.Range(0, 300) == 0)
            {
                p2_sleep = false;
            }
        }


        float _dist2 = Vector3.Distance(Vector3.zero, new Vector3(p2.transform.position.x, 0, p2.transform.position.z));
            if(p2_yaruki > 60 && _dist2 >= 28   && Random.Range(0, 25) == 0)
            {
                p2.GetComponent<Rigidbody>().AddForce((Vector3.zero - p2.transform.position).normalized * Random.Range(3f, 11f), ForceMode.Impulse);

                if(Random.Range(0, 3) == 0)
                {
                    p2_anim(Random.Range(0, 62), Random.Range(0.1f, 0.5f), Random.Range(0.33f, 1.5f));
                }
            }

        //sp_event
        if(Random.Range(0, 900) == 0)
        {
            // The chance chain leaves 1 in place about 28% of the time: 6/7 × 6/7 × 2/3 × 3/4 ×
            // 3/4 ≈ 0.2755.
            int rndSp = 1; //王子

            if(Random.Range(0, 7) == 0)
            {
                rndSp = 21;
            }
            else if(Random.Range(0, 7) == 0)
            {
                rndSp = 37;
            }
            else if(Random.Range(0, 3) == 0)
            {
                rndSp = 42;
            }
            else if(Random.Range(0, 4) == 0)
            {
                rndSp = Random.Range(0, 21);
            }
            else if(Random.Range(0, 4) == 0)
            {
                rndSp = Random.Range(0, 62);
            }

            // Both objects get the same number, fade and speed so they start together.
            float randSpd = Random.Range(0.33f, 2f);

            p1_anim(rndSp, 0.66f, randSpd);
            p2_anim(rndSp, 0.66f, randSpd);

            // Mode 1 then lasts 120 frames, 4 s at 30 fps, with no random actions.
            sp_cnt = 0;
            sp_mode = 1;
        }
        }

        else
        {
            // In mode 1 rotation eases whatever the sleep flags say.
            p1q = Quaternion.Lerp(p1q, p1p.transform.localRotation, 0.045f);
            p1.transform.localRotation = p1q;
            p2q = Quaternion.Lerp(p2q, p2p.transform.localRotation, 0.045f);
            p2.transform.localRotation = p2q;

            sp_cnt++;
            if(sp_cnt >= 120)
            {
                sp_mode = 0;
            }
        }

        // The helpers are placed after the behaviour runs, so the next frame's Lerp uses this
        // frame's positions; keeping only yaw means the easing turns around the vertical axis
        // only.
        p1p.transform.position = p1.transform.position;
        p1p.transform.LookAt(p2.transform.position);
        p1p.transform.localRotation = Quaternion.Euler(new Vector3(0, p1p.transform.eulerAngles.y, 0));

        p2p.transform.position = p2.transform.position;
        p2p.transform.LookAt(p1.transform.position);
        p2p.transform.localRotation = Quaternion.Euler(new Vector3(0, p2p.transform.eulerAngles.y, 0));

        //映らん
        if(p1.transform.position.y <= -28)
        {
            // Falling to y -28 or below moves the object back to the origin; setting the position
            // leaves the Rigidbody velocity as it was.
            p1.transform.position = Vector3.zero;
        }
        if(p2.transform.position.y <= -28)
        {
            p2.transform.position = Vector3.zero;
        }
    }

    /// <summary>
    /// This simpler routine steers only p1: a random clip from 0..51 after 180 idle frames, and a 1
    /// in 30 chance per frame of clip 30 with an impulse of 7 toward p2.
    /// </summary>
    public void UpdatePlayer()
    {
        p1_anmCnt++;
        p2_anmCnt++;

        if(p1_anmCnt >= 180 && Random.Range(0, 100) == 0)
        {
            p1_anim(Random.Range(0, 52), Random.Range(0.1f, 1.8f), Random.Range(0.3f, 3f));
        }
        if(p2_anmCnt >= 180 && Random.Range(0, 100) == 0)
        {
            p2_anim(Random.Range(0, 52), Random.Range(0.1f, 1.8f), Random.Range(0.3f, 3f));
        }

        p1p.transform.position = p1.transform.position;
        p1p.transform.LookAt(p2.transform.position);
        p1p.transform.localRotation = Quaternion.Euler(new Vector3(0, p1p.transform.eulerAngles.y, 0));

        if(Random.Range(0, 30) == 0)
        {
            p1_anim(30, 0.3f, 1f);

            Debug.Log("どぅーん");
            p1.GetComponent<Rigidbody>().AddForce((p2.transform.position - p1.transform.position).normalized * 7, ForceMode.Impulse);
        }

        if(p1_tired == 0)
        {
            p1q = Quaternion.Lerp(p1q, p1p.transform.localRotation, 0.045f);
            p1.transform.localRotation = p1q;
        }
        else if(p1_tired == 1)
        {
            p1q = p1.transform.localRotation;
        }

        if(p1.transform.position.y <= -28)
        {
            p1.transform.position = Vector3.zero;
        }
        if(p2.transform.position.y <= -28)
        {
            p2.transform.position = Vector3.zero;
        }
    }

    public void UpdateCamera()
    {
        // Cuts happen at mainCnt 1, 161, 321 and so on, about every 5.3 s at 30 fps.
        if(mainCnt % 160 == 1)
        {
            if(camTarget == 0)
            {
                camTarget = 1;
            }
            else
            {
                camTarget = 0;
            }

            // The camera lands in a 100 × 100 area at height 0.5..30; if it is within 7 of either
            // object it re-rolls once at height 13.5 or more, and that second position is not
            // checked again.
            cam.transform.position = new Vector3(Random.Range(-50f, 50), Random.Range(0.5f, 30), Random.Range(-50f, 50));

            //check
            if(Vector3.Distance(p1.transform.position, cam.transform.position) <= 7 
                || Vector3.Distance(p2.transform.position, cam.transform.position) <= 7)
            {
                cam.transform.position = new Vector3(Random.Range(-50f, 50), Random.Range(13.5f, 30), Random.Range(-50f, 50));
            }
            
            cam.fieldOfView = Random.Range(19f, 66f);
            dummyCamMove = new Vector3(
                Random.Range(-0.8f, 0.8f), 
                Random.Range(0f, 0.4f), 
                Random.Range(-0.8f, 0.8f)
            );
        }

        // The look-at point closes 2% of the remaining gap per frame, so after a switch it starts
        // from where it was last left; 0.98^34 ≈ 0.5 halves the gap in about 34 frames.
        if(camTarget == 0)
        {
            name_p1 += (p1_tage.transform.position - name_p1) * 0.02f;

            // Horizontal drift can reach 0.264 per frame, about 42 units per axis over a 160-frame
            // cut; vertical drift only goes up.
            cam.transform.position += dummyCamMove * 0.33f;
            cam.transform.LookAt(name_p1);
        }
        else if(camTarget == 1)
        {
            name_p2 += (p2_tage.transform.position - name_p2) * 0.02f;

            cam.transform.position += dummyCamMove * 0.33f;
            cam.transform.LookAt(name_p2);
        }
    }

    
    void Start()
    {
        // Every frame-count timing in this class assumes 30 fps.
        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        
        cam = Camera.main;
        
        //player1
        p1 = GameObject.Find("p1_02");
        // GameObject.Find returns null for a missing name, and the GetComponent call on it would
        // then throw.
        p1_a = p1.GetComponent<Animation>();

        p2 = GameObject.Find("rv_02");
        p2_a = p2.GetComponent<Animation>();

        oGUI = GameObject.Find("oreGUI").GetComponent<OreGUI>();
        oGUICam = GameObject.Find("oreGUICam").GetComponent<Camera>();
        oGUIMat = oGUI.GetComponent<Renderer>().sharedMaterial;

        //other
        ot = new OreTouch();

        p1_tage = GameObject.Find("p1_tage");
        p2_tage = GameObject.Find("p2_tage");

        p1p = GameObject.Find("p1p");
        p2p = GameObject.Find("p2p");

        // A fade time of 0 switches both objects to clip 1 at once.
        p1_anim(1, 0, 1);
        p2_anim(1, 0, 1);

        ResetGame();
    }

	/// <summary>
	/// A yaruki of 100 meets the 50, 60 and 100 thresholds but not 130, so both objects start by
	/// approaching and pushing, with no jumps.
	/// </summary>
	void ResetGame()
	{
		p1_state = 0;
		p2_state = 0;
		
		p1_anmCnt = 0;
		p2_anmCnt = 0;

		p1_sleep = false;
		p2_sleep = false;
		
		p1_yaruki = 100;
        p2_yaruki = 100;

		sp_mode = 0;
		
	}



    /// <summary>
    /// Plays clip "a" + id at once with no blend; ids of 62 or more drop by 61, and the listed ids
    /// move to the next number.
    /// </summary>
    void Animate(Animation aa, int a_id, float a_sp = 1f)
    {
        if(a_id >= 62) a_id -= 61;

        if(a_id == 4 || a_id == 15 ||  a_id == 32 || a_id == 41 || a_id == 50)
        {
            a_id++;
        }

        aa["a" + a_id].speed = a_sp;

        aa.Play("a" + a_id);
    }

    /// <summary>
    /// Same remapping as Animate, plus 18, but it blends over a_fadetime.
    /// </summary>
    void CrossFade(Animation aa, int a_id, float a_fadetime = 0.33f, float a_sp = 1f)
    {
        if(a_id >= 62) a_id -= 61;

        if(a_id == 4 || a_id == 15 || a_id == 18 || a_id == 32 || a_id == 41 || a_id == 50)
        {
            a_id++;
        }

        aa["a" + a_id].speed = a_sp;

        aa.CrossFade("a" + a_id, a_fadetime);
    }

    /// <summary>
    /// For example 18 becomes 19, 63 becomes 2 and 0 becomes 1; resetting p1_anmCnt restarts
    /// UpdatePlayer's 180-frame wait.
    /// </summary>
    void p1_anim(int a_id, float a_fadetime = 0.33f, float a_sp = 1f)
    {
        p1_anmCnt = 0;

        if(a_id >= 62) a_id -= 61;

        if(a_id == 4 || a_id == 15 || a_id == 18 || a_id == 32 || a_id == 41 || a_id == 50)
        {
            a_id++;
        }

        Debug.Log("p_anim : " + a_id + "  :  " + a_fadetime);

        if(a_id == 0) a_id = 1;
        p1_a["a" + a_id].speed = a_sp;

        p1_a.CrossFade("a" + a_id, a_fadetime);

        p1_nowanim = a_id;
    }
    /// <summary>
    /// Uses a different map: listed ids gain 4, 23 goes 27 and then 25, and anything of 61 or more
    /// becomes 1. So 7 becomes 11 and 61 becomes 1.
    /// </summary>
    void p2_anim(int a_id, float a_fadetime = 0.33f, float a_sp = 1f)
    {
        p2_anmCnt = 0;

        if(a_id == 7 || a_id == 23 ||   a_id == 24 || a_id == 27 || a_id == 29 || a_id == 40 || a_id == 41 ||  a_id == 48 || a_id == 56 || a_id == 61)
        {
            a_id += 4;

            if(a_id == 27) a_id = 25;
        }

        if(a_id >= 61) a_id = 1;

        Debug.Log("r_anim : " + a_id + "  :  " + a_fadetime);
        if(a_id == 0) a_id = 1;
        p2_a["a" + a_id].speed = a_sp;

        p2_a.CrossFade("a" + a_id, a_fadetime);
        p2_nowanim = a_id;
    }

    public void CalcAsp()
    {
        // A 1920 × 1080 screen gives asp ≈ 1.778, which puts PosType.L at about (-8.89, 0).
        asp = (float)Screen.width / (float)Screen.height;

        //Enumを使ったやり方
        posParam = new Dictionary<PosType, Vector2>{
        { PosType.C, new Vector2(0, 0) },
        { PosType.CT, new Vector2(0, 5) },
        { PosType.CB, new Vector2(0, -5) },
        { PosType.L, new Vector2(-5 * asp, 0) },
        { PosType.LT, new Vector2(-5 * asp, 5) },
        { PosType.LB, new Vector2(-5 * asp, -5) },
        { PosType.R, new Vector2(5 * asp, 0) },
        { PosType.RT, new Vector2(5 * asp, 5) },
        { PosType.RB, new Vector2(5 * asp, -5) }
    };
    }
}
