/*
 * Drives one screen's GUI as a numbered state machine, redrawn from scratch each frame. Update
 * advances the touch and ease helpers and rebuilds anchors in CalcAsp. It then clears oGUI's draw
 * list, lets UpdateState queue the current state's text, textures and buttons, and runs UpdateFade
 * before UpdateMesh, so drawing must happen between Clear and UpdateMesh. State changes go through
 * SetFade: a fade-out countdown, ChangeState, then a fade-in countdown, and touches are acted on
 * only in SubState.main.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class OreMain : MonoBehaviour {
	/// <summary>
	/// state picks the UpdateState case; nextState waits from SetFade until the fade-out count runs
	/// out.
	/// </summary>
	private int state;
	private int nextState;
	private int fadeOutFrm;
	private int fadeInFrm;
	private int mainCnt;
	private int subCnt;
	private int stateCnt;
	private int sceneCnt;
	private DateTime startTime;
	private DateTime endTime;
	private int startFrm;
	private int endFrm;
	private  float __t;
	private OreRnd or;
	private OreHelper.EaseManager em;
	private OreHelper.OreCurve oc;
	private OreGUI oGUI;
	private float asp;
	/// <summary>
	/// Nine anchor points rebuilt every frame by CalcAsp; UpdateState reads them, so CalcAsp must
	/// run first.
	/// </summary>
	Dictionary<PosType,Vector2> posParam;
	private Camera oGUICam;
	private Material oGUIMat;
	private OreHelper.OreTouch ot;
	[Serializable]
	public enum PosType{
		C,CT,CB,L,LT,LB,R,RT,RB
	}
	[Serializable]
	public enum SubState{
		main,fadeIn,fadeOut,pause
	}
	/// <summary>
	/// Starts as fadeIn, but state 0 calls SetFade in the first frame, switching it to fadeOut
	/// before UpdateFade runs.
	/// </summary>
	private SubState subState = SubState.fadeIn;
	float yoko_sca = 1;
	float yoko_pos = 1;

	float sbs = 0.988f;
	float ts = 0.158f;

	/// <summary>
	/// defo is opaque white and trans is white at 0.2 alpha; both are passed as colours to
	/// MaruButton and drawTex_NX.
	/// </summary>
	Col col = new Col();
	public class Col {
		public Color defo = new Color(1, 1, 1, 1);
		public Color trans = new Color(1, 1, 1, 0.2f);
	}

	//初期化処理
	void Awake () {
		// Fade lengths are counted in frames, so a 120-frame fade-in lasts about two seconds when
		// this rate is reached.
		Application.targetFrameRate = 60;
	}
	// Use this for initialization
	void Start () {
		//Find Objects
		oGUI = GameObject.Find("oreGUI").GetComponent<OreGUI>();
		oGUICam = GameObject.Find("oreGUICam").GetComponent<Camera>();
		oGUIMat = oGUI.GetComponent<Renderer>().sharedMaterial;
		//init OreTouch
		ot = new OreHelper.OreTouch();
		//init EaseManager
		em = new OreHelper.EaseManager(20);
		//init Rand
		or = new OreRnd(5000);
		oc = new OreHelper.OreCurve();
	}
	
	// Update is called once per frame
	void Update () {
		//タッチ座標を正規化・取得
		ot.Update();
		//ease process
		em.Update();
		//calc param
		CalcAsp();
		//reset draw list
		oGUI.Clear();
		//count
		mainCnt++;
		//update
		UpdateState();
		UpdateFade();
		UpdateBane();
		//render
		oGUI.UpdateMesh();
	}
	void UpdateState(){
		switch (state) {

		// Boot step: starts the timer and queues state 100 with zero fade-out frames. UpdateFade
		// takes the count from 0 to −1 in the same frame, so ChangeState runs at once, and the
		// 120-frame fade-in then blocks touches.
		case 0:
			StartTimer();
			SetFade (100, 0, 120);
			break;
		case 10:
			oGUI.drawText_2017c(72, "IKURAIZER", posParam[PosType.C].x, posParam[PosType.C].y, 0.26f*yoko_sca, 0.55f, new Color (1f, 1f, 1f,1), 0f, 1f, 0,0);
			break;
		case 100:
			{
				float yoko_pos_y = -0.9f;
				oGUI.drawText_2017c (72, "IKRAIZER", posParam [PosType.C].x, posParam [PosType.C].y + 3.373f + yoko_pos_y, 0.32f, 0.62f, Color.white, 0f, 1f, 0, 0);
				oGUI.drawText_2017c (72, "VERSION 1.0", posParam [PosType.C].x, posParam [PosType.C].y + 3.02f + yoko_pos_y, 0.072f, 0.63f, Color.white, 0f, 1f, 0, 0);

				float icon_sca = 0.84f;
				float yoko_pos_z = -0.38f;
				float yoko_hosei = 1.922f;
				oGUI.drawTex_NX (294, posParam [PosType.C].x, yoko_pos_z + posParam [PosType.C].y + 1.024f, icon_sca * 0.44f, 0f, 1f, Color.white, false, false, 0);
				oGUI.drawText_2017c (72, "CLASSIC", posParam [PosType.C].x, yoko_pos_z + posParam [PosType.C].y + 0.56f, 0.097f, 0.55f, Color.white, 0f, 1f, 0, 0);
				oGUI.drawTex_NX (289, posParam [PosType.C].x, yoko_pos_z + posParam [PosType.C].y + 0.86f, yoko_hosei, 0f, 1f, col.trans, false, false, 0);
				oGUI.drawTex_NX (309, posParam [PosType.C].x - 1.19f, yoko_pos_z + posParam [PosType.C].y - 1.19f + 0.164f, icon_sca * 0.53f, 0f, 1f, Color.white, false, false, 0);
				oGUI.drawText_2017c (72, "TIME ATTACK", posParam [PosType.C].x - 1.19f, yoko_pos_z + posParam [PosType.C].y - 1.49f, 0.097f, 0.45f, Color.white, 0f, 1f, 0, 0);
				oGUI.drawTex_NX (289, posParam [PosType.C].x - 1.19f, yoko_pos_z + posParam [PosType.C].y - 1.19f, yoko_hosei, 0f, 1f, col.trans, false, false, 0);
				oGUI.drawTex_NX (308, posParam [PosType.C].x + 1.19f, yoko_pos_z + posParam [PosType.C].y - 1.19f + 0.164f, icon_sca * 0.49f, 0f, 1f, Color.white, false, false, 0);
				oGUI.drawText_2017c (72, "VISUALIZER", posParam [PosType.C].x + 1.19f, yoko_pos_z + posParam [PosType.C].y - 1.49f, 0.097f, 0.45f, Color.white, 0f, 1f, 0, 0);
				oGUI.drawTex_NX (289, posParam [PosType.C].x + 1.19f, yoko_pos_z + posParam [PosType.C].y - 1.19f, yoko_hosei, 0f, 1f, col.trans, false, false, 0);
				oGUI.MaruButton (316, posParam [PosType.RB].x - 0.45f * yoko_pos, posParam [PosType.RB].y + 0.45f * yoko_pos, 0.57f * yoko_sca, 0.32f, col.trans, col.defo, 50);
				// Touches are ignored during fades, so a button cannot retrigger a transition
				// already under way.
				if (ot.begin && subState == SubState.main) {
					// touch_chk is asked about id 50, the same id passed to the MaruButton drawn
					// above.
					if (oGUI.touch_chk (50, ot.tPos, 1.2f, 0)) {
						SetFade (110, 1, 1);
					}
				}
			}
			break;
		case 110:			
			oGUI.MaruButton (316, posParam [PosType.RB].x - 0.45f * yoko_pos, posParam [PosType.RB].y + 0.45f * yoko_pos, 0.57f * yoko_sca, 0.32f, col.trans, col.defo, 50);
			oGUI.ShikakuButton ("HOW TO PLAY", posParam[PosType.C].x, posParam[PosType.C].y + 1.6f *yoko_pos, sbs * yoko_sca, ts, 0.39f, new Color (1f, 1f, 1f, 1f),Color.white,30);
			oGUI.ShikakuButton ("LEADER BOARD", posParam[PosType.C].x,posParam[PosType.C].y, sbs * yoko_sca, ts, 0.39f, new Color (1f, 1f, 1f, 1f),Color.white,31);
			oGUI.ShikakuButton ("CREDIT", posParam[PosType.C].x, posParam[PosType.C].y - 1.6f * yoko_pos, sbs * yoko_sca, ts, 0.39f, new Color (1f, 1f, 1f, 1f),Color.white,32);
			// Id 50 returns to state 100 and id 32, the CREDIT button's id, opens state 120; if
			// both checks pass in one frame, the later SetFade wins.
			if (ot.begin && subState == SubState.main) {
				if (oGUI.touch_chk (50, ot.tPos, 1.2f, 0)) {
					SetFade (100, 1, 1);
				}
				if(oGUI.touch_chk(32,ot.tPos,1.2f,0)){
					SetFade (120, 1, 1);
				}

			}
			break;
		case 120:
			oGUI.drawText_2017c(72,"IKURAIZER",posParam[PosType.C].x, posParam[PosType.C].y+2.42f,0.288f,0.55f,Color.white,0f,1f,0,0);
			oGUI.drawText_2017c(72,"VERSION 1.0.0",posParam[PosType.C].x, posParam[PosType.C].y+2.1f,0.06f,0.55f,Color.white,0f,1f,0,0);
			oGUI.drawText_2017c(72,"DEVELOPED BY",posParam[PosType.C].x,posParam[PosType.C].y+0.93f,0.093f,0.55f,Color.white,0f,1f,0,0);
			oGUI.drawTex_NX(333,posParam[PosType.C].x,posParam[PosType.C].y+0.012f,0.44f,0,1,Color.white,false,false,0);
			oGUI.drawText_2017c(72,"EXAMPLE STUDIO",posParam[PosType.C].x,posParam[PosType.C].y+-0.308f,0.082f,0.55f,Color.white,0f,1f,0,0);
			oGUI.drawTex_NX(290,posParam[PosType.C].x,posParam[PosType.C].y+-0.148f,1.42f,0,1,col.trans,false,false,0);
			oGUI.MaruButton(302,posParam[PosType.C].x+-0.49f,posParam[PosType.C].y+-1.37f,0.57f,0.377f,col.trans,col.defo,0);
			oGUI.MaruButton(303,posParam[PosType.C].x+0.49f,posParam[PosType.C].y+-1.37f,0.57f,0.4f,col.trans,col.defo,0);
			oGUI.MaruButton(317,posParam[PosType.RB].x-0.45f*yoko_pos,posParam[PosType.RB].y+0.45f*yoko_pos,0.57f*yoko_sca,0.32f,col.trans,col.defo,50);
			if(ot.begin&&subState == SubState.main){
				if(oGUI.touch_chk(50,ot.tPos,1.2f,0)){
					SetFade(110,1,1);
				}
			}
			break;
		case 200:
			oGUI.MaruButton(292,posParam[PosType.LT].x+0.45f*yoko_pos,posParam[PosType.LT].y-0.45f*yoko_pos,0.64f*yoko_sca,0.32f,col.trans,col.defo,60);
			oGUI.ShikakuButton("HOW TO PLAY",posParam[PosType.C].x, posParam[PosType.C].y-1.6f*yoko_pos,1.1f*yoko_sca,0.16f,0.39f,new Color(1f,1f,1f,0.16f),Color.white,30);
			oGUI.ShikakuButton( "LEADERBOARD",posParam[PosType.C].x, posParam[PosType.C].y,1.1f*yoko_sca,0.16f,0.39f,new Color(1f,1f,1f,0.16f),Color.white,31);
			oGUI.ShikakuButton("CREDIT", posParam[PosType.C].x, posParam[PosType.C].y+1.6f*yoko_pos,1.1f*yoko_sca,0.16f,0.39f,new Color(1f,1f,1f,0.16f),Color.white,32);
			if(ot.begin&&subState == SubState.main){
				// Uses a 30-frame fade-in instead of 1, so input stays blocked longer after this
				// change.
				if(oGUI.touch_chk(60,ot.tPos,1.2f,0)){
					SetFade(110,0,30);
				}
			}
			break;
		case 300:
			break;

		case 1000:
			//timer
			oGUI.drawText_2017c(72,"" +oGUI.drawTimer2017(KeikaTime()),posParam[PosType.CT].x,posParam[PosType.CT].y-1f*yoko_pos,0.36f*yoko_sca,0.33f,new Color(1f,1f,1f,1f),0,1,0,0);
			break;
		case 2000:
			break;
		case 5000:
			break;
		case 10000:
			break;
		}
	}
	/// <summary>
	/// Only records the target and frame counts; the switch happens in UpdateFade. Because
	/// UpdateState runs before UpdateFade, SetFade(110,1,1) from a touch counts 1 to 0 in the same
	/// Update and changes state at once. The fade-in count of 1 then ends on the next frame.
	/// </summary>
	void SetFade(int stateID,int outFrm,int inFrm){
		nextState = stateID;
		subState = SubState.fadeOut;
		fadeOutFrm = outFrm;
		fadeInFrm = inFrm;
	}
	void UpdateFade(){

		if(UnityEngine.Random.Range(0,100)>90){
		}
		// Read every frame: slot 1 sets the GUI camera's orthographic size, and slot 5 is passed
		// to oGUI.fade only while above zero.
		oGUICam.orthographicSize = em.GetVal(1);
		if(em.GetVal(5)>0)oGUI.fade(em.GetVal(5));
		if(subState == SubState.fadeOut){
			fadeOutFrm--;
			if(fadeOutFrm<=0){
				//Fade初期化
				ChangeState();
			}
		}else if(subState == SubState.fadeIn){
			fadeInFrm--;
			if(fadeInFrm<=0){
				subState = SubState.main;
			}
		}
	}
	
	/// <summary>
	/// Resets stateCnt and restarts the eases in slots 1, 3 and 5 on every state change, whatever
	/// the target state.
	/// </summary>
	void ChangeState(){
		state = nextState;
		subState = SubState.fadeIn;
		stateCnt = 0;
		//EaseStart
		em.StartEase(1,4.84f,5,60,OreHelper.EaseManager.Ease.easeOutBack);
		em.StartEase(3,0.25f,1,10,OreHelper.EaseManager.Ease.easeInQuad);
		em.StartEase(5,1f,0,20,OreHelper.EaseManager.Ease.easeOutBack);
	}
	//ゲーム開始
	void StartTimer(){
		// DateTime.Now is wall-clock time, so elapsed time follows real time rather than the frame
		// count kept in startFrm.
		startTime = DateTime.Now;
		startFrm = mainCnt;
	}
	void StopTimer(){
		endTime = DateTime.Now;
		endFrm = mainCnt;
	}
	TimeSpan KeikaTime(){
		return DateTime.Now - startTime;
	}
	/// <summary>
	/// Meaningful only after StopTimer; before that endTime holds DateTime's default and the
	/// difference is negative.
	/// </summary>
	TimeSpan ResultTime(){
		return endTime - startTime;
	}
	/**
	 * アスペクト計算
	 */
	public void CalcAsp(){
		// Anchors span ±5 vertically and ±5·asp horizontally; at 1920×1080, asp is about 1.78, so
		// R lies near x = 8.89. Rebuilding every frame follows resolution or orientation changes.
		asp = (float)Screen.width/(float)Screen.height;
		posParam = new Dictionary<PosType,Vector2>();
		posParam.Add (PosType.C,new Vector2(0,0));
		posParam.Add (PosType.CT,new Vector2(0,5));
		posParam.Add (PosType.CB,new Vector2(0,-5));
		posParam.Add (PosType.L,new Vector2(-5*asp,0));
		posParam.Add (PosType.LT,new Vector2(-5*asp,5));
		posParam.Add (PosType.LB,new Vector2(-5*asp,-5));
		posParam.Add (PosType.R,new Vector2(5*asp,0));
		posParam.Add (PosType.RT,new Vector2(5*asp,5));
		posParam.Add (PosType.RB,new Vector2(5*asp,-5));
		// Landscape or square screens (asp ≥ 1) scale sizes by 1.72 and offsets by 1.55; portrait
		// keeps both at 1.
		if(asp>=1){
			yoko_sca = 1.72f;
			yoko_pos = 1.55f;
		}else{
			yoko_sca = 1;
			yoko_pos = 1;
		}
	}
	/// <summary>
	/// bane holds positions and bane_p velocities; only the first bane_num of the 200 slots are
	/// stepped.
	/// </summary>
	float[] bane = new float[200];
	float[] bane_p = new float[200];
	int bane_num = 10;
	void UpdateBane(){
		for(int i=0;i<bane_num;++i){
			//重力計算と抵抗
			bane_p[i]=(bane_p[i]+(0-bane[i])*0.16f)*0.88f;
			//重力の反映
			bane[i]+=bane_p[i];
		}
	}
}
