/*
 * Three nested helper classes that a Unity script creates and polls itself: EaseManager steps
 * numbered easing slots once per call and maps each slot's progress through an Easing curve;
 * OreTouch reads the first touch each frame and turns it into one-frame begin/end flags plus tap
 * and swipe results; OreCurve samples smooth curves through control points. EaseManager needs
 * StartEase for a slot, then one Update per frame, then GetVal to read the eased value. OreTouch
 * must be updated exactly once per frame because its tap and swipe limits count frames. OreCurve
 * rebuilds its delegate fields on every call, so results do not depend on earlier calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class OreHelper : MonoBehaviour
{
    //オレイージングマネージャー
    public class EaseManager
    {
		/// <summary>
		/// One slot per id; the index is the id passed to StartEase and GetVal.
		/// </summary>
		EaseFloat[] ef;

		/// <summary>
		/// GetVal maps each member to the Easing method of the same name, so a new member needs its
		/// own case there or GetVal returns 0 for it.
		/// </summary>
		public enum Ease
		{
			linear,
			clerp,
			spring,
			easeInQuad,
			easeOutQuad,
			easeInOutQuad,
			easeInCubic,
			easeOutCubic,
			easeInOutCubic,
			easeInQuart,
			easeOutQuart,
			easeInOutQuart,
			easeInQuint,
			easeOutQuint,
			easeInOutQuint,
			easeInSine,
			easeOutSine,
			easeInOutSine,
			easeInExpo,
			easeOutExpo,
			easeInOutExpo,
			easeInCirc,
			easeOutCirc,
			easeInOutCirc,
			easeInBounce,
			easeOutBounce,
			easeInOutBounce,
			easeInBack,
			easeOutBack,
			easeInOutBack,
			easeInElastic,
			easeOutElastic,
			easeInOutElastic,
			easeInOutOre1,
			easeInOutOre2,
			easeInOutOre3,
			easeInOutOre4,
			easeInOutOre5,
			easeInOutOre6,
			easeInOutOre7,
			easeInOutOre8,
		}

		//	Init
		public EaseManager(int num = 10){
			// With the default of 10 the valid ids are 0 to 9; every slot is created here so
			// Update and GetVal never meet an empty entry.
			ef = new EaseFloat[num];
			for(int i = 0; i < ef.Length;i++){
				ef[i] = new EaseFloat();
			}
		}

		//	Update
		public void Update(){
			for(int i = 0; i < ef.Length;i++){
				// Advances every slot by one step whether or not it was started, so when called
				// once per frame, durations given to StartEase are counted in frames.
				ef[i].UpdateEase();
			}
		}

		//	カーブ始動
		public	void StartEase(int id,float _st,float _ed,int frame,Ease _es){
			// An id at or beyond the slot count is ignored without notice; ids must not be
			// negative, because only the upper bound is tested.
			if (id < ef.Length) {
				ef [id].StartEase (_st, _ed, frame, _es);
			}
		}

		//	値取得
		public	float GetVal(int id){
			if (id < ef.Length) {
				// The Easing method receives the start value, the end value and the progress val
				// in 0..1; a slot that was never started has st = ed = 0 and es = linear.
				switch (ef [id].es) {
				case Ease.clerp:
					return Easing.clerp (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInBack:
					return Easing.easeInBack (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInBounce:
					return Easing.easeInBounce (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInCirc:
					return Easing.easeInCirc (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInCubic:
					return Easing.easeInCubic (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInElastic:
					return Easing.easeInElastic (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInExpo:
					return Easing.easeInExpo (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInOutBack:
					return Easing.easeInOutBack (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInOutBounce:
					return Easing.easeInOutBounce (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInOutCirc:
					return Easing.easeInOutCirc (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInOutCubic:
					return Easing.easeInOutCubic (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInOutElastic:
					return Easing.easeInOutElastic (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInOutExpo:
					return Easing.easeInOutExpo (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInOutQuad:
					return Easing.easeInOutQuad (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInOutQuart:
					return Easing.easeInOutQuart (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInOutQuint:
					return Easing.easeInOutQuint (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInOutSine:
					return Easing.easeInOutSine (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInQuad:
					return Easing.easeInQuad (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInQuart:
					return Easing.easeInQuart (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInQuint:
					return Easing.easeInQuint (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeInSine:
					return Easing.easeInSine (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeOutBack:
					return Easing.easeOutBack (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeOutBounce:
					return Easing.easeOutBounce (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeOutCirc:
					return Easing.easeOutCirc (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeOutCubic:
					return Easing.easeOutCubic (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeOutElastic:
					return Easing.easeOutElastic (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeOutExpo:
					return Easing.easeOutExpo (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeOutQuad:
					return Easing.easeOutQuad (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeOutQuart:
					return Easing.easeOutQuart (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeOutQuint:
					return Easing.easeOutQuint (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.easeOutSine:
					return Easing.easeOutSine (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.linear:
					return Easing.linear (ef [id].st, ef [id].ed, ef [id].val);
				case Ease.spring:
					return Easing.spring (ef [id].st, ef [id].ed, ef [id].val);

				case Ease.easeInOutOre1:
					return Easing.easeInOutOre1(ef[id].st,ef[id].ed,ef[id].val);
				case Ease.easeInOutOre2:
					return Easing.easeInOutOre2(ef[id].st,ef[id].ed,ef[id].val);
				case Ease.easeInOutOre3:
					return Easing.easeInOutOre3(ef[id].st,ef[id].ed,ef[id].val);
				case Ease.easeInOutOre4:
					return Easing.easeInOutOre4(ef[id].st,ef[id].ed,ef[id].val);
				case Ease.easeInOutOre5:
					return Easing.easeInOutOre5(ef[id].st,ef[id].ed,ef[id].val);
				case Ease.easeInOutOre6:
					return Easing.easeInOutOre6(ef[id].st,ef[id].ed,ef[id].val);
				case Ease.easeInOutOre7:
					return Easing.easeInOutOre7(ef[id].st,ef[id].ed,ef[id].val);
				case Ease.easeInOutOre8:
					return Easing.easeInOutOre8(ef[id].st,ef[id].ed,ef[id].val);
				}
			}
			// Reached only when id is out of range, since every Ease member has a case above.
			return 0;
		}


		//	値カーブ用クラス
		class EaseFloat{
			/// <summary>
			/// Progress fraction from 0 at start to 1 at the end; read directly as the curve
			/// parameter.
			/// </summary>
			public	float	val;
			/// <summary>
			/// Step added to val per UpdateEase call.
			/// </summary>
			float	amount;
			public	float	st;
			public	float	ed;
			public	Ease	es;

			public	void	StartEase(float _st,float _ed,int frame,Ease _es){
				st = _st;
				ed = _ed;
				es = _es;
				// For example, frame = 4 gives amount 0.25, so val reads 0 right after starting
				// and then 0.25, 0.5, 0.75 and 1 after successive updates; frame 0 or negative
				// jumps straight to the end value.
				if (frame > 0) {
					val = 0;
					amount = 1f / frame;
				}
				else{
					val = 1;
					amount = 1;
				}
			}

			public	void	UpdateEase(){
				if (val < 1) {
					val += amount;
					// Clamping keeps float overshoot from passing 1; after that val stays 1 and
					// GetVal keeps returning the eased end until the slot is restarted.
					if (val >= 1) {
						val = 1;
					}
				}
			}
		}

    }

    //オレタッチ
    public class OreTouch
    {
        /// <summary>
        /// All flags describe touch 0 only: begin is set on the Began frame, end on the Ended or
        /// Canceled frame, and everything is cleared on the first frame with no touches.
        /// </summary>
        public bool begin;
        public bool move;
        public bool end;
        public bool tapped;
        public bool swipedYoko;
        public bool swipedTate;
        public bool touching;
        public int touchNum;
        public Vector2 tPos = new Vector2(0, 0);
        public Vector2 startPos = new Vector2(0, 0);
        /// <summary>
        /// These directions are not cleared with the flags and keep the last swipe's value, so read
        /// them only when swipedYoko or swipedTate is true.
        /// </summary>
        public SwipeVec swipeYokoVec = SwipeVec.N;
        public SwipeVec swipeTateVec = SwipeVec.N;
        /// <summary>
        /// Frames since the touch began, used as the time limit for taps and swipes.
        /// </summary>
        public int tap_cnt;
        public enum SwipeVec
        {
            L,
            R,
            U,
            D,
            N,
        }

        public OreTouch()
        {

        }

        public void Update()
        {

            //タッチした瞬間
            touchNum = Input.touchCount;
            if (Input.touchCount >= 1)
            {
                // The increment runs before the Began branch resets the count, so it is 0 on the
                // Began frame and, for example, 10 when released ten frames later.
                tap_cnt++;
                //タッチしている間
                tPos = Input.GetTouch(0).position;

                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    begin = true;
                    move = false;
                    end = false;
                    tapped = false;
                    swipedYoko = false;
                    swipedTate = false;
                    touching = true;
                    tap_cnt = 0;
                    // The gesture start; tap and swipe distances are measured from here to the
                    // release position in tPos.
                    startPos = tPos;
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    begin = false;
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        move = true;
                    }
                    else
                    {
                        move = false;
                    }
                }
                //タッチを離した瞬間
                else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    end = true;

                    // A tap needs a release within 10 pixels of the start and no more than 12
                    // frames after Began.
                    if (Vector2.Distance(tPos, startPos) <= 10 && tap_cnt <= 12)
                    {
                        tapped = true;
                        Debug.Log("Tapped");
                    }
                    // Swipes count only within 90 frames; each axis is tested separately, so a
                    // diagonal drag can set both swipe flags.
                    if (tap_cnt <= 90)
                    {
                        // The threshold is 10% of width plus height, e.g. 1920 x 1080 gives 300
                        // pixels.
                        if (Mathf.Abs(tPos.x - startPos.x) >= (Screen.width + Screen.height) * (0.1f))
                        {
                            swipedYoko = true;
                            if (tPos.x >= startPos.x)
                            {
                                swipeYokoVec = SwipeVec.R;
                            }
                            else
                            {
                                swipeYokoVec = SwipeVec.L;
                            }
                            Debug.Log("YokoSwipe" + swipeYokoVec);

                        }
                        if (Mathf.Abs(tPos.y - startPos.y) >= (Screen.width + Screen.height) * (0.1f))
                        {
                            swipedTate = true;
                            Debug.Log("tPOS : startPos" + tPos.y + " : " + startPos.y);
                            // Unity touch positions grow upward in y, so a larger release y means
                            // an upward swipe.
                            if (tPos.y >= startPos.y)
                            {
                                swipeTateVec = SwipeVec.U;
                            }
                            else
                            {
                                swipeTateVec = SwipeVec.D;
                            }
                            Debug.Log("TateSwipe" + swipeTateVec);
                        }
                    }
                }
            }
            else
            {
                // touchNum is already 0 here; tPos, startPos and tap_cnt keep their last values
                // until the next Began.
                begin = false;
                move = false;
                end = false;
                tapped = false;
                swipedYoko = false;
                swipedTate = false;
                touching = false;
                return;
            }
        }
    }

    //オレベジエンクラス
    public class OreCurve
    {
		float __t;
		/// <summary>
		/// Subtracted from the working point count to get the number of spans: 2 for the padded
		/// Bezier arrays, 1 for the Catmull arrays.
		/// </summary>
		int vertexCountDiff;

		/// <summary>
		/// Each public method sets these to null and immediately rebuilds them; SetupPoints and
		/// ParametricTransformWithGeometryMatrix share one captured local matrix, so SetupPoints(i)
		/// must run before span i is evaluated.
		/// </summary>
		System.Func<int, bool> CheckBoundary;
		System.Action<int> SetupPoints;
		System.Func<float,Vector3> ParametricTransformWithGeometryMatrix;



    public OreCurve()
    {

    }

    //ベジエ
    public Vector3[] OreBezier(Vector3[] controlPoints, int numberOfPoints)
    {
		// The minimum of three points is checked on the caller's array, before padding.
		if (controlPoints.Length < 3) {
			return new Vector3[0];
		}

		Vector3[] tmp = controlPoints;
		controlPoints = new Vector3[tmp.Length+2];
		int idx;
		for(idx = 0;idx < tmp.Length;idx++){
			controlPoints [idx + 1] = tmp [idx];
		}
		// Padding repeats the first and last points so the first span starts exactly at the
		// original first point and the last span ends exactly at the original last point.
		controlPoints [0] = controlPoints [1];
		controlPoints[controlPoints.Length - 1] = controlPoints[controlPoints.Length-2];

        if (numberOfPoints < 2)
        {
            numberOfPoints = 2;
        }

		CheckBoundary = null;
		SetupPoints = null;
		ParametricTransformWithGeometryMatrix = null;
		Matrix4x4 matrix ;
		if (CheckBoundary == null) {
			matrix = new Matrix4x4();
			vertexCountDiff = 2;
			CheckBoundary = delegate(int i) {
				
				return true;
			};

			var m = new Matrix4x4();
			// m is symmetric, so the transpose leaves it unchanged; m times (t², t, 1) gives
			// ((1-t)², 2t(1-t), t²), making each span a quadratic Bezier from midpoint(P[i],
			// P[i+1]) through P[i+1] to midpoint(P[i+1], P[i+2]).
			m.SetRow(0, new Vector3(1f, -2f, 1f));
			m.SetRow(1, new Vector3(-2f, 2f, 0f));
			m.SetRow(2, new Vector3(1f, 0f, 0f));
			m = m.transpose;
			SetupPoints = delegate(int i) {
				matrix.SetColumn(0, 0.5f * (controlPoints[i] + controlPoints[i + 1]));
				matrix.SetColumn(1, controlPoints[i + 1]);
				matrix.SetColumn(2, 0.5f * (controlPoints[i + 1] + controlPoints[i + 2]));
				// Columns 0 to 2 are overwritten on each call and column 3 of the product stays
				// zero, so nothing carries over from the previous span.
				matrix *= m;
			};
			ParametricTransformWithGeometryMatrix = delegate(float t) {
				return matrix * new Vector3(t * t, t, 1f);
			};

		}

        List<Vector3> points = new List<Vector3>();
        // The end points are added outside the span loop as well, so each appears twice in the
        // result.
        points.Add(controlPoints[0]);

		for (int segment = 0; segment < controlPoints.Length - vertexCountDiff; segment++) {
			if (!CheckBoundary(segment)) {
			}
			SetupPoints(segment);
			// Inner spans sample t = 0..(N-1)/N so the shared joint is not repeated, while the
			// last span uses 1/(N-1) to reach t = 1; with N = 4 that is 0, .25, .5, .75 versus 0,
			// 1/3, 2/3, 1; the clamp to 2 above keeps N-1 from being zero.
			float dt = (segment != controlPoints.Length - (vertexCountDiff + 1)) ? 1f / numberOfPoints : 1f / (numberOfPoints - 1f);
			for (int i = 0; i < numberOfPoints; i++) {
				Vector3 point = ParametricTransformWithGeometryMatrix(i * dt);
				points.Add(point);
			}
		}

        // The result holds n*N + 2 points, e.g. 3 points with N = 4 give 14.
        points.Add(controlPoints[controlPoints.Length-1]);

        Vector3[] result = new Vector3[points.Count];
        int j = 0;
        foreach (Vector3 v in points)
        {
            result[j] = v;
            j++;
        }
		return result;
    }

    //ベジエ点座標取得
	public Vector3 OreBezierP(Vector3[] controlPoints, float _t)
	{
		if (controlPoints.Length < 3) {
			return Vector3.zero;
		}

		Vector3[] tmp = controlPoints;
		controlPoints = new Vector3[tmp.Length+2];
		int idx;
		for(idx = 0;idx < tmp.Length;idx++){
			controlPoints [idx + 1] = tmp [idx];
		}
		controlPoints [0] = controlPoints [1];
		controlPoints[controlPoints.Length - 1] = controlPoints[controlPoints.Length-2];

		CheckBoundary = null;
		SetupPoints = null;
		ParametricTransformWithGeometryMatrix = null;
		Matrix4x4 matrix ;
		if (CheckBoundary == null) {
			matrix = new Matrix4x4();
			vertexCountDiff = 2;
			CheckBoundary = delegate(int i) {

				return true;
			};

			var m = new Matrix4x4();
			m.SetRow(0, new Vector3(1f, -2f, 1f));
			m.SetRow(1, new Vector3(-2f, 2f, 0f));
			m.SetRow(2, new Vector3(1f, 0f, 0f));
			m = m.transpose;
			SetupPoints = delegate(int i) {
				matrix.SetColumn(0, 0.5f * (controlPoints[i] + controlPoints[i + 1]));
				matrix.SetColumn(1, controlPoints[i + 1]);
				matrix.SetColumn(2, 0.5f * (controlPoints[i + 1] + controlPoints[i + 2]));
				matrix *= m;
			};
			ParametricTransformWithGeometryMatrix = delegate(float t) {
				return matrix * new Vector3(t * t, t, 1f);
			};

		}

		// _t in 0..1 is spread over the original point count n. For example, n = 4 and _t = 0.6
		// give span 2 at local t 0.4. _t = 1 is the end of the last span, n - 1, at local t 1.
		int segment_ = (int)(_t / (1f / tmp.Length));
		// The first span is only the lead-in from the first point to midpoint(p0, p1); a negative
		// _t matches no span and returns Vector3.zero, and _t above 1 gives a local t above 1.
		if (segment_ >= tmp.Length) segment_ = tmp.Length - 1;
		float dt_ = (_t*tmp.Length) - segment_;
		// SetupPoints runs for every span up to the target one, but only the last matrix built is
		// used.
		for (int segment = 0; segment < controlPoints.Length - vertexCountDiff; segment++) {
			if (!CheckBoundary(segment)) {
			}
			SetupPoints(segment);
			if (segment == segment_) {
				return ParametricTransformWithGeometryMatrix (dt_);
			}
		}
		return Vector3.zero;
	}

		/// <summary>
		/// オレカットマル（点指定可）
		/// </summary>


    public Vector3[] OreCatmull(Vector3[] controlPoints, int numberOfPoints)
    {
        // No padding here: n points give n-1 spans, each running exactly from P[i] to P[i+1].
        if (controlPoints.Length < 3)
        {
            return new Vector3[0];
        }

        if (numberOfPoints < 2)
        {
            numberOfPoints = 2;
        }

	        CheckBoundary = null;
	        SetupPoints = null;
	        ParametricTransformWithGeometryMatrix = null;
	        Matrix4x4 matrix ;
	        if (CheckBoundary == null) {
	            matrix = new Matrix4x4();
	            vertexCountDiff = 1;
	            CheckBoundary = delegate(int i) {
				            return true;
	            };

	            var m = new Matrix4x4();
	            // After the transpose, multiplying by (1, t, t², t³) yields the Hermite weights
	            // 1-3t²+2t³, 3t²-2t³, t-2t²+t³ and t³-t² for P[i], P[i+1] and the two tangents.
	            m.SetRow(0, new Vector4(1f, 0f, 0f, 0f));
	            m.SetRow(1, new Vector4(0f, 0f, 1f, 0f));
	            m.SetRow(2, new Vector4(-3f, 3f, -2f, -1f));
	            m.SetRow(3, new Vector4(2f, -2f, 1f, 1f));
	            m = m.transpose;
	            SetupPoints = delegate(int i) {
	                matrix.SetColumn(0, controlPoints[i]);
	                matrix.SetColumn(1, controlPoints[i + 1]);

	                // Interior tangents are half the difference of the neighbours; the first and
	                // last points use the one-sided difference P[i+1]-P[i] instead.
	                if (i > 0) {
	                    matrix.SetColumn(2, 0.5f * (controlPoints[i + 1] - controlPoints[i - 1]));
	                }
	                else {
	                    matrix.SetColumn(2, controlPoints[i + 1] - controlPoints[i]);
	                }

	                if (i < controlPoints.Length - 2) {
	                    matrix.SetColumn(3, 0.5f * (controlPoints[i + 2] - controlPoints[i]));
	                }
	                else {
	                    matrix.SetColumn(3, controlPoints[i + 1] - controlPoints[i]);
	                }

	                matrix *= m;
	            };
	            ParametricTransformWithGeometryMatrix = delegate(float t) {
	                return matrix * new Vector4(1f, t, t * t, t * t * t);
	            };

	        }



        List<Vector3> points = new List<Vector3>();

        for (int segment = 0; segment < controlPoints.Length - vertexCountDiff; segment++) {
			if (!CheckBoundary(segment))
            {
                continue;
            }
            SetupPoints(segment);
            // Same sampling as OreBezier but without added end points, so n points give (n-1)*N
            // results, e.g. 8 for n = 3 and N = 4, starting at P[0] and ending at P[n-1].
            float dt = (segment != controlPoints.Length - (vertexCountDiff + 1)) ? 1f / numberOfPoints : 1f / (numberOfPoints - 1f);
            for (int i = 0; i < numberOfPoints; i++)
            {
                Vector3 point = ParametricTransformWithGeometryMatrix(i * dt);
                points.Add(point);
            }
        }

        Vector3[] result = new Vector3[points.Count];
        int j = 0;
        foreach (Vector3 v in points)
        {
            result[j] = v;
            j++;
        }
		return result;
    }



///<summary>
///オレカットマル点座標取得
///</summary>
public Vector3 OreCatmullP (Vector3[] controlPoints, float _t){
		if (controlPoints.Length < 3)
		{
			return Vector3.zero;
		}

		CheckBoundary = null;
		SetupPoints = null;
		ParametricTransformWithGeometryMatrix = null;
		Matrix4x4 matrix ;
		if (CheckBoundary == null) {
			matrix = new Matrix4x4();
			vertexCountDiff = 1;
			CheckBoundary = delegate(int i) {
				return true;
			};

			var m = new Matrix4x4();
			m.SetRow(0, new Vector4(1f, 0f, 0f, 0f));
			m.SetRow(1, new Vector4(0f, 0f, 1f, 0f));
			m.SetRow(2, new Vector4(-3f, 3f, -2f, -1f));
			m.SetRow(3, new Vector4(2f, -2f, 1f, 1f));
			m = m.transpose;
			SetupPoints = delegate(int i) {
				matrix.SetColumn(0, controlPoints[i]);
				matrix.SetColumn(1, controlPoints[i + 1]);

				if (i > 0) {
					matrix.SetColumn(2, 0.5f * (controlPoints[i + 1] - controlPoints[i - 1]));
				}
				else {
					matrix.SetColumn(2, controlPoints[i + 1] - controlPoints[i]);
				}

				if (i < controlPoints.Length - 2) {
					matrix.SetColumn(3, 0.5f * (controlPoints[i + 2] - controlPoints[i]));
				}
				else {
					matrix.SetColumn(3, controlPoints[i + 1] - controlPoints[i]);
				}

				matrix *= m;
			};
			ParametricTransformWithGeometryMatrix = delegate(float t) {
				return matrix * new Vector4(1f, t, t * t, t * t * t);
			};

		}



		// _t in 0..1 is spread over the n - 1 spans. For example, 5 points and _t = 0.6 give span
		// 2 at local t 0.4. _t = 1 is the end of the last span, n - 2, at local t 1.
		int segment_ = (int)(_t / (1f / (controlPoints.Length-1)));
		if (segment_ >= controlPoints.Length - 1) segment_ = controlPoints.Length - 2;
		float dt_ = (_t*(controlPoints.Length-1)) - segment_;

		for (int segment = 0; segment < controlPoints.Length - vertexCountDiff; segment++) {
			if (!CheckBoundary(segment))
			{
				continue;
			}
			SetupPoints(segment);
			if (segment == segment_) {
				Debug.Log (segment_ + "   " + dt_);
				return ParametricTransformWithGeometryMatrix(dt_);
			}
		}

		return Vector3.zero;
	
	}



    /// <summary>
    /// Cubic Bezier in Bernstein form, independent of the curve fields: t = 0 gives p0, t = 1 gives
    /// p3, and t = 0.5 gives (p0 + 3p1 + 3p2 + p3) / 8.
    /// </summary>
    public Vector3 CalculatePosition(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
    {
        float it = 1.0f - t;
        float t2 = t * t;
        float it2 = it * it;
        float it3 = it2 * it;
        float t3 = t2 * t;

        Vector3 ret = it3 * p0;
        ret += (3.0f * it2 * t) * p1;
        ret += (3.0f * it * t2) * p2;
        ret += t3 * p3;

        return ret;
    }
	}
}
