/*
 * Runs a two-fighter physics scene from one MonoBehaviour through a frame-counted state value: 0
 * is the title, 100 is play, 1000 is the result, and 9999 has its own branch. Each Update advances
 * the counters, runs the handler for the current state, then handles the inu and worm_oya events
 * and the camera. During play, UpdatePlayer2 moves both fighters by chance, scaled by their yaruki
 * and sleep values, and launches abo bombs on input. When a fighter drops below y -28, time
 * freezes and CalcOmikuji picks a result from the other fighter's score; Result shows it for 150
 * frames and then calls ResetGame. Every clip change goes through p1_anim or p2_anim, which remap
 * ids and respect the notAnmCnt lock.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class newMain7 : MonoBehaviour
{
    GameObject worm_oya;
    /// <summary>
    /// Screen aspect divided by 16:9, set once in Start: 1920x1080 gives 1.0 and 1024x768 gives
    /// 0.75. It scales the widths of the title text and the warning texture.
    /// </summary>
    float asp16;

    int unkoNum;


    /// <summary>
    /// Spawn odds used by UpdateInu: each 90-frame check spawns an unko with chance 1 in this
    /// value, so the initial 20 means 5%.
    /// </summary>
    private int unkoKakuritsu = 20;

    /// <summary>
    /// 0 is the title, 100 is play, 1000 is the result screen and 9999 is the other branch in
    /// Update; any other value runs no state handler.
    /// </summary>
    public int state;
    /// <summary>
    /// Frames spent in the current state. Title leaves at 160 and Result leaves at 150.
    /// </summary>
    int stateCnt;
    /// <summary>
    /// Keys of posParam, which CalcAsp rebuilds every frame.
    /// </summary>
    [Serializable]
    public enum PosType {  C, CT, CB, L, LT, LB, R, RT, RB}
    bool p1_sleep;
    bool p2_sleep;
    /// <summary>
    /// Ranges over 0 to 149 once reassigned and starts at 100 after ResetGame; the thresholds 50,
    /// 60, 100 and 130 in UpdatePlayer2 gate approach, edge recovery, close attacks and jumping.
    /// </summary>
    int p1_yaruki;
    int p2_yaruki;
    /// <summary>
    /// Last clip id actually sent by p1_anim, after remapping.
    /// </summary>
    int p1_nowanim;
    int p2_nowanim;
    /// <summary>
    /// 0 runs the normal AI; 1 plays a shared clip on both fighters for 120 frames, counted by
    /// sp_cnt.
    /// </summary>
    int sp_mode;
    int sp_cnt;
    /// <summary>
    /// While above zero, p1_anim and p2_anim ignore every request. Update counts it down by one
    /// each frame.
    /// </summary>
    int notAnmCnt;
    int totalCnt;
    /// <summary>
    /// Result code 1 to 6 from CalcOmikuji; 1 to 4 come from p1_score and 5 to 6 from p2_score, and
    /// Result draws textures chosen by it.
    /// </summary>
    int omikuji;
    /// <summary>
    /// Rises by 1 for each bomb and decays every frame in UpdatePlayer2; from 16 upward it drains
    /// p1_score and shows the warning.
    /// </summary>
    float aboRate;
    public GameObject abo;
    public GameObject abo_frac;
    public GameObject inu;
    public GameObject ketu;
    public GameObject guard;
    public GameObject unko;
    public GameObject unko_frac;
    int p1_score;
    int p2_score;
    /// <summary>
    /// aboNum, fracNum and unkoNum only count up, so each spawned object gets a distinct name that
    /// the public callbacks later pass to GameObject.Find.
    /// </summary>
    int aboNum;
    int fracNum;
    /// <summary>
    /// 0 makes the camera follow p1_tage and 1 makes it follow p2_tage; each cut flips it.
    /// </summary>
    int camTarget;
    int camCnt;
    GameObject p1_tage;
    GameObject p2_tage;
    /// <summary>
    /// p1p and p2p are helpers placed on each fighter and turned to face the opponent; the fighters
    /// ease toward their rotation.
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
    /// Drift added to the camera every frame at a third of its size, re-rolled on each cut.
    /// </summary>
    Vector3 dummyCamMove;
    /// <summary>
    /// Smoothed point the camera looks at, chasing p1_tage or p2_tage.
    /// </summary>
    Vector3 name_p1;
    Vector3 name_p2;


    int p1_tired;
    int p2_tired;

    int p1_state;
    int p2_state;
    int p1_anmCnt;
    int p2_anmCnt;
    float[] hanyof = new float[30];

    /// <summary>
    /// Eased rotation of each fighter, kept apart from the transform so the easing survives the
    /// frames where something else sets the rotation.
    /// </summary>
    Quaternion p1q;
    Quaternion p2q;

    OreGUI oGUI;
    /// <summary>
    /// Raw width/height ratio refreshed each frame by CalcAsp.
    /// </summary>
    float asp;
    Dictionary<PosType, Vector2> posParam;
    Camera oGUICam;
    Material oGUIMat;
    OreHelper.OreTouch ot;


    /// <summary>
    /// Unity calls Update every rendered frame even while Time.timeScale is 0, so the result screen
    /// keeps counting frames while physics is frozen.
    /// </summary>
    void Update()
    {
        // Recomputed every frame so the aspect values follow a window resize.
        CalcAsp();

        // Clear comes before every oGUI draw call in this frame, and UpdateMesh at the end of
        // Update comes after all of them.
        oGUI.Clear();
        totalCnt++;

        mainCnt ++;

        stateCnt++;

        // Counting down before the state handlers means a lock of 60 blocks animation requests for
        // the next 59 frames.
        if(notAnmCnt > 0){
            notAnmCnt--;
        }

        if (state == 0)
        {
            Title();

        }
        else if (state == 100)
        {
            UpdatePlayer2();


        }
        else if (state == 1000)
        {
            Result();
        
        }
        else if (state == 9999)
        { //エラー

            oGUI.drawText_2017c(0, "KARATE URANAI", 0.0f, 0.0f , 1.6f * asp16, 0.18f, new Color(1.0f, 1.0f, 0.0f, 1.0f));

            // totalCnt is never reset in this class, so these two branches run only on the frames
            // where the count since load is exactly 90 or 100, and only if state is 9999 then.
            if(totalCnt == 90){
                

                // Integer Range excludes its maximum, so rr is 1 to 59 and both fighters get the
                // same clip.
                int rr = UnityEngine.Random.Range (1, 60);

                p1_anim(rr, 0.5f,0.9f);
                p2_anim(rr, 0.5f,0.9f);

                ResetGame();


            }

            if(totalCnt == 100){

                if(camTarget == 0){
                    camTarget = 1;
                }else{
                    camTarget = 0;
                }

                cam.transform.position = new Vector3(UnityEngine.Random.Range(-50f,50f),UnityEngine.Random.Range(0.4f,11f),UnityEngine.Random.Range(-50f,50f));


                if(UnityEngine.Random.Range(0,100) > 70){
                    cam.transform.position = new Vector3(UnityEngine.Random.Range(-50f,50f),UnityEngine.Random.Range(0.4f,20f),UnityEngine.Random.Range(-50f,50f));
                }

                if(Vector3.Distance(p1.transform.position,cam.transform.position) <= 7.0f || Vector3.Distance(p2.transform.position,cam.transform.position) <= 7.0f){
                    cam.transform.position = new Vector3(UnityEngine.Random.Range(-50f,50f),UnityEngine.Random.Range(13.5f,30f),UnityEngine.Random.Range(-50f,50f));
                }


                cam.fieldOfView = UnityEngine.Random.Range(19f,66f);


                if(UnityEngine.Random.Range(0,100) > 60){
                    cam.fieldOfView = UnityEngine.Random.Range(19f,84f);
                }

                dummyCamMove = new Vector3(UnityEngine.Random.Range(-0.8f,0.8f) ,UnityEngine.Random.Range(0.0f,0.4f),UnityEngine.Random.Range(-0.8f,0.8f));

                name_p1 = name_p1 + ((p1_tage.transform.position - name_p1)*0.33f);
                name_p2 = name_p2 + ((p2_tage.transform.position - name_p2)*0.33f);




                state = 0;

            }


        }

        // The test mainCnt > 600 skips frame 600, so the first 30% roll comes at frame 1200 and
        // then every 600 frames. Only ResetGame hides the worm again.
        if(mainCnt > 600){ //ミミズ
            if(mainCnt % 600 == 0){
                if(UnityEngine.Random.Range(0,100) >= 70){ //30%の確率で出現
                    worm_oya.SetActive(true);
                }
            }
        }


        //inu

        if(inu.activeSelf == false){  
            // Spawning is only tried while inu is inactive; the first roll comes at frame 400.
            // While it is active it is driven by UpdateInu instead.
            if(mainCnt > 200){
                if(mainCnt % 200 == 0){
                    if(UnityEngine.Random.Range(0,100) >= 70){ //30%の確率で出現
                        inu.SetActive(true);
                    }
                }
            }
        }else{

            UpdateInu();

        }


        UpdateCamera();
        // Time.timeScale is global and survives a scene load, so it is set back to 1 first;
        // otherwise a reset during the frozen result would start the reloaded scene frozen.
        if(Input.GetButtonDown("reset")){
            Time.timeScale = 1f;
            Application.LoadLevel(Application.loadedLevel);
        }


        ot.Update();

        oGUI.UpdateMesh();

    }

    /// <summary>
    /// Idle screen: the fighters turn toward each other and play a random clip every 100 frames
    /// until a timeout or a button press starts play.
    /// </summary>
    void Title(){

        if(mainCnt % 100 == 0){

            int rr = UnityEngine.Random.Range (1, 60);

            p1_anim(rr, 0.5f,0.9f);
            p2_anim(rr ,0.5f,0.9f);

        }


        p1.transform.LookAt(p2.transform.position);
        p2.transform.LookAt(p1.transform.position);

        p1.transform.localRotation = UnityEngine.Quaternion.Euler( new Vector3(0,p1.transform.eulerAngles.y,0));
        p2.transform.localRotation = UnityEngine.Quaternion.Euler( new Vector3(0,p2.transform.eulerAngles.y,0));

        // Eases 4.5% per frame toward whatever rotation p1p and p2p last had, because Title itself
        // never moves those helpers.
        p1q = Quaternion.Lerp(p1q, p1p.transform.localRotation, 0.045f);
        p1.transform.localRotation = p1q;
        p2q = Quaternion.Lerp(p2q, p2p.transform.localRotation, 0.045f);
        p2.transform.localRotation = p2q;


       oGUI.drawText_2017c(0, "KARATE URANAI", 0.0f, 0.0f , 1.6f * asp16, 0.18f, new Color(1.0f, 1.0f, 0.0f, 1.0f));
        // Play starts after 160 title frames or on any of these inputs, whichever comes first.
        if(stateCnt >= 160 || Input.GetButtonDown("rei") || Input.GetButtonDown("abo") || Input.GetButtonDown("Fire1") || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.X)){

            if(camTarget == 0){
                camTarget = 1;
            }else{
                camTarget = 0;
            }

            // The same camera cut as in UpdateCamera, repeated so play opens on a new shot. Unlike
            // UpdateCamera, this copy leaves camCnt unchanged.
            cam.transform.position = new Vector3(UnityEngine.Random.Range(-50f,50f),UnityEngine.Random.Range(0.4f,11f),UnityEngine.Random.Range(-50f,50f));


            if(UnityEngine.Random.Range(0,100) > 70){
                cam.transform.position = new Vector3(UnityEngine.Random.Range(-50f,50f),UnityEngine.Random.Range(0.4f,20f),UnityEngine.Random.Range(-50f,50f));
            }

            if(Vector3.Distance(p1.transform.position,cam.transform.position) <= 7.0f || Vector3.Distance(p2.transform.position,cam.transform.position) <= 7.0f){
                cam.transform.position = new Vector3(UnityEngine.Random.Range(-50f,50f),UnityEngine.Random.Range(13.5f,30f),UnityEngine.Random.Range(-50f,50f));
            }


            cam.fieldOfView = UnityEngine.Random.Range(19f,66f);


            if(UnityEngine.Random.Range(0,100) > 60){
                cam.fieldOfView = UnityEngine.Random.Range(19f,84f);
            }

            dummyCamMove = new Vector3(UnityEngine.Random.Range(-0.8f,0.8f) ,UnityEngine.Random.Range(0.0f,0.4f),UnityEngine.Random.Range(-0.8f,0.8f));

            name_p1 = name_p1 + ((p1_tage.transform.position - name_p1)*0.33f);
            name_p2 = name_p2 + ((p2_tage.transform.position - name_p2)*0.33f);



            // Hiding guard here is undone by ResetGame, which shows it again for the next title.
            state = 100;
            guard.SetActive(false);
        }
        
    }

    /// <summary>
    /// Result screen: draws the omikuji textures with a colour that changes every frame, then
    /// rebuilds the title after 150 frames.
    /// </summary>
    void Result(){

        float yokoHabaHyouji = 6.0f;
        float yokozureHanni = 3.5f;
        Color colHyouji = new Color(1.0f,1.0f,0.0f,1.0f);

        // mainCnt % 3 cycles yellow, blue and red, so the display changes colour every frame.
        if(mainCnt % 3 == 1){
            colHyouji = new Color(0.0f,0.0f,1.0f,1.0f);
        }else if(mainCnt % 3 == 2){
            colHyouji = new Color(1.0f,0.0f,0.0f,1.0f);
        }



        // Codes 1 and 5 draw one centred texture. Codes 2 to 4 and 6 draw two textures offset 3.5
        // units to the left and right. Any other value draws nothing.
        if(omikuji == 1){
            oGUI.drawTex(404, 0f, 0f, yokoHabaHyouji, 0f, 1f, colHyouji);

        }else if(omikuji == 2){
            oGUI.drawTex(403, -yokozureHanni, 0f, yokoHabaHyouji, 0f, 1f, colHyouji);
            oGUI.drawTex(404, yokozureHanni, 0f, yokoHabaHyouji, 0f, 1f, colHyouji);

        }else if(omikuji == 3){
            oGUI.drawTex(402, -yokozureHanni, 0f, yokoHabaHyouji, 0f, 1f, colHyouji);
            oGUI.drawTex(404, yokozureHanni, 0f, yokoHabaHyouji, 0f, 1f, colHyouji);

        }else if(omikuji == 4){
            oGUI.drawTex(401, -yokozureHanni, 0f, yokoHabaHyouji, 0f, 1f, colHyouji);
            oGUI.drawTex(404, yokozureHanni, 0f, yokoHabaHyouji, 0f, 1f, colHyouji);

        }else if(omikuji == 5){
            oGUI.drawTex(405, 0f, 0f, yokoHabaHyouji, 0f, 1f, colHyouji);


        }else if(omikuji == 6){
            oGUI.drawTex(401, -yokozureHanni, 0f, yokoHabaHyouji, 0f, 1f, colHyouji);
            oGUI.drawTex(405, yokozureHanni, 0f, yokoHabaHyouji, 0f, 1f, colHyouji);

        }






        // stateCnt keeps counting while timeScale is 0 because it is advanced in Update, so the
        // frozen result still ends.
        if(stateCnt >= 150){

            // The fighters go back to opposite corners with zero velocity, so no fall speed
            // carries over when physics resumes.
            p1.transform.position = Vector3.zero + new Vector3(3,0,3);
            p2.transform.position = Vector3.zero + new Vector3(-3,0,-3);

            p1.GetComponent<Rigidbody>().velocity = Vector3.zero;
            p2.GetComponent<Rigidbody>().velocity = Vector3.zero;


            state = 0;

            // ResetGame zeroes mainCnt, and the assignment of 1 below then replaces that.
            ResetGame();

            Time.timeScale = 1f;
            stateCnt = 0;
            mainCnt = 1;

        }


    }

    /// <summary>
    /// Any _p other than 1 credits p2.
    /// </summary>
    public void AddScore(int _p, int _s){
        if(_p == 1){
            p1_score += _s;

        }else{
            p2_score += _s;
        }
    }




    /// <summary>
    /// Runs only while inu is active: it spawns unko from ketu by chance, throws inu around with
    /// random impulses and hides it once it falls out of the arena.
    /// </summary>
    void UpdateInu(){

        //inu

        if(mainCnt % 90 == 0){
            // Range(0, unkoKakuritsu) gives 0 with chance 1 in unkoKakuritsu.
            if(UnityEngine.Random.Range(0,unkoKakuritsu) == 0){
                unkoNum ++;
                GameObject newUnko = (GameObject)Instantiate(unko, ketu.transform.position, Quaternion.identity);
                newUnko.name = "unko" + unkoNum;

            }else{

                if(UnityEngine.Random.Range(0,5) == 0){
                    // A 1-in-5 roll picks new odds of 10 to 19, since the integer maximum is
                    // excluded.
                    unkoKakuritsu = UnityEngine.Random.Range(10,20);
                }

                // A 1-in-10 roll sets the odds to 1; Range(0,1) then always returns 0, so an unko
                // spawns every 90 frames and this else branch never runs again. ResetGame does not
                // restore the odds.
                if(UnityEngine.Random.Range(0,10) == 0){
                    unkoKakuritsu = 1;
                }
            }
        }


        // Every 30 frames there are three independent rolls: 20% for a strong horizontal dash, 7%
        // for a dash of random strength and 7% for a hop toward a point above the centre.
        if(mainCnt % 30 == 0){
            if(UnityEngine.Random.Range(0,100) >= 80){
                inu.GetComponent<Rigidbody>().AddForce(
                    (new Vector3(UnityEngine.Random.Range(-23.0f,23.0f), UnityEngine.Random.Range(-1.0f,1.0f), UnityEngine.Random.Range(-23.0f,23.0f)) - inu.transform.position)
                    .normalized * UnityEngine.Random.Range(22.0f,50.0f), ForceMode.Impulse);
            }


            if(UnityEngine.Random.Range(0,100) >= 93){

                inu.GetComponent<Rigidbody>().AddForce(
                    (new Vector3(UnityEngine.Random.Range(-23.0f,23.0f), UnityEngine.Random.Range(-1.0f,1.0f), UnityEngine.Random.Range(-23.0f,23.0f)) - inu.transform.position)
                    .normalized * UnityEngine.Random.Range(2.0f,80.0f), ForceMode.Impulse);


            }




            if(UnityEngine.Random.Range(0,100) >= 93){

                inu.GetComponent<Rigidbody>().AddForce(
                    (new Vector3(UnityEngine.Random.Range(-3.0f,3.0f),UnityEngine.Random.Range(5.0f,11.0f), UnityEngine.Random.Range(-3.0f,3.0f)) - inu.transform.position)
                    .normalized * UnityEngine.Random.Range(2.0f,20.0f), ForceMode.Impulse);
            }

        }

        // Only yaw is kept, so physics cannot leave inu tipped over.
        inu.transform.localRotation = UnityEngine.Quaternion.Euler( new Vector3(0,inu.transform.eulerAngles.y,0));

        // After a fall inu is moved back over the arena and stopped before it is hidden, so the
        // next activation starts from a sane place.
        if(inu.transform.position.y <= -28f){
            inu.transform.position = new Vector3(UnityEngine.Random.Range(-20.0f,20.0f), 10.0f, UnityEngine.Random.Range(-20.0f,20.0f));
            inu.GetComponent<Rigidbody>().velocity = Vector3.zero;
            inu.SetActive(false);
        }



    }

    /// <summary>
    /// Drives one frame of play: the AI for both fighters, the special mode, facing, the fall
    /// checks that end the round, the warning drain and the two button actions.
    /// </summary>
    public void UpdatePlayer2()
    {


        // Each score rises by 1 every 4 frames; at the target 30 fps, 500 points take about 67
        // seconds.
        if(mainCnt%4 == 0){
            p1_score++;
            p2_score++;

        }

        if(sp_mode == 0){
          
          


            //per1

            float fighterDist = Vector3.Distance(p1.transform.position ,p2.transform.position);
            // At 13 units or more a fighter that has enough yaruki closes in; nearer than that it
            // picks attacks.
            if(fighterDist >= 13.0f){

                if(p1_yaruki >= 50){
                    if(UnityEngine.Random.Range(0,30) == 0){
                        // 30 + Range(0,7) gives ids 30 to 36, the same punch band checked below,
                        // and the impulse pushes toward the opponent.
                        p1_anim(30 + UnityEngine.Random.Range(0,7), UnityEngine.Random.Range(0.2f,3f) , UnityEngine.Random.Range(0.33f,1.66f) );
                        p1.GetComponent<Rigidbody>().AddForce((p2.transform.position - p1.transform.position).normalized * UnityEngine.Random.Range(3f,11f), ForceMode.Impulse);
                    }
                }

            }else{


                //近い
                if(p1_nowanim >= 30 && p1_nowanim <= 36){ //パンチだったら
                    // While a punch clip is current, a 1-in-60 roll each frame switches to any id
                    // from 1 to 61.
                    if(UnityEngine.Random.Range(0,60) == 0){
                        p1_anim(UnityEngine.Random.Range(1, 62), UnityEngine.Random.Range(0.33f,1.6f) , UnityEngine.Random.Range(0.25f,2f) );
                    }
                }

                if(p1_yaruki >= 100){
                    if(UnityEngine.Random.Range(0,30) == 0){
                        p1_anim(UnityEngine.Random.Range(1, 62), UnityEngine.Random.Range(0.2f,1f) , UnityEngine.Random.Range(0.33f,2f));
                        p1.GetComponent<Rigidbody>().AddForce((p2.transform.position - p1.transform.position).normalized * UnityEngine.Random.Range(3f,11f), ForceMode.Impulse);
                    }
                }


            }



            // About once per 400 frames the mood is rolled again from 0 to 149; below 50 there is
            // a 40% chance of a random clip.
            if(UnityEngine.Random.Range(0,400) == 0){  //気分変わっソ

                p1_yaruki = UnityEngine.Random.Range(0,150);



                if(p1_yaruki < 50){ //怠けモードだったら
                     if(UnityEngine.Random.Range(0,100) >= 60){
                        p1_anim(UnityEngine.Random.Range(1, 62), UnityEngine.Random.Range(0.1f,2.66f),UnityEngine.Random.Range(0.1f,0.5f));
                     }
                }



            }


            // Above 130 the fighter jumps only while at or below y 10, so it cannot keep climbing;
            // 1 jump in 12 is the stronger kind.
            if(p1_yaruki > 130){ //躁的なやつ
                if(UnityEngine.Random.Range(0,50) == 0){
                    Vector3 posP1 = p1.transform.position;
                    if(posP1.y <= 10f){
                        if(UnityEngine.Random.Range(0,12) == 0){
                            p1.GetComponent<Rigidbody>().AddForce(Vector3.up* UnityEngine.Random.Range(20f,40f), ForceMode.Impulse);
                        }else{
                            p1.GetComponent<Rigidbody>().AddForce(Vector3.up* UnityEngine.Random.Range(10f,25f), ForceMode.Impulse);
                        }


                         
                    }
                }



                if(UnityEngine.Random.Range(0,3) == 0){
                     p1_anim(UnityEngine.Random.Range(1, 62), UnityEngine.Random.Range(0.1f,0.33f),UnityEngine.Random.Range(0.5f,2.5f));
                }

            }

            // While awake the fighter eases toward p1p each frame and has a 1-in-900 chance to
            // fall asleep.
            if(p1_sleep == false){

                //炎モード


                p1q = Quaternion.Lerp(p1q, p1p.transform.localRotation, 0.045f);
                p1.transform.localRotation = p1q;

                if(UnityEngine.Random.Range(0,900) == 0){
                    p1_sleep = true;

                }

            }else{ //寝るアニメ

                // While asleep the rotation is left to the animation and physics; copying it into
                // p1q makes the easing resume from the current pose on waking, with no snap.
                p1q = p1.transform.localRotation;


                if(UnityEngine.Random.Range(0,300) == 0){
                    p1_sleep = false;
                }


            }




            //落下防止
            {
                // Only horizontal distance from the origin is measured, so height does not hide a
                // fighter near the edge.
                float dist = Vector3.Distance(Vector3.zero, new Vector3(p1.transform.position.x,0.0f,p1.transform.position.z));
                if(p1_yaruki > 60 && dist >= 28.0f){
                    if(UnityEngine.Random.Range(0,25) == 0){//落下しそうだったらなんかやんね
                        // The direction is the full 3D vector to the origin, so a fighter above or
                        // below y 0 also gets a vertical part.
                        p1.GetComponent<Rigidbody>().AddForce((Vector3.zero - p1.transform.position).normalized * UnityEngine.Random.Range(3f,11f), ForceMode.Impulse);

                        if(UnityEngine.Random.Range(0,3) == 0){
                             p1_anim(UnityEngine.Random.Range(1, 62), UnityEngine.Random.Range(0.1f,0.5f),UnityEngine.Random.Range(0.33f,1.5f));
                        }

                    }

                }

            }






            //per2

            if(fighterDist >= 13.0f){

                // The p2 logic below mirrors p1 with the roles swapped and uses the same odds and
                // thresholds.
                if(p2_yaruki >= 50){
                    if(UnityEngine.Random.Range(0,30) == 0){
                        p2_anim(30 + UnityEngine.Random.Range(0,7), UnityEngine.Random.Range(0.2f,3f) , UnityEngine.Random.Range(0.33f,1.66f) );
                        p2.GetComponent<Rigidbody>().AddForce((p1.transform.position - p2.transform.position).normalized * UnityEngine.Random.Range(3f,11f), ForceMode.Impulse);
                    }
                }

            }else{


                //近い
                if(p2_nowanim >= 30 && p2_nowanim <= 36){ //パンチだったら
                    if(UnityEngine.Random.Range(0,60) == 0){
                        p2_anim(UnityEngine.Random.Range(1, 62), UnityEngine.Random.Range(0.33f,1.6f) , UnityEngine.Random.Range(0.25f,2f) );
                    }
                }

                if(p2_yaruki >= 100){
                    if(UnityEngine.Random.Range(0,30) == 0){
                        p2_anim(UnityEngine.Random.Range(1, 62), UnityEngine.Random.Range(0.2f,1f) , UnityEngine.Random.Range(0.33f,2f));
                        p2.GetComponent<Rigidbody>().AddForce((p1.transform.position - p2.transform.position).normalized * UnityEngine.Random.Range(3f,11f), ForceMode.Impulse);
                    }
                }


            }





            if(UnityEngine.Random.Range(0,400) == 0){  //気分変わっソ

                p2_yaruki = UnityEngine.Random.Range(0,150);

                if(p2_yaruki < 50){ //怠けモードだったら
                     if(UnityEngine.Random.Range(0,100) >= 60){
                        p2_anim(UnityEngine.Random.Range(1, 62), UnityEngine.Random.Range(0.1f,2.66f),UnityEngine.Random.Range(0.1f,0.5f));
                     }
                }


            }



            if(p2_yaruki > 130){ //躁的なやつ
                if(UnityEngine.Random.Range(0,50) == 0){
                    Vector3 posP2 = p2.transform.position;
                    if(posP2.y <= 10f){
                        if(UnityEngine.Random.Range(0,12) == 0){
                            p2.GetComponent<Rigidbody>().AddForce(Vector3.up* UnityEngine.Random.Range(20f,40f), ForceMode.Impulse);
                        }else{
                            p2.GetComponent<Rigidbody>().AddForce(Vector3.up* UnityEngine.Random.Range(10f,25f), ForceMode.Impulse);
                        }
                    }
                }



                if(UnityEngine.Random.Range(0,3) == 0){
                     p2_anim(UnityEngine.Random.Range(1, 62), UnityEngine.Random.Range(0.1f,0.33f),UnityEngine.Random.Range(0.5f,2.5f));
                }

            }

            if(p2_sleep == false){

                //炎モード


                p2q = Quaternion.Lerp(p2q, p2p.transform.localRotation, 0.045f);
                p2.transform.localRotation = p2q;

                if(UnityEngine.Random.Range(0,900) == 0){
                    p2_sleep = true;

                }

            }else{ //寝るアニメ

                p2q = p2.transform.localRotation;


                if(UnityEngine.Random.Range(0,300) == 0){
                    p2_sleep = false;
                }


            }


            //p2落下防止
            {
                float dist = Vector3.Distance(Vector3.zero, new Vector3(p2.transform.position.x,0.0f,p2.transform.position.z));
                if(p2_yaruki > 60 && dist >= 28.0f){
                    if(UnityEngine.Random.Range(0,25) == 0){//落下しそうだったらなんかやんね
                        p2.GetComponent<Rigidbody>().AddForce((Vector3.zero - p2.transform.position).normalized * UnityEngine.Random.Range(3f,11f), ForceMode.Impulse);
                        if(UnityEngine.Random.Range(0,3) == 0){
                             p2_anim(UnityEngine.Random.Range(1, 62), UnityEngine.Random.Range(0.1f,0.5f),UnityEngine.Random.Range(0.33f,1.5f));
                        }
                    }
                }
            }



            // A 1-in-900 roll per frame starts special mode: both fighters play the same clip at
            // the same speed.
            if(UnityEngine.Random.Range(0,900) == 0){

                int rndSp = 1;

                // The else-if rolls run in order: 1/7 gives 21, then 1/7 of the rest gives 37,
                // then 1/3 gives 42, then 1/4 gives 0 to 20, then 1/4 gives 0 to 61; if all of
                // them miss, rndSp stays 1.
                if(UnityEngine.Random.Range(0,7) == 0){ //薙昇竜拳 7
                    rndSp = 21;
                }else if(UnityEngine.Random.Range(0,7) == 0){ //喰らい 35
                    rndSp = 37;
                }else if(UnityEngine.Random.Range(0,3) == 0){

                    //勝利ぽーず
                    rndSp = 42;

                }else if(UnityEngine.Random.Range(0,4) == 0){ //立ち攻撃
                    rndSp = UnityEngine.Random.Range(0,21);
                }else if(UnityEngine.Random.Range(0,4) == 0){ //全攻撃
                    rndSp = UnityEngine.Random.Range(0,62);
                }

                float randSpd = UnityEngine.Random.Range(0.33f,2.0f);
                p1_anim(rndSp, 0.66f, randSpd);
                p2_anim(rndSp, 0.66f, randSpd);


                sp_cnt = 0;
                sp_mode = 1;


            }

        }else{
            //sp
            p1q = Quaternion.Lerp(p1q, p1p.transform.localRotation, 0.045f);
            p1.transform.localRotation = p1q;
            p2q = Quaternion.Lerp(p2q, p2p.transform.localRotation, 0.045f);
            p2.transform.localRotation = p2q;


            sp_cnt ++;

            // Special mode lasts 120 frames. During it only the facing is eased and no AI roll
            // runs.
            if(sp_cnt >= 120){
                sp_mode = 0;
            }


        }


        // The helpers are placed after the easing above, so the fighters always ease toward the
        // facing from the previous frame.
        p1p.transform.position = p1.transform.position;
        p1p.transform.LookAt(p2.transform.position);
        p1p.transform.localRotation = UnityEngine.Quaternion.Euler( new Vector3(0,p1p.transform.eulerAngles.y,0));

        p2p.transform.position = p2.transform.position;
        p2p.transform.LookAt(p1.transform.position);
        p2p.transform.localRotation = UnityEngine.Quaternion.Euler( new Vector3(0,p2p.transform.eulerAngles.y,0));


        // 落下したら  ///////////////////////////////////////////////////////////////

        Vector3 posP1_2 = p1.transform.position;
        // A fall below -28 ends the round: physics freezes, and the result is drawn from the
        // opponent's score.
        if(posP1_2.y <= -28f){
            Time.timeScale = 0f;
            mainCnt = 100;
            state = 1000;
            stateCnt = 0;
            CalcOmikuji(2);

             cam.transform.position = new Vector3(p1.transform.position.x * UnityEngine.Random.Range(1.4f,2.0f),p1.transform.position.y + UnityEngine.Random.Range(-5.4f,31.0f),p1.transform.position.z * UnityEngine.Random.Range(1.4f,2.5f));

            camTarget = 0;

            dummyCamMove = new Vector3( p1.transform.position.x * 0.002f , UnityEngine.Random.Range(0.0f,0.4f) , p1.transform.position.z * 0.002f);

            // This replaces the 100 set above, so Result starts its colour cycle from mainCnt 4.
            mainCnt = 4;

        }


            Vector3 posP2_ = p2.transform.position;
            // This check runs after p1's, so if both fall in the same frame p2's outcome,
            // CalcOmikuji(1) with camTarget 1, replaces p1's.
            if(posP2_.y <= -28f){
                Time.timeScale = 0f;
                mainCnt = 100;
                state = 1000;
                stateCnt = 0;
                CalcOmikuji(1);
                cam.transform.position = new Vector3(p2.transform.position.x * UnityEngine.Random.Range(1.4f,2.0f),p2.transform.position.y + UnityEngine.Random.Range(-5.4f,31.0f),p2.transform.position.z * UnityEngine.Random.Range(1.4f,2.5f));




                camTarget = 1;

                 dummyCamMove = new Vector3( p2.transform.position.x * 0.002f , UnityEngine.Random.Range(0.0f,0.4f) , p2.transform.position.z * 0.002f);

                 mainCnt = 4;

            }




            // Each frame under the warning removes a truncated 5% of p1_score: 1000 drops to 950,
            // but 19 stays 19 because 0.95 truncates to 0.
            if(aboRate >= 16){
                p1_score = p1_score - ((int)(p1_score * 0.05f));

                if(mainCnt % 2 == 0){
                    oGUI.drawText_2017c(0, "WARNING!", 0.0f, 0.75f, 1.75f, 0.18f, new Color(1.0f, 0.0f, 0.0f, 1.0f));
                    oGUI.drawTex(410, 0f, -0.9f, 1.43f * asp16, 0f, 1f, new Color(1.0f, 0.0f, 0.0f, 1.0f));

                }else{
                    oGUI.drawText_2017c(0, "WARNING!", 0.0f, 0.75f, 1.75f, 0.18f, new Color(1.0f, 1.0f, 0.0f, 1.0f));
                    oGUI.drawTex(410, 0f, -0.9f, 1.43f * asp16, 0f, 1f, new Color(1.0f, 1.0f, 0.0f, 1.0f));

                }

            }







            // The pose request is sent before the 60-frame lock is set, so it plays; another press
            // during the lock sends no pose and only restarts the 60 frames.
            if(Input.GetKeyDown(KeyCode.Z) || Input.GetButtonDown("rei")){

                p1_anim(42,0.66f,1.2f);
                p2_anim(42,0.66f,1.2f);

                notAnmCnt = 60;

            }


            // aboRate decays by 0.5% per frame toward 0, and each bomb adds 1. Reaching 16 takes a
            // quick burst of bombs, and the warning clears slowly after that.
            aboRate = aboRate + ((0 - aboRate)* 0.005f);

            // Each press spawns one abo 8 units above the main camera and throws it at the
            // fighters.
            if(Input.GetKeyDown(KeyCode.X) || Input.GetButtonDown("abo") || Input.GetButtonDown("Fire1")){//重要ぼむぼむ

                aboRate = aboRate + 1f;

                GameObject tamaTama = (GameObject)Instantiate(abo, Camera.main.transform.position + new Vector3(0f,8f,0f), Quaternion.identity);
                aboNum ++;
                tamaTama.name = "abo" + aboNum;

                // Aims at a random point on the segment between the two fighters.
                Vector3 bV = (Vector3.Lerp(p1.transform.position , p2.transform.position, UnityEngine.Random.Range(0.0f,1.0f)) - tamaTama.transform.position).normalized;
                // The integer Range(8,50) gives a strength of 8 to 49, applied to the direction
                // plus up to 0.2 of jitter on each axis.
                tamaTama.GetComponent<Rigidbody>().AddForce((bV + new Vector3(UnityEngine.Random.Range(-0.2f,0.2f),UnityEngine.Random.Range(-0.2f,0.2f), UnityEngine.Random.Range(-0.2f,0.2f)))* (UnityEngine.Random.Range(8,50)),ForceMode.Impulse);


                tamaTama.GetComponent<Rigidbody>().AddTorque(new Vector3(UnityEngine.Random.Range(-9f,9f),UnityEngine.Random.Range(-9f,9f),UnityEngine.Random.Range(-9f,9f)));
            }
    }

    /// <summary>
    /// deadID 1 draws code 1 to 4 from p1_score and any other value draws code 5 or 6 from
    /// p2_score; higher scores move the odds toward the later codes.
    /// </summary>
    void CalcOmikuji(int deadID){

        // rr is 0 to 99, so each test rr <= n covers n+1 percent.
        int rr = UnityEngine.Random.Range(0,100);

        if(deadID == 1){

            omikuji = 1;
            // Example: under 500 points, rr 0 to 49 gives 1 (50%), 50 to 97 gives 2 (48%), 98
            // gives 3 (1%) and 99 gives 4 (1%).
            if(p1_score < 500){
                if(rr <= 49){
                    omikuji = 1;
                }else if(rr <= 97){
                    omikuji = 2;
                }else if(rr <= 98){
                    omikuji = 3;
                }else{
                    omikuji = 4;
                }
            }else if(p1_score < 2000){
                if(rr <= 35){
                    omikuji = 1;
                }else if(rr <= 70){
                    omikuji = 2;
                }else if(rr <= 97){
                    omikuji = 3;
                }else{
                    omikuji = 4;
                }
            }else if(p1_score < 5000){
                if(rr <= 30){
                    omikuji = 1;
                }else if(rr <= 60){
                    omikuji = 2;
                }else if(rr <= 90){
                    omikuji = 3;
                }else{
                    omikuji = 4;
                }
            }else if(p1_score < 10000){
                if(rr <= 20){
                    omikuji = 1;
                }else if(rr <= 40){
                    omikuji = 2;
                }else if(rr <= 70){
                    omikuji = 3;
                }else{
                    omikuji = 4;
                }
            }else{
                if(rr <= 10){
                    omikuji = 1;
                }else if(rr <= 20){
                    omikuji = 2;
                }else if(rr <= 50){
                    omikuji = 3;
                }else{
                    omikuji = 4;
                }
            }

        }else{

            omikuji = 5;
            // Under 500 points only rr 98 or 99 gives code 6 (2%); at 10000 or more, code 6 takes
            // 89%.
            if(p2_score < 500){
                if(rr <= 97){
                    omikuji = 5;
                }else{
                    omikuji = 6;
                }
            }else if(p2_score < 2000){
                if(rr <= 85){
                    omikuji = 5;
                }else{
                    omikuji = 6;
                }
            }else if(p2_score < 5000){

                if(rr <= 50){
                    omikuji = 5;
                }else{
                    omikuji = 6;
                }
            }else if(p2_score < 10000){
                if(rr <= 30){
                    omikuji = 5;
                }else{
                    omikuji = 6;
                }
            }else{
                if(rr <= 10){
                    omikuji = 5;
                }else{
                    omikuji = 6;
                }
            }
        }

    }

    /// <summary>
    /// Runs with physics, so it stops while timeScale is 0. An upward speed of 15 or more is cut to
    /// a tenth: 20 becomes 2, which caps impulse jumps.
    /// </summary>
    void FixedUpdate(){
        if(p1.GetComponent<Rigidbody>().velocity.y >= 15f){
            p1.GetComponent<Rigidbody>().velocity = new Vector3(p1.GetComponent<Rigidbody>().velocity.x, p1.GetComponent<Rigidbody>().velocity.y * 0.1f, p1.GetComponent<Rigidbody>().velocity.z);
        }

        if(p2.GetComponent<Rigidbody>().velocity.y >= 15f){
            p2.GetComponent<Rigidbody>().velocity = new Vector3(p2.GetComponent<Rigidbody>().velocity.x, p2.GetComponent<Rigidbody>().velocity.y * 0.1f, p2.GetComponent<Rigidbody>().velocity.z);
        }


    }

    /// <summary>
    /// Takes the name given at spawn, swaps that abo for an abo_frac at the same pose, then
    /// destroys the original.
    /// </summary>
    public void fracAbo(string aboName){

        // GameObject.Find searches active objects by name and returns null when none matches, in
        // which case the next line throws.
        GameObject ob = GameObject.Find(aboName);

         GameObject tamaTama = (GameObject)Instantiate(abo_frac, ob.transform.position, ob.transform.rotation);
         fracNum ++;
         tamaTama.name = "frac" + (fracNum);


         Debug.Log("fracabo "+aboName);

        Destroy(ob);
    }
    /// <summary>
    /// The same swap as fracAbo using unko_frac; it shares the fracNum counter but uses a different
    /// name prefix.
    /// </summary>
    public void fracUnko(string aboName){
         Debug.Log("fracUNKO "+aboName);

        GameObject ob = GameObject.Find(aboName);

         GameObject tamaTama = (GameObject)Instantiate(unko_frac, ob.transform.position, ob.transform.rotation);
         fracNum ++;
         tamaTama.name = "unkofrac" + (fracNum);


        Destroy(ob);
    }

    /// <summary>
    /// Removes one fragment by the name given at spawn.
    /// </summary>
    public void destroyFrac(string fracName){
        GameObject rekkaFrac = GameObject.Find(fracName);
        Destroy(rekkaFrac);
    }

    /// <summary>
    /// Cuts to a new random shot every 60 frames or on input, and between cuts drifts the camera
    /// and eases its aim toward the followed fighter.
    /// </summary>
    public void UpdateCamera(){

       camCnt++;
       bool camCngFlg = false;

       // camCnt is reset on every cut, so a cut made with the input also restarts the 60-frame
       // timer.
       if(camCnt == 60){ //強制的なやつ
           camCngFlg = true;
       }

       if(Input.GetButtonDown("yoko") || Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow)){ //ユーザー的なやつ
           camCngFlg = true;
       }

       if(camCngFlg){

           camCnt = 0;

            if(camTarget == 0){
                camTarget = 1;
            }else{
                camTarget = 0;
            }

            // The base shot lies within 50 units on x and z and 0.4 to 11 units high; a 29% roll
            // (Range > 70) raises the height limit to 20.
            cam.transform.position = new Vector3(UnityEngine.Random.Range(-50f,50f),UnityEngine.Random.Range(0.4f,11f),UnityEngine.Random.Range(-50f,50f));


            if(UnityEngine.Random.Range(0,100) > 70){
                cam.transform.position = new Vector3(UnityEngine.Random.Range(-50f,50f),UnityEngine.Random.Range(0.4f,20f),UnityEngine.Random.Range(-50f,50f));
            }

            // If the shot lands within 7 units of either fighter it is rolled again at a height of
            // 13.5 to 30, so the camera does not sit inside them. This second roll is not checked
            // again.
            if(Vector3.Distance(p1.transform.position,cam.transform.position) <= 7.0f || Vector3.Distance(p2.transform.position,cam.transform.position) <= 7.0f){
                cam.transform.position = new Vector3(UnityEngine.Random.Range(-50f,50f),UnityEngine.Random.Range(13.5f,30f),UnityEngine.Random.Range(-50f,50f));
            }


            // The FOV is 19 to 66 degrees, and a 39% roll widens the range up to 84.
            cam.fieldOfView = UnityEngine.Random.Range(19f,66f);


            if(UnityEngine.Random.Range(0,100) > 60){
                cam.fieldOfView = UnityEngine.Random.Range(19f,84f);
            }

            dummyCamMove = new Vector3(UnityEngine.Random.Range(-0.8f,0.8f) ,UnityEngine.Random.Range(0.0f,0.4f),UnityEngine.Random.Range(-0.8f,0.8f));


            // On a cut the aim point jumps a third of the way to its target at once; between cuts
            // it closes 2% of the gap per frame.
            name_p1 = name_p1 + ((p1_tage.transform.position - name_p1)*0.33f);
            name_p2 = name_p2 + ((p2_tage.transform.position - name_p2)*0.33f);



       }






        if(camTarget == 0){

           name_p1 = name_p1 + ((p1_tage.transform.position - name_p1)*0.02f);
            // Drift per frame is dummyCamMove times 0.33, so the largest x drift of 0.8 moves
            // about 0.26 units per frame.
            cam.transform.position = cam.transform.position + (dummyCamMove * 0.33f);
            cam.transform.LookAt(name_p1);

        }else if(camTarget == 1){
           name_p2 = name_p2 + ((p2_tage.transform.position - name_p2)*0.02f);
            cam.transform.position = cam.transform.position + (dummyCamMove* 0.33f);
            cam.transform.LookAt(name_p2);
        }

        // In state 9999 this replaces all the positioning above with a fixed shot, every frame.
        if(state == 9999){
            cam.transform.position = new Vector3(0f,-4420f , 0f);
            cam.transform.LookAt(new Vector3(0f,-4421f , 0f));
            cam.fieldOfView = 100f;

        }


    }



	/// <summary>
	/// Looks up the scene objects by exact name; any renamed object makes the Find return null and
	/// the later calls on it throw.
	/// </summary>
	void Start()
    {

        // Every per-frame chance and duration in this class counts frames, so their real-time
        // length depends on this 30 fps target.
        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        cam = Camera.main;
        p1 = GameObject.Find("p1_02");
        p1_a = p1.GetComponent<Animation>();

        p2 = GameObject.Find("rv_02");
        p2_a = p2.GetComponent<Animation>();


        oGUI = GameObject.Find("oreGUI").GetComponent<OreGUI>();
    oGUICam = GameObject.Find("oreGUICam").GetComponent<Camera>();
        oGUIMat = oGUI.GetComponent<Renderer>().sharedMaterial;

        ot = new OreHelper.OreTouch();

        p1_tage = GameObject.Find("p1_tage");
        p2_tage = GameObject.Find("p2_tage");
        p1p = GameObject.Find("p1p");
        p2p = GameObject.Find("p2p");


        // notAnmCnt is still 0 here, so both fighters start on clip 1 with no fade.
        p1_anim(1,0f,1f);
        p2_anim(1,0f,1f);



        worm_oya = GameObject.Find("worm_oya");

        Screen.fullScreen = Screen.fullScreen;
        Screen.fullScreen = true;

        // Example: 1280x720 gives 1.778/1.778, which is 1.0.
        asp16 = ((float)Screen.width / (float)Screen.height)/1.7777777f;

        Debug.Log("asp16    "+asp16);


    }

    /// <summary>
    /// Returns a round to its starting values: mood 100, awake, no special mode, zero scores and
    /// counters, worm and inu hidden and guard shown. Fighter positions and unkoKakuritsu are left
    /// as they are.
    /// </summary>
    void ResetGame(){



        aboRate = 0f;

        p1_state = 0;
        p2_state = 0;
        p1_anmCnt = 0;
        p2_anmCnt = 0;
        p1_sleep = false;
        p2_sleep = false;
        p1_yaruki = 100;
        p2_yaruki = 100;
        sp_mode = 0;

        p1_score = 0;
        p2_score = 0;

        worm_oya.SetActive(false);
        inu.SetActive(false);
        guard.SetActive(true);

        mainCnt = 0;
        stateCnt = 0;


    }


	/// <summary>
	/// Plays clip "a"+id at once at the given speed, after wrapping and skipping ids.
	/// </summary>
	void Animate (Animation aa, int a_id, float a_sp = 1.0f ) {



        // A single subtraction: 62 becomes 1 and 100 becomes 39, but 123 becomes 62 and is not
        // wrapped again.
        if(a_id >= 62){
            a_id -= 61;
        }



        // These ids move to the next clip, so 4 plays a5. Unlike CrossFade and p1_anim, this list
        // leaves out 18.
        switch(a_id){
        case 4:
        case 15:
        case 32:
        case 41:
        case 50:
            a_id ++;
            break;
        default:
            break;
        }


        // The speed goes on the clip's state before it plays; the Animation needs a clip named
        // exactly "a"+id.
        aa["a"+a_id].speed = a_sp;

		aa.Play("a"+a_id);
	}

   	/// <summary>
   	/// Same id mapping as p1_anim without the zero guard, then blends into the clip over a_fadetime
   	/// seconds.
   	/// </summary>
   	void CrossFade(Animation aa , int a_id, float a_fadetime = 0.33f, float a_sp = 1.0f ) {


        if(a_id >= 62){
            a_id -= 61;
        }


        switch(a_id){
        case 4:
        case 15:
        case 18:
        case 32:
        case 41:
        case 50:
            a_id ++;
            break;
        default:
            break;
        }


        aa["a"+a_id].speed = a_sp;

		aa.CrossFade("a"+a_id, a_fadetime);
	}

    /// <summary>
    /// Sends p1 to clip "a"+id with a blend, after the same wrap and skip as CrossFade; while
    /// notAnmCnt is above zero the request is dropped entirely.
    /// </summary>
    void p1_anim(int a_id, float a_fadetime = 0.33f, float a_sp = 1.0f ){

        if(notAnmCnt == 0){



            // p1_anmCnt is zeroed only when a request goes through.
            p1_anmCnt = 0;

            if(a_id >= 62){
                a_id -= 61;
            }


            // Example: 18 plays a19 and 50 plays a51; 0, which special mode can produce, becomes 1
            // just below.
            switch(a_id){
            case 4:
            case 15:
            case 18:
            case 32:
            case 41:
            case 50:
                a_id ++;
                break;
            default:
                break;
            }

            Debug.Log("p_anim : "+a_id + "  :  "+ a_fadetime);

            if(a_id == 0){
                a_id = 1;
            }


            p1_a["a"+a_id].speed = a_sp;

            p1_a.CrossFade("a"+a_id, a_fadetime);

            // The AI reads p1_nowanim to tell whether a punch (30 to 36) is playing; p2_anim keeps
            // p2_nowanim the same way.
            p1_nowanim = a_id;


        }
   }

    /// <summary>
    /// Maps ids for the p2 model with its own table, unlike p1's wrap-and-skip, so the same id can
    /// reach different clips on the two fighters.
    /// </summary>
    void p2_anim(int a_id, float a_fadetime = 0.33f, float a_sp = 1.0f ){

        if(notAnmCnt == 0){



            p2_anmCnt = 0;

            // The listed ids move up by 4: 7 becomes 11 and 56 becomes 60.
            switch(a_id){
            case 7:
            case 23: //アンケートきりもみ
            case 24: //スライド
            case 27: //下
            case 29:
            case 40: //回転
            case 41:
            case 48:
            case 56:
            case 61:
                a_id += 4;
                break;
            default:
                break;
            }

            // Runs after the switch, so 23 becomes 27 and then 25; an incoming 27 has already
            // become 31 and is not caught here.
            if(a_id == 27){
                a_id = 25;
            }

            // Anything at 61 or above after the shift falls back to 1, such as 61 to 65, or 62
            // coming straight from the caller.
            if(a_id >= 61){
                a_id = 1;
            }



            Debug.Log("r_anim : "+a_id + "  :  "+ a_fadetime);

            if(a_id == 0){
                a_id = 1;
            }


            p2_a["a"+a_id].speed = a_sp;

            p2_a.CrossFade("a"+a_id, a_fadetime);
            p2_nowanim = a_id;

        }

   }


    /// <summary>
    /// Rebuilds posParam every frame from the current aspect.
    /// </summary>
    public void CalcAsp(){
        asp = (float)Screen.width / (float)Screen.height;

        // Top and bottom sit at ±5; left and right sit at ±5 times asp, so a 16:9 screen puts R at
        // about x 8.89.
        posParam = new Dictionary<PosType, Vector2>
        {
          {PosType.C , new Vector2(0, 0)},
          {PosType.CT , new Vector2(0, 5.0f)},
          {PosType.CB , new Vector2(0, -5.0f)},
          {PosType.L , new Vector2(-5.0f * asp , 0)},
          {PosType.LT , new Vector2(-5.0f * asp, 5.0f)},
          {PosType.LB , new Vector2(-5.0f * asp, -5.0f)},
          {PosType.R , new Vector2(5.0f * asp, 0)},
          {PosType.RT , new Vector2(5.0f * asp, 5.0f)},
          {PosType.RB , new Vector2(5.0f * asp, -5.0f)}

        };




    }



}
