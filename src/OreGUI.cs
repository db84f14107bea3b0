/*
 * Keeps one Unity mesh made of a fixed number of quad slots and redraws a 2D interface into it by
 * overwriting those slots. Each draw method writes four positions, four vertex colours and four
 * UVs at the slot in plane_id, then moves plane_id on. UV rectangles come from uvParams, which
 * setTexParams fills from pixel rectangles on a texture atlas. Text methods turn each character
 * into an atlas region through the eigo offset table, then space the glyphs by a kerned fixed
 * pitch or by each glyph's width. Start must run first, since it builds the tables and then calls
 * Init and Setup; after that a frame goes Clear, draw calls, UpdateMesh. drawTex_NX stores its
 * slot in btnID so that touch_chk and touch_chkN can hit-test that quad later in the frame.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Most draw methods place a quad's corners the same way: vertex 0 top-right, 1 bottom-left, 2
/// top-left, 3 bottom-right. The UVs for those corners come from uvParams pairs [2,3], [6,7], [0,1]
/// and [4,5] in that order. Each quad is drawn as triangles 0-1-2 and 3-1-0.
/// </summary>
public class OreGUI : MonoBehaviour {

	//初期設定

	private  int maxPlaneNum;
	/// <summary>
	/// The single mesh that every draw call feeds. Changes to the arrays below reach it only when
	/// UpdateMesh runs.
	/// </summary>
	private Mesh mesh;
	/// <summary>
	/// Created by Init and given the mesh. No other code here reads it.
	/// </summary>
	private MeshFilter meshFilter;
	/// <summary>
	/// Ten floats per atlas region, written by setTexParams. Entries [0]–[7] are the u,v pairs for
	/// left-top, right-top, right-bottom and left-bottom, [8] is width divided by height, and [9]
	/// is the pixel width. Init sizes it [maxTexAtlas, 10], so every region ID used must be below
	/// maxTexAtlas.
	/// </summary>
	private float[,] uvParams; 
	/// <summary>
	/// CPU copy of all quad corners, four per slot. Draw methods write here and the mesh sees the
	/// values only after UpdateMesh.
	/// </summary>
	private Vector3[] vertices;
	/// <summary>
	/// Six indices per slot, set once by CreatePlanes. They never change afterwards, so UpdateMesh
	/// does not upload them again.
	/// </summary>
	private int[] triangles;
	/// <summary>
	/// Per-vertex UVs, parallel to vertices. Each draw method copies them from a uvParams row.
	/// </summary>
	private Vector2[] uv;
	/// <summary>
	/// Per-vertex colours, parallel to vertices. Every draw method gives all four corners of a quad
	/// the same colour.
	/// </summary>
	private Color[] colors;
	/// <summary>
	/// Maps a one-character string to its offset from a font's first region. Text methods add it to
	/// startTexID. A character that is not in the table throws KeyNotFoundException on lookup.
	/// </summary>
	private Dictionary<string, int> eigo;
	/// <summary>
	/// Per-character advance factor, 1.0 for every character Start registers except the three it
	/// narrows. The fixed-pitch text methods multiply the pitch by it, and the 2017bc/c/d methods
	/// multiply glyph widths by it.
	/// </summary>
	private Dictionary<string, float> kerning;
	/// <summary>
	/// Looked up by name in Start and read only by fade, which sizes its quad from the camera's
	/// orthographicSize.
	/// </summary>
	private Camera oGuiCam;
	/// <summary>
	/// Next free slot. Every plane_id-based draw writes there and then increments it. Clear resets
	/// it to 20, and once it reaches maxPlaneNum the next array write throws
	/// IndexOutOfRangeException.
	/// </summary>
	private int plane_id;
	/// <summary>
	/// Slot counter used only by drawObi_oku2. Clear resets it to 0, so those quads fill slots from
	/// 0 upward, below the 20 where plane_id restarts.
	/// </summary>
	private int okuID;
	/// <summary>
	/// Atlas side length in pixels, used to turn setTexParams pixel rectangles into 0–1 UVs. Setup
	/// reads it once during Start, so changing it later only affects later setTexParams calls.
	/// </summary>
	public float texSize = 2048.0f; 

	/// <summary>
	/// Scratch buffers reused by drawText_2017b, bc, c and d: the region per character goes in
	/// tempInt and the scaled width in tempFloat. Their layout loop reads index i + 1, so strings
	/// must be shorter than 255 characters.
	/// </summary>
	private float[] tempFloat = new float[255];
	private int[] tempInt = new int[255];

	//----------------------------
	//Init・Setup

	//meshの作成
	public void Init(int mpn = 1000, int maxTexAtlas = 1000){
		// With the defaults this gives 1000 quad slots and region IDs 0–999. Setup writes region
		// 999, so maxTexAtlas must stay at least 1000.
		maxPlaneNum = mpn;
		// Adds a MeshFilter component on every call. Start is the only caller shown and calls Init
		// once.
		meshFilter = gameObject.AddComponent<MeshFilter> (); //meshFilterを作成
		mesh = CreatePlanes(maxPlaneNum);  //maxPlaneNum 平面を作成
		meshFilter.mesh = mesh;
		// uvParams is allocated here, so Setup and any setTexParams call must come after Init, or
		// they index a null array.
		uvParams = new float[maxTexAtlas,10];	
	}

	//テクスチャIDの登録
	private void Setup(){
	   	// Each call registers one atlas region: ID, pixel x, pixel y counted from the atlas top,
	   	// width and height. IDs 0–351 come in rows that share a y value. For example, ID 72 starts
	   	// at x 0, y 822 and is 37 by 91 pixels, so uvParams[72, 8] = 37 / 91 ≈ 0.407.
	   	setTexParams(0, 2.0f, 2.0f, 109.0f, 271.0f);
		setTexParams(1, 113.0f, 2.0f, 154.0f, 271.0f);
		setTexParams(2, 269.0f, 2.0f, 196.0f, 271.0f);
		setTexParams(3, 467.0f, 2.0f, 169.0f, 271.0f);
		setTexParams(4, 638.0f, 2.0f, 196.0f, 271.0f);
		setTexParams(5, 836.0f, 2.0f, 193.0f, 271.0f);
		setTexParams(6, 1031.0f, 2.0f, 109.0f, 271.0f);
		setTexParams(7, 1142.0f, 2.0f, 145.0f, 271.0f);
		setTexParams(8, 1289.0f, 2.0f, 145.0f, 271.0f);
		setTexParams(9, 1436.0f, 2.0f, 187.0f, 271.0f);
		setTexParams(10, 1625.0f, 2.0f, 211.0f, 271.0f);
		setTexParams(11, 1838.0f, 2.0f, 109.0f, 271.0f);
		setTexParams(12, 1949.0f, 2.0f, 211.0f, 271.0f);
		setTexParams(13, 2162.0f, 2.0f, 109.0f, 271.0f);
		setTexParams(14, 2273.0f, 2.0f, 175.0f, 271.0f);
		setTexParams(15, 2450.0f, 2.0f, 169.0f, 271.0f);
		setTexParams(16, 2621.0f, 2.0f, 169.0f, 271.0f);
		setTexParams(17, 2792.0f, 2.0f, 169.0f, 271.0f);
		setTexParams(18, 2963.0f, 2.0f, 169.0f, 271.0f);
		setTexParams(19, 3134.0f, 2.0f, 169.0f, 271.0f);
		setTexParams(20, 3305.0f, 2.0f, 169.0f, 271.0f);
		setTexParams(21, 3476.0f, 2.0f, 169.0f, 271.0f);
		setTexParams(22, 3647.0f, 2.0f, 169.0f, 271.0f);
		setTexParams(23, 3818.0f, 2.0f, 169.0f, 271.0f);
		setTexParams(24, 2.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(25, 173.0f, 275.0f, 109.0f, 271.0f);
		setTexParams(26, 284.0f, 275.0f, 109.0f, 271.0f);
		setTexParams(27, 395.0f, 275.0f, 157.0f, 271.0f);
		setTexParams(28, 554.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(29, 725.0f, 275.0f, 157.0f, 271.0f);
		setTexParams(30, 884.0f, 275.0f, 181.0f, 271.0f);
		setTexParams(31, 1067.0f, 275.0f, 202.0f, 271.0f);
		setTexParams(32, 1271.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(33, 1442.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(34, 1613.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(35, 1784.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(36, 1955.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(37, 2126.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(38, 2297.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(39, 2468.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(40, 2639.0f, 275.0f, 109.0f, 271.0f);
		setTexParams(41, 2750.0f, 275.0f, 139.0f, 271.0f);
		setTexParams(42, 2891.0f, 275.0f, 184.0f, 271.0f);
		setTexParams(43, 3077.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(44, 3248.0f, 275.0f, 253.0f, 271.0f);
		setTexParams(45, 3503.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(46, 3674.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(47, 3845.0f, 275.0f, 169.0f, 271.0f);
		setTexParams(48, 2.0f, 548.0f, 169.0f, 271.0f);
		setTexParams(49, 173.0f, 548.0f, 169.0f, 271.0f);
		setTexParams(50, 344.0f, 548.0f, 169.0f, 271.0f);
		setTexParams(51, 515.0f, 548.0f, 175.0f, 271.0f);
		setTexParams(52, 692.0f, 548.0f, 169.0f, 271.0f);
		setTexParams(53, 863.0f, 548.0f, 181.0f, 271.0f);
		setTexParams(54, 1046.0f, 548.0f, 253.0f, 271.0f);
		setTexParams(55, 1301.0f, 548.0f, 181.0f, 271.0f);
		setTexParams(56, 1484.0f, 548.0f, 193.0f, 271.0f);
		setTexParams(57, 1679.0f, 548.0f, 169.0f, 271.0f);
		setTexParams(58, 1850.0f, 548.0f, 145.0f, 271.0f);
		setTexParams(59, 1997.0f, 548.0f, 145.0f, 271.0f);
		setTexParams(60, 2144.0f, 548.0f, 145.0f, 271.0f);
		setTexParams(61, 2291.0f, 548.0f, 169.0f, 271.0f);
		setTexParams(62, 2462.0f, 548.0f, 109.0f, 271.0f);
		setTexParams(63, 2573.0f, 548.0f, 154.0f, 271.0f);
		setTexParams(64, 2729.0f, 548.0f, 109.0f, 271.0f);
		setTexParams(65, 2840.0f, 548.0f, 154.0f, 271.0f);
		setTexParams(66, 2996.0f, 548.0f, 169.0f, 271.0f);
		setTexParams(67, 3167.0f, 548.0f, 109.0f, 271.0f);
		setTexParams(68, 3278.0f, 548.0f, 169.0f, 271.0f);
		setTexParams(69, 3449.0f, 548.0f, 169.0f, 271.0f);
		setTexParams(70, 3620.0f, 548.0f, 169.0f, 271.0f);
		setTexParams(71, 3791.0f, 548.0f, 271.0f, 271.0f);
		setTexParams(72, 0.0f, 822.0f, 37.0f, 91.0f);
		setTexParams(73, 37.0f, 822.0f, 52.0f, 91.0f);
		setTexParams(74, 89.0f, 822.0f, 66.0f, 91.0f);
		setTexParams(75, 155.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(76, 212.0f, 822.0f, 66.0f, 91.0f);
		setTexParams(77, 278.0f, 822.0f, 65.0f, 91.0f);
		setTexParams(78, 343.0f, 822.0f, 37.0f, 91.0f);
		setTexParams(79, 380.0f, 822.0f, 49.0f, 91.0f);
		setTexParams(80, 429.0f, 822.0f, 49.0f, 91.0f);
		setTexParams(81, 478.0f, 822.0f, 63.0f, 91.0f);
		setTexParams(82, 541.0f, 822.0f, 71.0f, 91.0f);
		setTexParams(83, 612.0f, 822.0f, 37.0f, 91.0f);
		setTexParams(84, 649.0f, 822.0f, 71.0f, 91.0f);
		setTexParams(85, 720.0f, 822.0f, 37.0f, 91.0f);
		setTexParams(86, 757.0f, 822.0f, 59.0f, 91.0f);
		setTexParams(87, 816.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(88, 873.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(89, 930.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(90, 987.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(91, 1044.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(92, 1101.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(93, 1158.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(94, 1215.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(95, 1272.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(96, 1329.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(97, 1386.0f, 822.0f, 37.0f, 91.0f);
		setTexParams(98, 1423.0f, 822.0f, 37.0f, 91.0f);
		setTexParams(99, 1460.0f, 822.0f, 53.0f, 91.0f);
		setTexParams(100, 1513.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(101, 1570.0f, 822.0f, 53.0f, 91.0f);
		setTexParams(102, 1623.0f, 822.0f, 61.0f, 91.0f);
		setTexParams(103, 1684.0f, 822.0f, 68.0f, 91.0f);
		setTexParams(104, 1752.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(105, 1809.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(106, 1866.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(107, 1923.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(108, 1980.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(109, 2037.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(110, 2094.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(111, 2151.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(112, 2208.0f, 822.0f, 37.0f, 91.0f);
		setTexParams(113, 2245.0f, 822.0f, 47.0f, 91.0f);
		setTexParams(114, 2292.0f, 822.0f, 62.0f, 91.0f);
		setTexParams(115, 2354.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(116, 2411.0f, 822.0f, 85.0f, 91.0f);
		setTexParams(117, 2496.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(118, 2553.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(119, 2610.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(120, 2667.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(121, 2724.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(122, 2781.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(123, 2838.0f, 822.0f, 59.0f, 91.0f);
		setTexParams(124, 2897.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(125, 2954.0f, 822.0f, 61.0f, 91.0f);
		setTexParams(126, 3015.0f, 822.0f, 85.0f, 91.0f);
		setTexParams(127, 3100.0f, 822.0f, 61.0f, 91.0f);
		setTexParams(128, 3161.0f, 822.0f, 65.0f, 91.0f);
		setTexParams(129, 3226.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(130, 3283.0f, 822.0f, 49.0f, 91.0f);
		setTexParams(131, 3332.0f, 822.0f, 49.0f, 91.0f);
		setTexParams(132, 3381.0f, 822.0f, 49.0f, 91.0f);
		setTexParams(133, 3430.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(134, 3487.0f, 822.0f, 37.0f, 91.0f);
		setTexParams(135, 3524.0f, 822.0f, 52.0f, 91.0f);
		setTexParams(136, 3576.0f, 822.0f, 37.0f, 91.0f);
		setTexParams(137, 3613.0f, 822.0f, 52.0f, 91.0f);
		setTexParams(138, 3665.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(139, 3722.0f, 822.0f, 37.0f, 91.0f);
		setTexParams(140, 3759.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(141, 3816.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(142, 3873.0f, 822.0f, 57.0f, 91.0f);
		setTexParams(143, 3930.0f, 822.0f, 91.0f, 91.0f);
		setTexParams(144, 2.0f, 916.0f, 109.0f, 271.0f);
		setTexParams(145, 113.0f, 916.0f, 154.0f, 271.0f);
		setTexParams(146, 269.0f, 916.0f, 196.0f, 271.0f);
		setTexParams(147, 467.0f, 916.0f, 169.0f, 271.0f);
		setTexParams(148, 638.0f, 916.0f, 196.0f, 271.0f);
		setTexParams(149, 836.0f, 916.0f, 198.0f, 271.0f);
		setTexParams(150, 1036.0f, 916.0f, 109.0f, 271.0f);
		setTexParams(151, 1147.0f, 916.0f, 145.0f, 271.0f);
		setTexParams(152, 1294.0f, 916.0f, 145.0f, 271.0f);
		setTexParams(153, 1441.0f, 916.0f, 193.0f, 271.0f);
		setTexParams(154, 1636.0f, 916.0f, 211.0f, 271.0f);
		setTexParams(155, 1849.0f, 916.0f, 109.0f, 271.0f);
		setTexParams(156, 1960.0f, 916.0f, 211.0f, 271.0f);
		setTexParams(157, 2173.0f, 916.0f, 109.0f, 271.0f);
		setTexParams(158, 2284.0f, 916.0f, 177.0f, 271.0f);
		setTexParams(159, 2463.0f, 916.0f, 169.0f, 271.0f);
		setTexParams(160, 2634.0f, 916.0f, 169.0f, 271.0f);
		setTexParams(161, 2805.0f, 916.0f, 169.0f, 271.0f);
		setTexParams(162, 2976.0f, 916.0f, 169.0f, 271.0f);
		setTexParams(163, 3147.0f, 916.0f, 169.0f, 271.0f);
		setTexParams(164, 3318.0f, 916.0f, 169.0f, 271.0f);
		setTexParams(165, 3489.0f, 916.0f, 169.0f, 271.0f);
		setTexParams(166, 3660.0f, 916.0f, 169.0f, 271.0f);
		setTexParams(167, 3831.0f, 916.0f, 169.0f, 271.0f);
		setTexParams(168, 2.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(169, 173.0f, 1189.0f, 109.0f, 271.0f);
		setTexParams(170, 284.0f, 1189.0f, 109.0f, 271.0f);
		setTexParams(171, 395.0f, 1189.0f, 157.0f, 271.0f);
		setTexParams(172, 554.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(173, 725.0f, 1189.0f, 157.0f, 271.0f);
		setTexParams(174, 884.0f, 1189.0f, 181.0f, 271.0f);
		setTexParams(175, 1067.0f, 1189.0f, 202.0f, 271.0f);
		setTexParams(176, 1271.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(177, 1442.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(178, 1613.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(179, 1784.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(180, 1955.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(181, 2126.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(182, 2297.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(183, 2468.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(184, 2639.0f, 1189.0f, 109.0f, 271.0f);
		setTexParams(185, 2750.0f, 1189.0f, 139.0f, 271.0f);
		setTexParams(186, 2891.0f, 1189.0f, 187.0f, 271.0f);
		setTexParams(187, 3080.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(188, 3251.0f, 1189.0f, 253.0f, 271.0f);
		setTexParams(189, 3506.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(190, 3677.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(191, 3848.0f, 1189.0f, 169.0f, 271.0f);
		setTexParams(192, 2.0f, 1462.0f, 169.0f, 271.0f);
		setTexParams(193, 173.0f, 1462.0f, 169.0f, 271.0f);
		setTexParams(194, 344.0f, 1462.0f, 169.0f, 271.0f);
		setTexParams(195, 515.0f, 1462.0f, 175.0f, 271.0f);
		setTexParams(196, 692.0f, 1462.0f, 169.0f, 271.0f);
		setTexParams(197, 863.0f, 1462.0f, 187.0f, 271.0f);
		setTexParams(198, 1052.0f, 1462.0f, 253.0f, 271.0f);
		setTexParams(199, 1307.0f, 1462.0f, 194.0f, 271.0f);
		setTexParams(200, 1503.0f, 1462.0f, 211.0f, 271.0f);
		setTexParams(201, 1716.0f, 1462.0f, 169.0f, 271.0f);
		setTexParams(202, 1887.0f, 1462.0f, 145.0f, 271.0f);
		setTexParams(203, 2034.0f, 1462.0f, 145.0f, 271.0f);
		setTexParams(204, 2181.0f, 1462.0f, 145.0f, 271.0f);
		setTexParams(205, 2328.0f, 1462.0f, 169.0f, 271.0f);
		setTexParams(206, 2499.0f, 1462.0f, 109.0f, 271.0f);
		setTexParams(207, 2610.0f, 1462.0f, 154.0f, 271.0f);
		setTexParams(208, 2766.0f, 1462.0f, 109.0f, 271.0f);
		setTexParams(209, 2877.0f, 1462.0f, 154.0f, 271.0f);
		setTexParams(210, 3033.0f, 1462.0f, 169.0f, 271.0f);
		setTexParams(211, 3204.0f, 1462.0f, 109.0f, 271.0f);
		setTexParams(212, 3315.0f, 1462.0f, 169.0f, 271.0f);
		setTexParams(213, 3486.0f, 1462.0f, 169.0f, 271.0f);
		setTexParams(214, 3657.0f, 1462.0f, 169.0f, 271.0f);
		setTexParams(215, 3828.0f, 1462.0f, 265.0f, 271.0f);
		setTexParams(216, 0.0f, 1736.0f, 37.0f, 91.0f);
		setTexParams(217, 37.0f, 1736.0f, 52.0f, 91.0f);
		setTexParams(218, 89.0f, 1736.0f, 66.0f, 91.0f);
		setTexParams(219, 155.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(220, 212.0f, 1736.0f, 66.0f, 91.0f);
		setTexParams(221, 278.0f, 1736.0f, 68.0f, 91.0f);
		setTexParams(222, 346.0f, 1736.0f, 37.0f, 91.0f);
		setTexParams(223, 383.0f, 1736.0f, 49.0f, 91.0f);
		setTexParams(224, 432.0f, 1736.0f, 49.0f, 91.0f);
		setTexParams(225, 481.0f, 1736.0f, 63.0f, 91.0f);
		setTexParams(226, 544.0f, 1736.0f, 71.0f, 91.0f);
		setTexParams(227, 615.0f, 1736.0f, 37.0f, 91.0f);
		setTexParams(228, 652.0f, 1736.0f, 71.0f, 91.0f);
		setTexParams(229, 723.0f, 1736.0f, 37.0f, 91.0f);
		setTexParams(230, 760.0f, 1736.0f, 64.0f, 91.0f);
		setTexParams(231, 824.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(232, 881.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(233, 938.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(234, 995.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(235, 1052.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(236, 1109.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(237, 1166.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(238, 1223.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(239, 1280.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(240, 1337.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(241, 1394.0f, 1736.0f, 37.0f, 91.0f);
		setTexParams(242, 1431.0f, 1736.0f, 37.0f, 91.0f);
		setTexParams(243, 1468.0f, 1736.0f, 53.0f, 91.0f);
		setTexParams(244, 1521.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(245, 1578.0f, 1736.0f, 53.0f, 91.0f);
		setTexParams(246, 1631.0f, 1736.0f, 61.0f, 91.0f);
		setTexParams(247, 1692.0f, 1736.0f, 68.0f, 91.0f);
		setTexParams(248, 1760.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(249, 1817.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(250, 1874.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(251, 1931.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(252, 1988.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(253, 2045.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(254, 2102.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(255, 2159.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(256, 2216.0f, 1736.0f, 37.0f, 91.0f);
		setTexParams(257, 2253.0f, 1736.0f, 47.0f, 91.0f);
		setTexParams(258, 2300.0f, 1736.0f, 64.0f, 91.0f);
		setTexParams(259, 2364.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(260, 2421.0f, 1736.0f, 85.0f, 91.0f);
		setTexParams(261, 2506.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(262, 2563.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(263, 2620.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(264, 2677.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(265, 2734.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(266, 2791.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(267, 2848.0f, 1736.0f, 59.0f, 91.0f);
		setTexParams(268, 2907.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(269, 2964.0f, 1736.0f, 67.0f, 91.0f);
		setTexParams(270, 3031.0f, 1736.0f, 85.0f, 91.0f);
		setTexParams(271, 3116.0f, 1736.0f, 67.0f, 91.0f);
		setTexParams(272, 3183.0f, 1736.0f, 73.0f, 91.0f);
		setTexParams(273, 3256.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(274, 3313.0f, 1736.0f, 49.0f, 91.0f);
		setTexParams(275, 3362.0f, 1736.0f, 49.0f, 91.0f);
		setTexParams(276, 3411.0f, 1736.0f, 49.0f, 91.0f);
		setTexParams(277, 3460.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(278, 3517.0f, 1736.0f, 37.0f, 91.0f);
		setTexParams(279, 3554.0f, 1736.0f, 52.0f, 91.0f);
		setTexParams(280, 3606.0f, 1736.0f, 37.0f, 91.0f);
		setTexParams(281, 3643.0f, 1736.0f, 52.0f, 91.0f);
		setTexParams(282, 3695.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(283, 3752.0f, 1736.0f, 37.0f, 91.0f);
		setTexParams(284, 3789.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(285, 3846.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(286, 3903.0f, 1736.0f, 57.0f, 91.0f);
		setTexParams(287, 3960.0f, 1736.0f, 91.0f, 91.0f);
		setTexParams(288, 0.0f, 2885.0f, 1275.0f, 298.0f);
		setTexParams(289, 1275.0f, 2885.0f, 598.0f, 598.0f);
		setTexParams(290, 1873.0f, 2885.0f, 598.0f, 598.0f);
		setTexParams(291, 0.0f, 3183.0f, 1275.0f, 300.0f);
		setTexParams(292, 0.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(293, 204.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(294, 408.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(295, 612.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(296, 816.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(297, 1020.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(298, 1224.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(299, 1428.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(300, 1632.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(301, 1836.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(302, 2040.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(303, 2244.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(304, 2448.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(305, 2652.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(306, 2856.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(307, 3060.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(308, 3264.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(309, 3468.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(310, 3672.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(311, 3876.0f, 3483.0f, 204.0f, 204.0f);
		setTexParams(312, 0.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(313, 204.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(314, 408.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(315, 612.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(316, 816.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(317, 1020.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(318, 1224.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(319, 1428.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(320, 1632.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(321, 1836.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(322, 2040.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(323, 2244.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(324, 2448.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(325, 2652.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(326, 2856.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(327, 3060.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(328, 3264.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(329, 3468.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(330, 3672.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(331, 3876.0f, 3687.0f, 204.0f, 204.0f);
		setTexParams(332, 0.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(333, 204.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(334, 468.0f, 3891.0f, 8.0f, 204.0f);
		setTexParams(335, 612.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(336, 816.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(337, 1020.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(338, 1224.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(339, 1428.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(340, 1632.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(341, 1836.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(342, 2040.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(343, 2244.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(344, 2448.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(345, 2652.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(346, 2856.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(347, 3060.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(348, 3264.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(349, 3468.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(350, 3672.0f, 3891.0f, 204.0f, 204.0f);
		setTexParams(351, 3876.0f, 3891.0f, 204.0f, 204.0f);

		// Regions 400–405 sit side by side, 300 pixels apart, all at y 1875 and 300 by 300. i = 0
		// gives x = -300 and i = 5 gives x = 1200.
		for(int i = 0; i < 6; i++){
			setTexParams(400+i, (i-1)*300.0f, 1875, 300.0f, 300.0f);
		}

		// One wide region, 3430 by 293 pixels, at x 0 and y 2175.
		setTexParams(410, 0.0f, 2175, 3430.0f, 293.0f);



		// Region 999 covers a 1 by 1 pixel area. DrawLine2017, DrawBarMater, DrawBarMater_ref and
		// fade sample it and set the look through the vertex colour.
		setTexParams(999, 1953.0f, 3608.0f, 1.0f, 1.0f);



	}

	// Use this for initialization
	void Start () {
		// GameObject.Find returns null when no object named oreGUICam exists, and the GetComponent
		// call then throws NullReferenceException. fade is the only later reader of this camera.
		oGuiCam = GameObject.Find ("oreGUICam").GetComponent<Camera> ();

		// Button table with 100 entries, so button numbers passed to drawTex_NX and to the touch
		// tests must be 0–99. drawTex_NX's default of 99 is the last entry.
		btnID = new int[100];
		for(int i=0; i<btnID.Length; i++){
			btnID[i] = 0;
		}

		//fontID

		eigo = new Dictionary<string, int>();
		kerning = new Dictionary<string, float>();

		// The first pass adds every character of this string with offset 0 and kerning 1.0.
		// Dictionary.Add throws on a repeated key, so each character may appear only once.
		string e = "!\'#$%&’()*+.-,/0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[]^_`abcdefghijklmnopqrstuvwxyz{|}~ ";

		for(int i=0; i<e.Length; i++){
			eigo.Add(e.Substring (i,1), 0);
			kerning.Add(e.Substring (i,1), 1.0f);
		}

		// The second pass sets offsets by position in this shorter string, which has no lowercase
		// letters. Lowercase letters keep offset 0 from the first pass. For example, '0' sits at
		// index 15, so with start region 72 it draws region 87.
		e = "!\'#$%&’()*+.-,/0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[]^_`{|}~ ";

		for(int i=0; i<e.Length; i++){
			eigo[e.Substring (i,1)] = i;
		}

		//kerning
		kerning ["Y"] = 0.86f;
		// Together with Y on the line above, these are the only narrowed advances. At pitch 1.0, a
		// space moves the next glyph 0.36 instead of 1.0, and T moves it 0.90.
		kerning ["T"] = 0.90f;
		kerning [" "] = 0.36f;

		// Init and Setup run only after the tables exist. Clear is not called here, so plane_id
		// stays at its default 0 until the first Clear.
		Init ();
		Setup ();
	
	}

	/// <summary>
	/// For each button number, the slot its quad was last drawn into. drawTex_NX writes it, the
	/// touch tests read it, and Clear zeroes it.
	/// </summary>
	private int[] btnID;

	public void Clear () {
		// Moves all four corners of every slot to (-100, -100, -100), so each quad has no area and
		// shows nothing until it is drawn again. Colours and UVs keep their old values.
		for(int i=0; i<maxPlaneNum; i++){
			vertices[i * 4    ] = vertices[i * 4 + 1] = vertices[i * 4 + 2] = vertices[i * 4 + 3] = Vector3.one * -100.0f;
		}

		// After this every button entry points at slot 0 until drawTex_NX records that button
		// again in the new frame.
		for(int i=0; i<btnID.Length; i++){
			btnID[i] = 0;
		}
		// Slots 0–19 are left to drawObi_oku2 and drawObi_oku, and plane_id drawing starts at 20.
		// More than 20 drawObi_oku2 calls in one frame reach slots that plane_id draws also write.
		okuID = 0;
		plane_id = 20;
	}

	void Update () {

	}

	public void UpdateMesh(){

		//頂点情報の更新
		if (mesh) {
		// The if uses Unity's object test, which is false for a null or destroyed mesh. Call this
		// once after all draws of a frame; only positions, colours and UVs are reassigned, because
		// the triangles never change.
		mesh.vertices = vertices;
		mesh.colors = colors;
		//UV座標の更新
		mesh.uv = uv;
		} 
	}

	/// <summary>
	/// Draws two DrawLine2017 strokes of half-thickness bold with region 999. First comes the
	/// full-width background, then the bar, which is width*percent/100 long and written after it.
	/// Example: width 4, percent 25 draws the bar from x to x + 1. Percent values above 100 run the
	/// bar past the background.
	/// </summary>
	public void DrawBarMater(float x, float y, float width, float bold, float percent, Color barCol, Color bgCol){
		DrawLine2017 (999, new Vector2 (x, y), new Vector2 (x+width, y), bold, bgCol);
		DrawLine2017 (999, new Vector2 (x, y), new Vector2 (x + width*percent*0.01f, y), bold, barCol);
	}

	/// <summary>
	/// Mirror of DrawBarMater. Both strokes start at x and extend toward smaller x, so the meter
	/// fills from right to left.
	/// </summary>
	public void DrawBarMater_ref(float x, float y, float width, float bold, float percent, Color barCol, Color bgCol){
		DrawLine2017 (999, new Vector2 (x, y), new Vector2 (x-width, y), bold, bgCol);
		DrawLine2017 (999, new Vector2 (x, y), new Vector2 (x - width*percent*0.01f, y), bold, barCol);
	}


	/// <summary>
	/// Inside this method, btnID is the int parameter, which hides the field of the same name. The
	/// ring (region 290) is registered under that number. The icon passes button number 0, so
	/// btnID[0] is overwritten on every call.
	/// </summary>
	public void MaruButton(int texID, float x, float y, float sca, float inSca, Color maruCol, Color inCol, int btnID, float rot = 0){
		drawTex_NX (290, x, y, sca, rot, 1.0f, maruCol, false,false,btnID);
		drawTex_NX (texID, x, y, sca*inSca, rot, 1.0f, inCol, false, false, 0);
	}

	/// <summary>
	/// The ring is the same as in MaruButton. The icon moves up by sca*textSca*0.67 plus
	/// sca*iconSpace*0.1, and the label moves down by sca*inSca*0.5 plus the same iconSpace term.
	/// The label is centred on x in the font that starts at region 72. Example: sca 1, inSca 0.5,
	/// textSca 0.3 and iconSpace 1 put the icon at y + 0.301 and the text at y - 0.35.
	/// </summary>
	public void MaruButtonInText(int texID, string mongon, float x, float y, float sca, float inSca, float textSca, float letterSpace, float iconSpace, Color maruCol, Color inCol, int btnID, float rot = 0){

		drawTex_NX (290, x, y, sca, rot, 1.0f, maruCol,false,false,btnID);
		drawTex_NX (texID, x, y + sca* (textSca*0.67f)+(sca*iconSpace*0.1f), sca*inSca, rot, 1.0f, inCol, false, false, 0);
		drawText_2017d (72, mongon, x, y - sca*inSca*0.5f-sca*iconSpace*0.1f, sca*textSca , letterSpace, inCol);
	}

	/// <summary>
	/// The icon stays centred. The label goes sca*0.51 plus sca*iconSpace*0.1 below centre. Region
	/// 290 is 598 by 598 pixels, so the ring's half-height is 0.5*sca, and 0.51*sca puts the text
	/// centre just under its lower edge.
	/// </summary>
	public void MaruButtonOutText(int texID, string mongon, float x, float y, float sca, float inSca, float textSca, float letterSpace, float iconSpace, Color maruCol, Color inCol, int btnID, float rot = 0){
		drawTex_NX (290, x, y, sca, rot, 1.0f, maruCol,false,false,btnID);
		drawTex_NX (texID, x, y, sca*inSca, rot, 1.0f, inCol, false, false, 0);
		drawText_2017d (72, mongon, x, y - sca* (0.25f+0.25f+0.01f)-sca*iconSpace*0.1f, sca*textSca, letterSpace, inCol);
	}

	/// <summary>
	/// Region 288 is 1275 by 298 pixels, an aspect of about 4.28, so the frame is sca high and
	/// about 4.28*sca wide. It is registered under btnID, and the label is centred on it at the
	/// same y.
	/// </summary>
	public void ShikakuButton(string mongon, float x, float y, float sca ,float textSca, float letterSpace, Color wakuCol, Color textCol, int btnID){
		drawTex_NX (288, x, y, sca, 0.0f, 1.0f, wakuCol,false,false,btnID);
		drawText_2017d (72, mongon, x, y , sca*textSca, letterSpace, textCol);
	}

    //四角形描画2017

    public void DrawLine2017(int texID, Vector2 st, Vector2 ed, float bold, Color col){ //2017書き方


        // Builds a rectangle around the segment from st to ed by offsetting each end by ±bold
        // along the perpendicular (angle + 90°), so the total thickness is 2*bold. Example: st
        // (0,0), ed (2,0), bold 0.1 gives vertices 0–3 at (2,0.1), (0,-0.1), (0,0.1), (2,-0.1),
        // the usual corner order for a left-to-right line. If st equals ed, Atan2 gives 0 and the
        // quad has zero width.
        float naname = GetAim(st, ed);

		Vector2 sRight = st + KakudoKyoriToZahyo(naname+90.0f, bold);
		Vector2 sLeft = st + KakudoKyoriToZahyo(naname+90.0f,-bold);
		
		Vector2 eRight = ed + KakudoKyoriToZahyo(naname+90.0f, bold);
		Vector2 eLeft = ed + KakudoKyoriToZahyo(naname+90.0f,-bold);

		float x1 = eRight.x;
		float y1 = eRight.y;

		float x2 = sLeft.x;
		float y2 = sLeft.y;

		float x3 = sRight.x;
		float y3 = sRight.y;

		float x4 = eLeft.x;
		float y4 = eLeft.y;


		vertices[plane_id * 4 + 0] = new Vector3(x1, y1);
		vertices[plane_id * 4 + 1] = new Vector3(x2, y2);
		vertices[plane_id * 4 + 2] = new Vector3(x3, y3);
		vertices[plane_id * 4 + 3] = new Vector3(x4, y4);

		// The all-zero colour, which is also the value of a default Color() argument, becomes
		// opaque white. As a result, fully transparent black cannot be drawn through this method.
		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;

		// Region texID supplies the four corner UVs in the shared layout order: left-top goes to
		// vertex 2, right-top to 0, right-bottom to 3, left-bottom to 1.
		uv[plane_id * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);

        // Advancing after the write means consecutive calls fill consecutive slots. Later slots
        // follow earlier ones in the index buffer.
        plane_id++;
    }

	/// <summary>
	/// Converts an angle in degrees, counter-clockwise from +x, and a length into a vector.
	/// Example: (90, 2) gives about (0, 2). A negative length points the opposite way, which
	/// DrawLine2017 uses for the second side.
	/// </summary>
	public Vector2 KakudoKyoriToZahyo(float deg, float l){
		float theta = deg * Mathf.Deg2Rad;
		return new Vector2(Mathf.Cos(theta) * l, Mathf.Sin(theta) * l);
	}

	/// <summary>
	/// Direction from p1 to p2 in degrees, from Atan2, in the range -180 to 180. Example: (0,0) to
	/// (0,1) gives 90. Identical points give 0.
	/// </summary>
	public float GetAim(Vector2 p1, Vector2 p2){
		float x = p2.x - p1.x;
		float y = p2.y - p1.y;
		
		float rad = Mathf.Atan2(y, x);
		float ang = rad * Mathf.Rad2Deg;
		return ang;
	}

	#region マル

	/// <summary>
	/// Draws a pie-shaped fill of kak degrees that grows clockwise from straight up around posi,
	/// with sca as the side of each unit quarter. The first quad covers up to 90° in the
	/// upper-right unit square. For kak above 90, 180 and 270, the remainder is built the same way
	/// and rotated 270°, 180° and 90° counter-clockwise, so kak 0–360 uses one to four slots.
	/// </summary>
	public void DrawMaruMater5(int texID, float kak, float sca, Color col, Vector2 posi){


		float comp_openAngle = kak;
		float comp_uv_L3 = 0.0f;
		float comp_uv_L4 = 0.0f;
		float comp_ver_L1 = 0.0f;
		float comp_ver_L2 = 0.0f;
		float comp_ver_L3 = 0.0f;
		float comp_ver_L4 = 0.0f;
		float comp_uv_R1 = 0.0f;
		float comp_uv_R2 = 0.0f;
		float comp_uv_R3 = 0.0f;
		float comp_uv_R4 = 0.0f;


		// Below 45° the wedge ends on the top edge, at (tan k, 1). Vertex 3 repeats vertex 1 at
		// the origin, so triangle 3-1-0 has no area and only the triangle origin, (0,1), (tan k,
		// 1) shows. Example: k = 30 puts vertex 0 at about (0.577, 1).
		if (comp_openAngle < 45.0f) {

			Vector2 tenpoint = MaruProgPoint (comp_openAngle);
			comp_uv_R3 = tenpoint.x;
			comp_uv_R4 = 1.0f;
			comp_ver_L1 = comp_uv_R3; // 点のｘ座標
			comp_ver_L2 = 1.0f;
			comp_ver_L3 = 0.0f;
			comp_ver_L4 = 0.0f;


			comp_uv_L3 = 0.0f;
			comp_uv_L4 = 1.0f;

			comp_uv_R1 = 0.0f;
			comp_uv_R2 = 0.0f;
		} else if (comp_openAngle <= 90.0f) {

			// From 45° to 90°, vertex 0 is the corner (1,1) and vertex 3 is (1, cot k) on the
			// right edge. Triangle 0-1-2 then covers the first 45° and triangle 3-1-0 the rest.
			// Example: k = 60 puts vertex 3 at about (1, 0.577). At exactly 90, MaruProgPoint
			// returns (0,0), so vertex 3 lands on (1, 0).
			comp_uv_R3 = 1.0f;
			Vector2 tenpoint = MaruProgPoint (comp_openAngle);
			comp_uv_R4 = tenpoint.y;
			comp_ver_L1 = 1.0f;
			comp_ver_L2 = 1.0f;
			comp_ver_L3 = 0.0f;
			comp_ver_L4 = 0.0f;

			comp_uv_L3 = 0.0f;
			comp_uv_L4 = 1.0f;

			comp_uv_R1 = 1.0f;
			comp_uv_R2 = comp_uv_R4;
		} else {
			// Past 90° this first quad is the full unit square: (1,1), origin, (0,1), (1,0).
			comp_uv_R3 = 1.0f;
			comp_uv_R4 = 0.0f;
			comp_ver_L1 = 1.0f;
			comp_ver_L2 = 1.0f;
			comp_ver_L3 = 0.0f;
			comp_ver_L4 = 0.0f;


			comp_uv_L3 = 0.0f;
			comp_uv_L4 = 1.0f;

			comp_uv_R1 = 1.0f;
			comp_uv_R2 = comp_uv_R4;

		}
		 // Unit-square positions are multiplied by sca and shifted by posi, so the pie's centre is
		 // posi and each quarter is sca by sca.
		 vertices[plane_id * 4 + 0] = new Vector3(comp_ver_L1, comp_ver_L2)*(sca*1.0f) + new Vector3(posi.x,posi.y,0.0f);
		 vertices[plane_id * 4 + 1] = new Vector3(comp_ver_L3, comp_ver_L4)*(sca*1.0f) + new Vector3(posi.x,posi.y,0.0f);
		 vertices[plane_id * 4 + 2] = new Vector3(comp_uv_L3, comp_uv_L4)*(sca*1.0f) + new Vector3(posi.x,posi.y,0.0f);
		 vertices[plane_id * 4 + 3] = new Vector3(comp_uv_R1, comp_uv_R2)*(sca*1.0f) + new Vector3(posi.x,posi.y,0.0f);

		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;

		// A unit-square point (a, b) maps to the UV (center_u + uvLen*a, center_v + uvLen*b), so
		// each quad samples the upper-right quarter of region texID. uvLen, half the region's UV
		// width, is used for v as well, which fits a region that is square in UV terms.
		float center_u = ((uvParams [texID, 0] + uvParams [texID, 2]) * 0.5f); // template's u coordinate.
		float center_v = (uvParams [texID, 1]+uvParams [texID, 7]) * 0.5f; // template's v coordinate.
		float uvLen = ((uvParams [texID, 2] - uvParams [texID, 0]) * 0.5f);

		uv[plane_id * 4 + 2] = new Vector2 (center_u, center_v + uvLen);
		uv[plane_id * 4 + 0] = new Vector2 (center_u + uvLen*comp_uv_R3, center_v + uvLen);
		uv[plane_id * 4 + 3] = new Vector2 (center_u + uvLen, center_v + uvLen* comp_uv_R4);
		uv[plane_id * 4 + 1] = new Vector2 (center_u, center_v);
		plane_id++;
		// Second quarter. kak - 90 goes through the same three cases and is rotated 270°
		// counter-clockwise, so the top-edge wedge turns into one that starts on +x and runs
		// downward. Example: kak 135 draws a full first quarter plus a 45° wedge from (1,0) to
		// (1,-1) times sca.
		if(kak > 90.0f){
			comp_openAngle = kak - 90.0f;
			if (comp_openAngle < 45.0f) {

				Vector2 tenpoint = MaruProgPoint (comp_openAngle);
				comp_uv_R3 = tenpoint.x;
				comp_uv_R4 = 1.0f;
				comp_ver_L1 = comp_uv_R3; // 点のｘ座標
				comp_ver_L2 = 1.0f;
				comp_ver_L3 = 0.0f;
				comp_ver_L4 = 0.0f;


				comp_uv_L3 = 0.0f;
				comp_uv_L4 = 1.0f;

				comp_uv_R1 = 0.0f;
				comp_uv_R2 = 0.0f;
			} else if (comp_openAngle <= 90.0f) {

				comp_uv_R3 = 1.0f;
				Vector2 tenpoint = MaruProgPoint (comp_openAngle);
				comp_uv_R4 = tenpoint.y;
				comp_ver_L1 = 1.0f;
				comp_ver_L2 = 1.0f;
				comp_ver_L3 = 0.0f;
				comp_ver_L4 = 0.0f;

				comp_uv_L3 = 0.0f;
				comp_uv_L4 = 1.0f;

				comp_uv_R1 = 1.0f;
				comp_uv_R2 = comp_uv_R4;

			} else {
				comp_uv_R3 = 1.0f;
				comp_uv_R4 = 0.0f;
				comp_ver_L1 = 1.0f;
				comp_ver_L2 = 1.0f;
				comp_ver_L3 = 0.0f;
				comp_ver_L4 = 0.0f;


				comp_uv_L3 = 0.0f;
				comp_uv_L4 = 1.0f;

				comp_uv_R1 = 1.0f;
				comp_uv_R2 = comp_uv_R4;

			}
			 // rotrot takes Vector2, so these Vector3 arguments lose their z. The Vector2 result
			 // is converted back to a Vector3 with z 0 when it is stored in vertices.
			 vertices[plane_id * 4 + 0] = (rotrot(new Vector3(comp_ver_L1, comp_ver_L2),270.0f)*(sca) + posi);
			 vertices[plane_id * 4 + 1] = (rotrot(new Vector3(comp_ver_L3, comp_ver_L4),270.0f)*(sca) + posi);
			 vertices[plane_id * 4 + 2] = (rotrot(new Vector3(comp_uv_L3, comp_uv_L4),270.0f)*(sca) + posi);
			 vertices[plane_id * 4 + 3] = (rotrot(new Vector3(comp_uv_R1, comp_uv_R2),270.0f)*(sca) + posi);

			// col was already replaced before the first quad if it was all-zero, so this check
			// finds nothing more to change. The same holds in the later quarters.
			if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
				col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			}

			colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;

			uv[plane_id * 4 + 2] = new Vector2 (center_u, center_v + uvLen);
			uv[plane_id * 4 + 0] = new Vector2 (center_u + uvLen*comp_uv_R3, center_v + uvLen);
			uv[plane_id * 4 + 3] = new Vector2 (center_u + uvLen, center_v + uvLen* comp_uv_R4);
			uv[plane_id * 4 + 1] = new Vector2 (center_u, center_v);
			plane_id++;
		}
		// Third quarter, rotated 180°. Its middle case tests < 90 rather than <= 90. At exactly 90
		// the else case sets the same end point (1, 0), so the drawn wedge is the same.
		if(kak > 180.0f){
			comp_openAngle = kak - 180.0f;
			if (comp_openAngle < 45.0f) {

				Vector2 tenpoint = MaruProgPoint (comp_openAngle);
				comp_uv_R3 = tenpoint.x;
				comp_uv_R4 = 1.0f;
				comp_ver_L1 = comp_uv_R3; // 点のｘ座標
				comp_ver_L2 = 1.0f;
				comp_ver_L3 = 0.0f;
				comp_ver_L4 = 0.0f;


				comp_uv_L3 = 0.0f;
				comp_uv_L4 = 1.0f;

				comp_uv_R1 = 0.0f;
				comp_uv_R2 = 0.0f;
			} else if (comp_openAngle < 90.0f) {

				comp_uv_R3 = 1.0f;
				Vector2 tenpoint = MaruProgPoint (comp_openAngle);
				comp_uv_R4 = tenpoint.y;
				comp_ver_L1 = 1.0f;
				comp_ver_L2 = 1.0f;
				comp_ver_L3 = 0.0f;
				comp_ver_L4 = 0.0f;

				comp_uv_L3 = 0.0f;
				comp_uv_L4 = 1.0f;

				comp_uv_R1 = 1.0f;
				comp_uv_R2 = comp_uv_R4;

			} else {
				comp_uv_R3 = 1.0f;
				comp_uv_R4 = 0.0f;
				comp_ver_L1 = 1.0f;
				comp_ver_L2 = 1.0f;
				comp_ver_L3 = 0.0f;
				comp_ver_L4 = 0.0f;


				comp_uv_L3 = 0.0f;
				comp_uv_L4 = 1.0f;

				comp_uv_R1 = 1.0f;
				comp_uv_R2 = comp_uv_R4;

			}
			 vertices[plane_id * 4 + 0] = (rotrot(new Vector3(comp_ver_L1, comp_ver_L2),180.0f)*(sca) + posi);
			 vertices[plane_id * 4 + 1] = (rotrot(new Vector3(comp_ver_L3, comp_ver_L4),180.0f)*(sca) + posi);
			 vertices[plane_id * 4 + 2] = (rotrot(new Vector3(comp_uv_L3, comp_uv_L4),180.0f)*(sca) + posi);
			 vertices[plane_id * 4 + 3] = (rotrot(new Vector3(comp_uv_R1, comp_uv_R2),180.0f)*(sca) + posi);

			if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
				col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			}

			colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;

			uv[plane_id * 4 + 2] = new Vector2 (center_u, center_v + uvLen);
			uv[plane_id * 4 + 0] = new Vector2 (center_u + uvLen*comp_uv_R3, center_v + uvLen);
			uv[plane_id * 4 + 3] = new Vector2 (center_u + uvLen, center_v + uvLen* comp_uv_R4);
			uv[plane_id * 4 + 1] = new Vector2 (center_u, center_v);
			plane_id++;
		}
		// Fourth quarter, rotated 90°, which brings the edge back to straight up when kak reaches
		// 360. Values above 360 still draw just four quads, the last one full.
		if(kak > 270.0f){
			comp_openAngle = kak - 270.0f;
			if (comp_openAngle < 45.0f) {

				Vector2 tenpoint = MaruProgPoint (comp_openAngle);
				comp_uv_R3 = tenpoint.x;
				comp_uv_R4 = 1.0f;
				comp_ver_L1 = comp_uv_R3; // 点のｘ座標
				comp_ver_L2 = 1.0f;
				comp_ver_L3 = 0.0f;
				comp_ver_L4 = 0.0f;


				comp_uv_L3 = 0.0f;
				comp_uv_L4 = 1.0f;

				comp_uv_R1 = 0.0f;
				comp_uv_R2 = 0.0f;
			} else if (comp_openAngle < 90.0f) {

				comp_uv_R3 = 1.0f;
				// Same end point as the other quarters' tenpoint.y, read directly from the call.
				comp_uv_R4 =MaruProgPoint (comp_openAngle).y;
				comp_ver_L1 = 1.0f;
				comp_ver_L2 = 1.0f;
				comp_ver_L3 = 0.0f;
				comp_ver_L4 = 0.0f;

				comp_uv_L3 = 0.0f;
				comp_uv_L4 = 1.0f;

				comp_uv_R1 = 1.0f;
				comp_uv_R2 = comp_uv_R4;

			} else {
				comp_uv_R3 = 1.0f;
				comp_uv_R4 = 0.0f;
				comp_ver_L1 = 1.0f;
				comp_ver_L2 = 1.0f;
				comp_ver_L3 = 0.0f;
				comp_ver_L4 = 0.0f;


				comp_uv_L3 = 0.0f;
				comp_uv_L4 = 1.0f;

				comp_uv_R1 = 1.0f;
				comp_uv_R2 = comp_uv_R4;

			}
			 vertices[plane_id * 4 + 0] = (rotrot(new Vector3(comp_ver_L1, comp_ver_L2),90.0f)*(sca) + posi);
			 vertices[plane_id * 4 + 1] = (rotrot(new Vector3(comp_ver_L3, comp_ver_L4),90.0f)*(sca) + posi);
			 vertices[plane_id * 4 + 2] = (rotrot(new Vector3(comp_uv_L3, comp_uv_L4),90.0f)*(sca) + posi);
			 vertices[plane_id * 4 + 3] = (rotrot(new Vector3(comp_uv_R1, comp_uv_R2),90.0f)*(sca) + posi);

			if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
				col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			}

			colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;

			uv[plane_id * 4 + 2] = new Vector2 (center_u, center_v + uvLen);
			uv[plane_id * 4 + 0] = new Vector2 (center_u + uvLen*comp_uv_R3, center_v + uvLen);
			uv[plane_id * 4 + 3] = new Vector2 (center_u + uvLen, center_v + uvLen* comp_uv_R4);
			uv[plane_id * 4 + 1] = new Vector2 (center_u, center_v);
			plane_id++;

		}

	}

	/// <summary>
	/// Rotates a point counter-clockwise by kakd degrees about the origin. Example: (0,1) at 270
	/// gives about (1,0), which is how the second pie quarter turns clockwise.
	/// </summary>
	private Vector2 rotrot(Vector2 moto, float kakd){

		float theta = Mathf.Deg2Rad*kakd;

		return new Vector2(moto.x * Mathf.Cos(theta) - moto.y *  Mathf.Sin(theta), moto.x * Mathf.Sin(theta) + moto.y * Mathf.Cos(theta));

	}

	/// <summary>
	/// Finds where a ray at kaku degrees clockwise from +y leaves the unit square. Below 45 it
	/// meets y = 1 at (tan kaku, 1). From 45 to below 90 it meets x = 1 at (1, cot kaku). At 90 and
	/// above it returns (0,0). Example: 45 gives (1, 1).
	/// </summary>
	private Vector2 MaruProgPoint(float kaku){
		Vector2 ko = new Vector2 (0.0f, 0.0f);
		if (kaku < 45.0f) {
			// 90 - kaku turns the angle from +y into an angle from +x, giving the direction (sin
			// kaku, cos kaku). The length of 20 only supplies a second point, because the
			// intersection works on whole lines.
			kaku = 90.0f - kaku;
			ko = intersectionOfLines(
				new Vector2(0.0f,0.0f),
				new Vector2(20.0f*Mathf.Cos(Mathf.Deg2Rad*kaku),20.0f*Mathf.Sin(Mathf.Deg2Rad*kaku)),
				new Vector2(0.0f,1.0f),
				new Vector2(100.0f,1.0f)
			);
			return ko;
		} else if (kaku < 90.0f) {
			// The same direction, now intersected with the vertical line x = 1.
			kaku = 90.0f - kaku;
			ko = intersectionOfLines(
				new Vector2(0.0f,0.0f),
				new Vector2(Mathf.Cos(Mathf.Deg2Rad*kaku),Mathf.Sin(Mathf.Deg2Rad*kaku)),
				new Vector2(1.0f,0.0f),
				new Vector2(1.0f,-100.0f)
				);
		} else {
			return ko;
		}

		return ko;
	}

	/// <summary>
	/// Intersection of the infinite lines p1p2 and p3p4, computed as p1 + t*(p2 - p1) with t = ((p3
	/// - p1) × d43) / (d21 × d43) using 2D cross products. Example: p1 (0,0), p2 (1,1), p3 (0,1),
	/// p4 (100,1) gives t = 1 and the point (1,1). Parallel lines give a zero denominator and
	/// return (0,0).
	/// </summary>
	public static Vector2 intersectionOfLines(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4) {
		Vector2 result = Vector2.zero;
		float dp21x = p2.x - p1.x;
		float dp21y = p2.y - p1.y;
		float dp43x = p4.x - p3.x;
		float dp43y = p4.y - p3.y;
		
		float denominator = dp21x * dp43y - dp21y * dp43x;
		if (denominator == 0) {
			return result;
		}
		
		float crossP13x = p3.x - p1.x;
		float crossP13y = p3.y - p1.y;
		float numerator = crossP13x * dp43y - crossP13y * dp43x;
		
		float t = numerator / denominator;
		
		result.x = p1.x + t * dp21x;
		result.y = p1.y + t * dp21y;
		
		return result;
	}



	#endregion マル

	//黒フェード用

	public void fade(float alp){

		// Draws a black layer of alpha alp as a square centred on the local origin. Its half-side
		// is 2*orthographicSize, twice the camera's half view height.
		float k = 0.0f;
		float l =0.0f;
		
		float s = oGuiCam.orthographicSize *  2.0f;
		
		float x1 = k+(s );
		float x2 = k-(s );
		float x3 = k-(s );
		float x4 = k+(s );
		
		float y1 = l +(s);
		float y2 = l-(s);
		float y3 = l +(s);
		float y4 = l -(s);
		// Always the final slot, maxPlaneNum - 1, whatever plane_id holds. If plane_id drawing
		// reaches that slot in the same frame, whichever write comes later is kept.
		int i = maxPlaneNum - 1;
		
		
		vertices[i * 4 + 0] = new Vector3(x1, y1);
		vertices[i * 4 + 1] = new Vector3(x2, y2);
		vertices[i * 4 + 2] = new Vector3(x3, y3);
		vertices[i * 4 + 3] = new Vector3(x4, y4);
		// The colour is written directly, with no white substitution, so alp 0 gives a fully
		// transparent quad.
		colors [i * 4 ] = colors [i * 4 +1] = colors [i * 4 +2] = colors [i * 4 + 3] = new Color (0.0f, 0.0f, 0.0f, alp);

		int texID = 999;
		uv[i * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[i * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[i * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[i * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);

		plane_id++;
	} 



	//■■ ■
	//■■ ■
	//■■ ■

	public void drawTri(Vector2 p1, Vector2 p2, Vector2 p3, Color col = new Color()){

		// A triangle stored as a quad whose fourth vertex repeats p1. Triangle 0-1-2 is p1-p2-p3,
		// and triangle 3-1-0 has no area.
		float linx1 = p1.x;
		float linx2 = p2.x;
		float linx3 = p3.x;
		float linx4 = p1.x;
		float liny1 = p1.y;
		float liny2 = p2.y;
		float liny3 = p3.y;
		float liny4 = p1.y;
		
		vertices[plane_id * 4 + 0] = new Vector3(linx1, liny1);
		vertices[plane_id * 4 + 1] = new Vector3(linx2, liny2);
		vertices[plane_id * 4 + 2] = new Vector3(linx3, liny3);
		vertices[plane_id * 4 + 3] = new Vector3(linx4, liny4);

		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}
		
		// One random colour for all four corners, with channels drawn from 0–0.14, 0–0.33 and
		// 0–0.73 and alpha 1. The whole Color, alpha included, is then multiplied by 0.54, so
		// alpha is 0.54 and the largest possible tint is about (0.076, 0.178, 0.394).
		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = new Color(UnityEngine.Random.Range(0.0f, 0.14f), UnityEngine.Random.Range(0.0f, 0.33f), UnityEngine.Random.Range(0.0f, 0.73f), 1.0f)*0.54f;


		// All four corners sample the one UV point (0.97, 0.80), so the whole triangle reads a
		// single texture location.
		uv[plane_id * 4 + 2] = new Vector2 (0.97f , 0.80f);
		uv[plane_id * 4 + 0] = new Vector2 (0.97f , 0.80f);
		uv[plane_id * 4 + 3] = new Vector2 (0.97f , 0.80f);
		uv[plane_id * 4 + 1] = new Vector2 (0.97f , 0.80f);
		plane_id++;
	} 

	//■■ ■
	//■■ ■
	//■■ ■

	public void drawTriCol(Vector2 p1, Vector2 p2, Vector2 p3, Color col = new Color()){
		
		// Same triangle-as-quad layout as drawTri, but the given colour is used, with an all-zero
		// colour turned into white.
		float linx1 = p1.x;
		float linx2 = p2.x;
		float linx3 = p3.x;
		float linx4 = p1.x;
		float liny1 = p1.y;
		float liny2 = p2.y;
		float liny3 = p3.y;
		float liny4 = p1.y;
		
		vertices[plane_id * 4 + 0] = new Vector3(linx1, liny1);
		vertices[plane_id * 4 + 1] = new Vector3(linx2, liny2);
		vertices[plane_id * 4 + 2] = new Vector3(linx3, liny3);
		vertices[plane_id * 4 + 3] = new Vector3(linx4, liny4);

		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}
		
		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;
		
		
		uv[plane_id * 4 + 2] = new Vector2 (0.97f , 0.80f);
		uv[plane_id * 4 + 0] = new Vector2 (0.97f , 0.80f);
		uv[plane_id * 4 + 3] = new Vector2 (0.97f , 0.80f);
		uv[plane_id * 4 + 1] = new Vector2 (0.97f , 0.80f);

		// These region 250 UVs replace the fixed point written just above. Vertex 3 shares p1's
		// position but takes the right-bottom UV.
		uv[plane_id * 4 + 2] = new Vector2 (uvParams[250, 0], uvParams[250, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[250, 2], uvParams[250, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[250, 4], uvParams[250, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[250, 6], uvParams[250, 7]);
		plane_id++;
	} 



	//テクスチャ描画



	#region テクスチャ描画


	//基礎
	//
	//■■■
	//■　■
	//■■■

	public void drawTex (int texID, float x, float y, float sca = 1.0f, float rot = 0.0f , float asp = 1.0f, Color col = new Color()) {

		// Quad centred on (x, y): sca times the region's aspect wide and sca*asp high. Example:
		// region 290 (aspect 1) at sca 2 spans x ± 1 and y ± 1, and a region of aspect 0.5 at sca
		// 2 spans x ± 0.5 instead.
		float linx1 = x + sca*uvParams[texID, 8]*0.5f;
		float linx2 = x - sca*uvParams[texID, 8]*0.5f;
		float linx3 = x - sca*uvParams[texID, 8]*0.5f;
		float linx4 = x + sca*uvParams[texID, 8]*0.5f;

		float liny1 = (y + sca*0.5f*asp);
		float liny2 = (y - sca*0.5f*asp);
		float liny3 = (y + sca*0.5f*asp);
		float liny4 = (y - sca*0.5f*asp);
		
		// Rotation is skipped only at exactly 0. Otherwise each corner's offset (dx, dy) from (x,
		// y) becomes (cos·dx - sin·dy, sin·dx + cos·dy), turning the quad counter-clockwise by rot
		// degrees.
		if(rot != 0.0f){
			rot = rot * Mathf.Deg2Rad;
			float rotx1 = Mathf.Cos(rot) * (linx1-x) - Mathf.Sin(rot) * (liny1-y);
			float rotx2 = Mathf.Cos(rot) * (linx2-x) - Mathf.Sin(rot) * (liny2-y);
			float rotx3 = Mathf.Cos(rot) * (linx3-x) - Mathf.Sin(rot) * (liny3-y);
			float rotx4 = Mathf.Cos(rot) * (linx4-x) - Mathf.Sin(rot) * (liny4-y);
			
			float roty1 = Mathf.Cos(rot) * (liny1-y) + Mathf.Sin(rot) * (linx1-x);
			float roty2 = Mathf.Cos(rot) * (liny2-y) + Mathf.Sin(rot) * (linx2-x);
			float roty3 = Mathf.Cos(rot) * (liny3-y) + Mathf.Sin(rot) * (linx3-x);
			float roty4 = Mathf.Cos(rot) * (liny4-y) + Mathf.Sin(rot) * (linx4-x);
			
			
			linx1 = x + rotx1;
			linx2 = x + rotx2;
			linx3 = x + rotx3;
			linx4 = x + rotx4;
			
			liny1 = y + roty1;
			liny2 = y + roty2;
			liny3 = y + roty3;
			liny4 = y + roty4;
		}
		
		
		vertices[plane_id * 4 + 0] = new Vector3(linx1, liny1);
		vertices[plane_id * 4 + 1] = new Vector3(linx2, liny2);
		vertices[plane_id * 4 + 2] = new Vector3(linx3, liny3);
		vertices[plane_id * 4 + 3] = new Vector3(linx4, liny4);

		// As elsewhere, the default all-zero colour becomes white.
		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;
		
		
		uv[plane_id * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);
		plane_id++;
	} 

	//なまなま描画
	//
	//■■■
	//■　■
	//■■■

	public void drawTexNama (int texID, float x, float y, float wid, float hei, Color col = new Color()) {
		
		// (x, y) is a corner, and the quad spans wid to the right and hei downward, with no
		// scaling by the region's aspect. Vertex 2 takes the region's top-left UV but sits at (x,
		// y - hei), so the image comes out mirrored top to bottom compared with drawTex.
		float linx1 = x+wid; float linx2 = x; float linx3 = x; float linx4 = x+wid;
		float liny1 = y - hei; float liny2 = y; float liny3 = y - hei; float liny4 = y ;
		
		
		vertices[plane_id * 4 + 0] = new Vector3(linx1, liny1);
		vertices[plane_id * 4 + 1] = new Vector3(linx2, liny2);
		vertices[plane_id * 4 + 2] = new Vector3(linx3, liny3);
		vertices[plane_id * 4 + 3] = new Vector3(linx4, liny4);

		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;
		
		
		uv[plane_id * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);
		plane_id++;
	} 

	//当たり判定つき
	//
	//■■■
	//■　■
	//■■■

	public void drawTex_NX (int texID, float x, float y, float sca = 1.0f,float rot = 0.0f, float asp = 1.0f, Color col = new Color(),bool flipLR = false,bool flipTB = false, int btnID_=99) {
		// The slot is stored before plane_id advances, so btnID[btnID_] names the slot this quad
		// occupies. A later touch test in the same frame reads that slot's vertices 0 and 1.
		btnID[btnID_] = plane_id;
		// Same size rule as drawTex: sca times the region's aspect wide, and sca*asp high.
		float linx1 = x + sca*uvParams[texID, 8]*0.5f;
		float linx2 = x - sca*uvParams[texID, 8]*0.5f;
		float linx3 = x - sca*uvParams[texID, 8]*0.5f;
		float linx4 = x + sca*uvParams[texID, 8]*0.5f;
		
		float liny1 = (y + sca*0.5f*asp);
		float liny2 = (y - sca*0.5f*asp);
		float liny3 = (y + sca*0.5f*asp);
		float liny4 = (y - sca*0.5f*asp);

		// flipLR swaps the left and right x values while the UVs stay tied to vertex indices,
		// which mirrors the image; flipTB does the same vertically. After a flip, vertex 0 is no
		// longer the corner with the largest x or y, which the touch tests' bounds rely on.
		if(flipLR == true){
			
			linx1 = x - sca*uvParams[texID, 8]*0.5f;
			linx2 = x + sca*uvParams[texID, 8]*0.5f;
			linx3 = x + sca*uvParams[texID, 8]*0.5f;
			linx4 = x - sca*uvParams[texID, 8]*0.5f;
		}

		if(flipTB == true){
			liny1 = (y - sca*0.5f*asp);
			liny2 = (y + sca*0.5f*asp);
			liny3 = (y - sca*0.5f*asp);
			liny4 = (y + sca*0.5f*asp);
		}

		// Rotation runs after the flips, about (x, y).
		if(rot != 0.0f){
			rot = rot * Mathf.Deg2Rad;
			float rotx1 = Mathf.Cos(rot) * (linx1-x) - Mathf.Sin(rot) * (liny1-y);
			float rotx2 = Mathf.Cos(rot) * (linx2-x) - Mathf.Sin(rot) * (liny2-y);
			float rotx3 = Mathf.Cos(rot) * (linx3-x) - Mathf.Sin(rot) * (liny3-y);
			float rotx4 = Mathf.Cos(rot) * (linx4-x) - Mathf.Sin(rot) * (liny4-y);
			
			float roty1 = Mathf.Cos(rot) * (liny1-y) + Mathf.Sin(rot) * (linx1-x);
			float roty2 = Mathf.Cos(rot) * (liny2-y) + Mathf.Sin(rot) * (linx2-x);
			float roty3 = Mathf.Cos(rot) * (liny3-y) + Mathf.Sin(rot) * (linx3-x);
			float roty4 = Mathf.Cos(rot) * (liny4-y) + Mathf.Sin(rot) * (linx4-x);
			
			
			linx1 = x + rotx1;
			linx2 = x + rotx2;
			linx3 = x + rotx3;
			linx4 = x + rotx4;
			
			liny1 = y + roty1;
			liny2 = y + roty2;
			liny3 = y + roty3;
			liny4 = y + roty4;
		}
		
		
		vertices[plane_id * 4 + 0] = new Vector3(linx1, liny1);
		vertices[plane_id * 4 + 1] = new Vector3(linx2, liny2);
		vertices[plane_id * 4 + 2] = new Vector3(linx3, liny3);
		vertices[plane_id * 4 + 3] = new Vector3(linx4, liny4);

		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;
		
		
		uv[plane_id * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);
		plane_id++;
	} 

	public void drawTex_NX_full (int texID, float x, float y, float sca = 1.0f,float rot = 0.0f, float asp = 1.0f, Color col = new Color(),bool flipLR = false,bool flipTB = false, int btnID_=99) {
		// Registers the button slot exactly as drawTex_NX does.
		btnID[btnID_] = plane_id;
		// Unflipped, the quad is a fixed 10 by 10 square around (x, y), whatever sca, asp or the
		// region's aspect. A flip branch recomputes that axis from sca and the aspect, giving that
		// axis the drawTex_NX size instead.
		float linx1 = x + 5.0f;
		float linx2 = x - 5.0f;
		float linx3 = x - 5.0f;
		float linx4 = x + 5.0f;
		
		float liny1 = (y + 5.0f);
		float liny2 = (y - 5.0f);
		float liny3 = (y + 5.0f);
		float liny4 = (y - 5.0f);
		
		if(flipLR == true){

			linx1 = x - sca*uvParams[texID, 8]*0.5f;
			linx2 = x + sca*uvParams[texID, 8]*0.5f;
			linx3 = x + sca*uvParams[texID, 8]*0.5f;
			linx4 = x - sca*uvParams[texID, 8]*0.5f;
			
		}
		
		if(flipTB == true){
			liny1 = (y - sca*0.5f*asp);
			liny2 = (y + sca*0.5f*asp);
			liny3 = (y - sca*0.5f*asp);
			liny4 = (y + sca*0.5f*asp);
		}
		
		if(rot != 0.0f){
			rot = rot * Mathf.Deg2Rad;
			float rotx1 = Mathf.Cos(rot) * (linx1-x) - Mathf.Sin(rot) * (liny1-y);
			float rotx2 = Mathf.Cos(rot) * (linx2-x) - Mathf.Sin(rot) * (liny2-y);
			float rotx3 = Mathf.Cos(rot) * (linx3-x) - Mathf.Sin(rot) * (liny3-y);
			float rotx4 = Mathf.Cos(rot) * (linx4-x) - Mathf.Sin(rot) * (liny4-y);
			
			float roty1 = Mathf.Cos(rot) * (liny1-y) + Mathf.Sin(rot) * (linx1-x);
			float roty2 = Mathf.Cos(rot) * (liny2-y) + Mathf.Sin(rot) * (linx2-x);
			float roty3 = Mathf.Cos(rot) * (liny3-y) + Mathf.Sin(rot) * (linx3-x);
			float roty4 = Mathf.Cos(rot) * (liny4-y) + Mathf.Sin(rot) * (linx4-x);
			
			
			linx1 = x + rotx1;
			linx2 = x + rotx2;
			linx3 = x + rotx3;
			linx4 = x + rotx4;
			
			liny1 = y + roty1;
			liny2 = y + roty2;
			liny3 = y + roty3;
			liny4 = y + roty4;
		}
		
		
		vertices[plane_id * 4 + 0] = new Vector3(linx1, liny1);
		vertices[plane_id * 4 + 1] = new Vector3(linx2, liny2);
		vertices[plane_id * 4 + 2] = new Vector3(linx3, liny3);
		vertices[plane_id * 4 + 3] = new Vector3(linx4, liny4);

		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;
		
		
		uv[plane_id * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);
		plane_id++;
	} 




	public void drawTex_sl (int texID, float x, float y, float sca = 1.0f,float rot = 0.0f, float asp = 1.0f, Color col = new Color(), float slide=0.0f, Vector2 dist1=new Vector2(), Vector2 dist2=new Vector2(), Vector2 dist3=new Vector2(), Vector2 dist4=new Vector2()) {
		// slide moves both the quad and its rotation centre along x. Each dist vector scales one
		// corner's offset by (1 + 0.5*dist) on each axis. Example: dist1 (1, 0) pushes vertex 0
		// out to 1.5 times the half-width.
		x+=slide;
		float linx1 = x + sca*uvParams[texID, 8]*0.5f*(1.0f+dist1.x*0.5f);
		float linx2 = x - sca*uvParams[texID, 8]*0.5f*(1.0f+dist2.x*0.5f);
		float linx3 = x - sca*uvParams[texID, 8]*0.5f*(1.0f+dist3.x*0.5f);
		float linx4 = x + sca*uvParams[texID, 8]*0.5f*(1.0f+dist4.x*0.5f);
		
		float liny1 = (y + sca*0.5f*asp*(1.0f+dist1.y*0.5f));
		float liny2 = (y - sca*0.5f*asp*(1.0f+dist2.y*0.5f));
		float liny3 = (y + sca*0.5f*asp*(1.0f+dist3.y*0.5f));
		float liny4 = (y - sca*0.5f*asp*(1.0f+dist4.y*0.5f));
		
		if(rot != 0.0f){
			rot = rot * Mathf.Deg2Rad;
			float rotx1 = Mathf.Cos(rot) * (linx1-x) - Mathf.Sin(rot) * (liny1-y);
			float rotx2 = Mathf.Cos(rot) * (linx2-x) - Mathf.Sin(rot) * (liny2-y);
			float rotx3 = Mathf.Cos(rot) * (linx3-x) - Mathf.Sin(rot) * (liny3-y);
			float rotx4 = Mathf.Cos(rot) * (linx4-x) - Mathf.Sin(rot) * (liny4-y);
			
			float roty1 = Mathf.Cos(rot) * (liny1-y) + Mathf.Sin(rot) * (linx1-x);
			float roty2 = Mathf.Cos(rot) * (liny2-y) + Mathf.Sin(rot) * (linx2-x);
			float roty3 = Mathf.Cos(rot) * (liny3-y) + Mathf.Sin(rot) * (linx3-x);
			float roty4 = Mathf.Cos(rot) * (liny4-y) + Mathf.Sin(rot) * (linx4-x);
			
			
			linx1 = x + rotx1;
			linx2 = x + rotx2;
			linx3 = x + rotx3;
			linx4 = x + rotx4;
			
			liny1 = y + roty1;
			liny2 = y + roty2;
			liny3 = y + roty3;
			liny4 = y + roty4;
		}
		
		
		vertices[plane_id * 4 + 0] = new Vector3(linx1, liny1);
		vertices[plane_id * 4 + 1] = new Vector3(linx2, liny2);
		vertices[plane_id * 4 + 2] = new Vector3(linx3, liny3);
		vertices[plane_id * 4 + 3] = new Vector3(linx4, liny4);

		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;
		
		
		uv[plane_id * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);
		plane_id++;
	} 



	//当たり判定つきで左右描データくるくる変換
	//
	//■■■
	//■　■
	//■■■



	public void drawTexLR (int texID, float x, float y, float sca = 1.0f,float rot = 0.0f, float asp = 1.0f, Color col = new Color(), Vector2 dist1=new Vector2(), Vector2 dist2=new Vector2(), Vector2 dist3=new Vector2(), Vector2 dist4=new Vector2()) {

		// Like drawTex_sl without slide but with the left and right x signs swapped, so the region
		// is mirrored horizontally. dist1–dist4 still apply to vertices 0–3, which now sit on the
		// opposite sides.
		float linx1 = x - sca*uvParams[texID, 8]*0.5f*(1.0f+dist1.x*0.5f);
		float linx2 = x + sca*uvParams[texID, 8]*0.5f*(1.0f+dist2.x*0.5f);
		float linx3 = x + sca*uvParams[texID, 8]*0.5f*(1.0f+dist3.x*0.5f);
		float linx4 = x - sca*uvParams[texID, 8]*0.5f*(1.0f+dist4.x*0.5f);
		
		float liny1 = (y + sca*0.5f*asp*(1.0f+dist1.y*0.5f));
		float liny2 = (y - sca*0.5f*asp*(1.0f+dist2.y*0.5f));
		float liny3 = (y + sca*0.5f*asp*(1.0f+dist3.y*0.5f));
		float liny4 = (y - sca*0.5f*asp*(1.0f+dist4.y*0.5f));
		
		if(rot != 0.0f){
			rot = rot * Mathf.Deg2Rad;
			float rotx1 = Mathf.Cos(rot) * (linx1-x) - Mathf.Sin(rot) * (liny1-y);
			float rotx2 = Mathf.Cos(rot) * (linx2-x) - Mathf.Sin(rot) * (liny2-y);
			float rotx3 = Mathf.Cos(rot) * (linx3-x) - Mathf.Sin(rot) * (liny3-y);
			float rotx4 = Mathf.Cos(rot) * (linx4-x) - Mathf.Sin(rot) * (liny4-y);
			
			float roty1 = Mathf.Cos(rot) * (liny1-y) + Mathf.Sin(rot) * (linx1-x);
			float roty2 = Mathf.Cos(rot) * (liny2-y) + Mathf.Sin(rot) * (linx2-x);
			float roty3 = Mathf.Cos(rot) * (liny3-y) + Mathf.Sin(rot) * (linx3-x);
			float roty4 = Mathf.Cos(rot) * (liny4-y) + Mathf.Sin(rot) * (linx4-x);
			
			
			linx1 = x + rotx1;
			linx2 = x + rotx2;
			linx3 = x + rotx3;
			linx4 = x + rotx4;
			
			liny1 = y + roty1;
			liny2 = y + roty2;
			liny3 = y + roty3;
			liny4 = y + roty4;
		}
		
		
		vertices[plane_id * 4 + 0] = new Vector3(linx1, liny1);
		vertices[plane_id * 4 + 1] = new Vector3(linx2, liny2);
		vertices[plane_id * 4 + 2] = new Vector3(linx3, liny3);
		vertices[plane_id * 4 + 3] = new Vector3(linx4, liny4);

		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;
		
		
		uv[plane_id * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);
		plane_id++;
	} 

	public void drawTexLR_sl (int texID, float x, float y, float sca = 1.0f,float rot = 0.0f, float asp = 1.0f, Color col = new Color(), float slide=0.0f, Vector2 dist1=new Vector2(), Vector2 dist2=new Vector2(), Vector2 dist3=new Vector2(), Vector2 dist4=new Vector2()) {

		// Mirrored like drawTexLR, with the whole quad and its rotation centre moved right by
		// slide first.
		x+=slide;
		float linx1 = x - sca*uvParams[texID, 8]*0.5f*(1.0f+dist1.x*0.5f);
		float linx2 = x + sca*uvParams[texID, 8]*0.5f*(1.0f+dist2.x*0.5f);
		float linx3 = x + sca*uvParams[texID, 8]*0.5f*(1.0f+dist3.x*0.5f);
		float linx4 = x - sca*uvParams[texID, 8]*0.5f*(1.0f+dist4.x*0.5f);
		
		float liny1 = (y + sca*0.5f*asp*(1.0f+dist1.y*0.5f));
		float liny2 = (y - sca*0.5f*asp*(1.0f+dist2.y*0.5f));
		float liny3 = (y + sca*0.5f*asp*(1.0f+dist3.y*0.5f));
		float liny4 = (y - sca*0.5f*asp*(1.0f+dist4.y*0.5f));
		
		if(rot != 0.0f){
			rot = rot * Mathf.Deg2Rad;
			float rotx1 = Mathf.Cos(rot) * (linx1-x) - Mathf.Sin(rot) * (liny1-y);
			float rotx2 = Mathf.Cos(rot) * (linx2-x) - Mathf.Sin(rot) * (liny2-y);
			float rotx3 = Mathf.Cos(rot) * (linx3-x) - Mathf.Sin(rot) * (liny3-y);
			float rotx4 = Mathf.Cos(rot) * (linx4-x) - Mathf.Sin(rot) * (liny4-y);
			
			float roty1 = Mathf.Cos(rot) * (liny1-y) + Mathf.Sin(rot) * (linx1-x);
			float roty2 = Mathf.Cos(rot) * (liny2-y) + Mathf.Sin(rot) * (linx2-x);
			float roty3 = Mathf.Cos(rot) * (liny3-y) + Mathf.Sin(rot) * (linx3-x);
			float roty4 = Mathf.Cos(rot) * (liny4-y) + Mathf.Sin(rot) * (linx4-x);
			
			
			linx1 = x + rotx1;
			linx2 = x + rotx2;
			linx3 = x + rotx3;
			linx4 = x + rotx4;
			
			liny1 = y + roty1;
			liny2 = y + roty2;
			liny3 = y + roty3;
			liny4 = y + roty4;
		}
		
		
		vertices[plane_id * 4 + 0] = new Vector3(linx1, liny1);
		vertices[plane_id * 4 + 1] = new Vector3(linx2, liny2);
		vertices[plane_id * 4 + 2] = new Vector3(linx3, liny3);
		vertices[plane_id * 4 + 3] = new Vector3(linx4, liny4);

		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;
		
		
		uv[plane_id * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);
		plane_id++;
	} 


	//背景
	public void drawObi(int texID, float x, float y, float w, float h, Color col = new Color()) {

		// (x, y) is the lower-left corner, and w and h extend right and up. The colour is stored
		// as given, so the default Color() leaves the quad fully transparent.
		float x1 = (x + w);
		float y1 = (y + h);
		
		float x2 = (x);
		float y2 = (y);
		
		float x3 = (x);
		float y3 = (y+h);
		
		float x4 = (x+w);
		float y4 = (y);
		

        vertices[plane_id * 4 + 0] = new Vector3(x1, y1);
        vertices[plane_id * 4 + 1] = new Vector3(x2, y2);
        vertices[plane_id * 4 + 2] = new Vector3(x3, y3);
        vertices[plane_id * 4 + 3] = new Vector3(x4, y4);
        colors[plane_id * 4 + 0] = colors[plane_id * 4 + 1] = colors[plane_id * 4 + 2] = colors[plane_id * 4 + 3] = col;
        uv[plane_id * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
        uv[plane_id * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
        uv[plane_id * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
        uv[plane_id * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);

        plane_id++;
    }

	public void drawObi_oku(int plnID, int texID, float x, float y, float w, float h, Color col = new Color()) {

		// Same rectangle as drawObi, written into slot plnID. plane_id does not move, so the
		// caller chooses a slot the plane_id draws do not reach in that frame, such as 0–19 after
		// Clear.
		float x1 = (x + w);
		float y1 = (y + h);
		
		float x2 = (x);
		float y2 = (y);
		
		float x3 = (x);
		float y3 = (y+h);
		
		float x4 = (x+w);
		float y4 = (y);
		

        vertices[plnID * 4 + 0] = new Vector3(x1, y1);
        vertices[plnID * 4 + 1] = new Vector3(x2, y2);
        vertices[plnID * 4 + 2] = new Vector3(x3, y3);
        vertices[plnID * 4 + 3] = new Vector3(x4, y4);
        colors[plnID * 4 + 0] = colors[plnID * 4 + 1] = colors[plnID * 4 + 2] = colors[plnID * 4 + 3] = col;
        uv[plnID * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
        uv[plnID * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
        uv[plnID * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
        uv[plnID * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);

	}

	public void drawObi_oku2(int texID, float x, float y, float w, float h, Color col = new Color()) {

		// Same rectangle as drawObi, written into slot okuID, which Clear resets to 0.
		float x1 = (x + w);
		float y1 = (y + h);
		
		float x2 = (x);
		float y2 = (y);
		
		float x3 = (x);
		float y3 = (y+h);
		
		float x4 = (x+w);
		float y4 = (y);
		
		
		vertices[okuID * 4 + 0] = new Vector3(x1, y1);
		vertices[okuID * 4 + 1] = new Vector3(x2, y2);
		vertices[okuID * 4 + 2] = new Vector3(x3, y3);
		vertices[okuID * 4 + 3] = new Vector3(x4, y4);
		colors [okuID * 4 + 0] = colors [okuID * 4 + 1] = colors [okuID * 4 + 2] = colors [okuID * 4 + 3] = col;
		uv[okuID * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[okuID * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[okuID * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[okuID * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);
		// Consecutive calls in a frame fill slots 0, 1, 2 and onward.
		okuID++;
	}

	//左配置のやつ


	//■■■
	//■　■
	//■■■
	public void drawTexL(int texID, float x, float y, float sca = 1.0f,float rot = 0.0f, float asp = 1.0f, Color col = new Color(),Vector2 dist1=new Vector2(), Vector2 dist2=new Vector2(), Vector2 dist3=new Vector2(), Vector2 dist4=new Vector2()){

		// Quad centred on (x, y), sca high and sca times the region's aspect wide, with no
		// rotation. Unlike drawTexLX, the colour is stored unchanged, so the default leaves the
		// quad transparent.
		float linx1 = x+(sca*0.5f*(uvParams[texID, 8]));
		float linx2 = x-(sca*0.5f*(uvParams[texID, 8]));
		float linx3 = x-(sca*0.5f*(uvParams[texID, 8]));
		float linx4 = x+(sca*0.5f*(uvParams[texID, 8]));
		float liny1 = y+(sca*0.5f); float liny2 = y-(sca*0.5f); float liny3 = y+(sca*0.5f); float liny4 = y-(sca*0.5f);


		vertices[plane_id * 4 + 0] = new Vector3(linx1, liny1);
		vertices[plane_id * 4 + 1] = new Vector3(linx2, liny2);
		vertices[plane_id * 4 + 2] = new Vector3(linx3, liny3);
		vertices[plane_id * 4 + 3] = new Vector3(linx4, liny4);
		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;

		uv[plane_id * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);

		plane_id++;
	}

	//■■■
	//■　■
	//■■■
	public void drawTexLY(int texID, float x, float y, float sca = 1.0f,float rot = 0.0f, float asp = 1.0f, Color col = new Color(),Vector2 dist1=new Vector2(), Vector2 dist2=new Vector2(), Vector2 dist3=new Vector2(), Vector2 dist4=new Vector2()){

		// Width is fixed at sca, and height is sca divided by the region's aspect, so the given
		// size sets the width. Example: a 37 by 91 pixel region (aspect ≈ 0.407) at sca 1 is 1
		// wide and about 2.46 high. drawNumL, drawNumR and the score and time methods draw through
		// this.
		float linx1 = x+(sca*0.5f);
		float linx2 = x-(sca*0.5f);
		float linx3 = x-(sca*0.5f);
		float linx4 = x+(sca*0.5f);
		float liny1 = y+(sca*0.5f/uvParams[texID, 8]); float liny2 = y-(sca*0.5f/uvParams[texID, 8]); float liny3 = y+(sca*0.5f/uvParams[texID, 8]); float liny4 = y-(sca*0.5f/uvParams[texID, 8]);


		vertices[plane_id * 4 + 0] = new Vector3(linx1, liny1);
		vertices[plane_id * 4 + 1] = new Vector3(linx2, liny2);
		vertices[plane_id * 4 + 2] = new Vector3(linx3, liny3);
		vertices[plane_id * 4 + 3] = new Vector3(linx4, liny4);

		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;

		uv[plane_id * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);

		plane_id++;
	}

	//■■■ 左から配置
	//■　■
	//■■■
	public void drawTexLX(int texID, float x, float y, float sca = 1.0f,float rot = 0.0f, float asp = 1.0f, Color col = new Color(),Vector2 dist1=new Vector2(), Vector2 dist2=new Vector2(), Vector2 dist3=new Vector2(), Vector2 dist4=new Vector2()){

		// Height is sca and width is sca times the aspect, centred on x. This is the glyph quad
		// for the fixed-pitch text methods.
		float linx1 = x+(sca*0.5f*uvParams[texID,8]);
		float linx2 = x-(sca*0.5f*uvParams[texID,8]);
		float linx3 = x-(sca*0.5f*uvParams[texID,8]);
		float linx4 = x+(sca*0.5f*uvParams[texID,8]);
		float liny1 = y+(sca*0.5f); float liny2 = y-(sca*0.5f); float liny3 = y+(sca*0.5f); float liny4 = y-(sca*0.5f);


		vertices[plane_id * 4 + 0] = new Vector3(linx1, liny1);
		vertices[plane_id * 4 + 1] = new Vector3(linx2, liny2);
		vertices[plane_id * 4 + 2] = new Vector3(linx3, liny3);
		vertices[plane_id * 4 + 3] = new Vector3(linx4, liny4);

		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;

		uv[plane_id * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);

		plane_id++;
	}

	//■■■ 左から配置
	//■　■
	//■■■
	public void drawTexLX_naname(int texID, float x, float y, float sca = 1.0f,float rot = 0.0f, float asp = 1.0f, Color col = new Color(), float naname=0.0f){

		// A shear: the top corners (vertices 0 and 2) move right by sca*naname and the bottom ones
		// (1 and 3) move left by the same amount. Example: sca 1, naname 0.2, aspect 0.5 puts the
		// top edge at x-0.05 to x+0.45 and the bottom edge at x-0.45 to x+0.05.
		float linx1 = (sca*naname) + x+(sca*0.5f*uvParams[texID,8]);
		float linx2 = (sca*(-naname)) + x-(sca*0.5f*uvParams[texID,8]);
		float linx3 = (sca*naname) + x-(sca*0.5f*uvParams[texID,8]);
		float linx4 = (sca*(-naname)) + x+(sca*0.5f*uvParams[texID,8]);
		float liny1 = y+(sca*0.5f); float liny2 = y-(sca*0.5f); float liny3 = y+(sca*0.5f); float liny4 = y-(sca*0.5f);
		
		
		vertices[plane_id * 4 + 0] = new Vector3(linx1, liny1);
		vertices[plane_id * 4 + 1] = new Vector3(linx2, liny2);
		vertices[plane_id * 4 + 2] = new Vector3(linx3, liny3);
		vertices[plane_id * 4 + 3] = new Vector3(linx4, liny4);

		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;
		
		uv[plane_id * 4 + 2] = new Vector2 (uvParams[texID, 0], uvParams[texID, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[texID, 2], uvParams[texID, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[texID, 4], uvParams[texID, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[texID, 6], uvParams[texID, 7]);
		
		plane_id++;
	}

	#endregion





	//文字数字描画

	//■■■ 一定の間隔で数字を左から描画
	//■ 0 ■
	//■■■
	public void drawNumL(int startTexID, int num, float x, float y, float sca, float sp ){
		// Writes num in decimal and draws each digit d as region startTexID + d, left to right,
		// with centres sca*sp apart starting at x. A negative num throws FormatException when
		// int.Parse meets the '-' sign.
		sp = sca * sp;
		string str = num.ToString ();
		int length = str.Length;

		int j = 0;

		for(int i=1; i<= length; i++){
			int eigoID = startTexID + (int.Parse (str.Substring(j,1)));
			drawTexLY(eigoID, x + (i-1) * (sp), y, sca);

			j++;
		}

	}

	//■■■ 一定の間隔で数字を右から描画
	//■ 0 ■
	//■■■
	public void drawNumR(int startTexID, int num, float x, float y, float sca, float sp ){
		// Mirror of drawNumL: the last digit is centred at x and each earlier digit steps left by
		// sca*sp. Example: 42 with sca 1 and sp 1 puts 2 at x and 4 at x - 1.
		sp = sca * sp;
		string str = num.ToString ();
		int length = str.Length;
		
		int j = 0;

		for(int i=1; i<= length; i++){
			// length - j - 1 walks the string from its end, so step i = 1 draws the last digit.
			int eigoID = startTexID + (int.Parse (str.Substring(length-j-1,1)));
			drawTexLY(eigoID, x - (i-1) * (sp), y, sca);
			
			j++;
		}
		
	}

	//■■■ 一定の間隔で0123456789左から描画
	//■ 0 ■
	//■■■
	public void drawTextL(int startTexID, string str, float x, float y, float sca, float sp, Color col = new Color()){
		// Fixed-pitch layout: the pitch is sca*sp, and each character advances by pitch times its
		// kerning. A narrowed glyph's centre is also pulled left by (1 - kerning)*pitch/2.
		// Example: "A B" at sca 1, sp 1 puts A at x, the space at x + 0.68 and B at x + 1.36.
		sp = sca * sp;
		int length = str.Length;
		

		int j = 0;
		float k = 0.0f;
		
		for(int i=1; i<= length; i++){
			// A character missing from eigo throws KeyNotFoundException here. Lowercase letters
			// resolve to offset 0, the region at startTexID.
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 + アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col);
			// k is the running left edge measured in advances, so each later glyph starts after
			// the sum of the earlier kerned advances.
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}
		
		
	}


	//■■■ 一定の間隔で0123456789左から描画
	//■ 0 ■
	//■■■
	public void drawTextL_sl(int startTexID, string str, float x, float y, float sca, float sp, Color col = new Color(), float slide=0.0f){
		// Same layout as drawTextL, with the start moved right by slide.
		x+=slide;
		sp = sca * sp;
		int length = str.Length;
		
		
		int j = 0;
		float k = 0.0f;
		
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 + アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col);
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}
		
		
	}


	//■■■ 一定の間隔で0123456789左から描画
	//■ 0 ■
	//■■■
	public void drawTextL_naname(int startTexID, string str, float x, float y, float sca, float sp, Color col = new Color(), float naname=0.0f){
		// Same layout as drawTextL, with every glyph sheared by naname through drawTexLX_naname.
		sp = sca * sp;
		int length = str.Length;
		
		
		int j = 0;
		float k = 0.0f;
		
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 + アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX_naname(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col, naname);
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}
		
		
	}


	//■■■ 一定の間隔で0123456789右から描画
	//■ 0 ■
	//■■■
	public void drawTextR(int startTexID, string str, float x, float y, float sca, float sp, Color col = new Color()){
		// Walks the string from its end. The last character is centred at x and each earlier one
		// sits further left by the kerned advance; narrowed glyphs are pulled right by (1 -
		// kerning)*pitch/2, mirroring drawTextL.
		sp = sca * sp;
		int length = str.Length;
		
		
		int j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			// Reads characters in reverse, so the first step handles the final character.
			int eigoID = startTexID + eigo[str.Substring(length - j -1,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX(eigoID, x - (k) + ((1-kerning[str.Substring(length - j -1,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col);
			k = k + ((sp)*kerning[str.Substring(length - j -1,1)]);
			j++;
		}
		
		
	}


	//■■■ 一定の間隔で0123456789右から描画
	//■ 0 ■
	//■■■
	public void drawTextR_sl(int startTexID, string str, float x, float y, float sca, float sp, Color col = new Color(), float slide=0.0f){
		// Right-aligned like drawTextR, with the anchor x moved right by slide.
		x+=slide;
		sp = sca * sp;
		int length = str.Length;
		
		
		int j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(length - j -1,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX(eigoID, x - (k) + ((1-kerning[str.Substring(length - j -1,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col);
			k = k + ((sp)*kerning[str.Substring(length - j -1,1)]);
			j++;
		}
		
		
	}

	//■■■ 一定の間隔で0123456789右から描画
	//■ 0 ■
	//■■■
	public void drawTextR_naname(int startTexID, string str, float x, float y, float sca, float sp, Color col = new Color(), float naname=0.0f){
		// Right-aligned like drawTextR, with each glyph sheared by naname.
		sp = sca * sp;
		int length = str.Length;
		
		
		int j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(length - j -1,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX_naname(eigoID, x - (k) + ((1-kerning[str.Substring(length - j -1,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col, naname);
			k = k + ((sp)*kerning[str.Substring(length - j -1,1)]);
			j++;
		}
		
		
	}

	//■■■ 一定の間隔で0123456789中から描画
	//■ 0 ■
	//■■■
	public void drawTextC(int startTexID, string str, float y, float sca, float sp, Color col = new Color()){
		// Centres the row on x = 0. alllen sums the kerned advances of all characters but the
		// last, which is the distance from the first glyph's centre to the last one's, and the
		// first glyph starts at -alllen/2. Example: "ABC" at pitch 1 gives alllen 2 and centres at
		// -1, 0, 1.
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		int j = 0;
		// Runs length - 1 times, so the last character's advance is not counted. An empty or
		// one-character string gives alllen 0.
		for(int i = 1; i < length; i++){

			alllen = alllen + ((sp)*kerning[str.Substring(j,1)]);

			j++;
		}

		float x = alllen*-0.5f;
		j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col);
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}
	}


//■■■ 一定の間隔で0123456789中から描画
	//■ 0 ■
	//■■■
	public void drawTextC_sl(int startTexID, string str, float y, float sca, float sp, Color col = new Color(), float slide=0.0f){
		// Centred like drawTextC, then the whole row is moved by slide.
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		int j = 0;
		for(int i = 1; i < length; i++){
			
			alllen = alllen + ((sp)*kerning[str.Substring(j,1)]);
			
			j++;
		}
		
		float x = alllen*-0.5f;
		j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX(eigoID, slide + x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col);
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}
	}

	//■■■ 一定の間隔で0123456789中から描画
	//■ 0 ■
	//■■■
	public float drawTextC_width(int startTexID, string str, float y, float sca, float sp, Color col = new Color()){
		// Centred like drawTextC and also returns alllen, the distance between the first and last
		// glyph centres.
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		int j = 0;
		for(int i = 1; i < length; i++){
			
			alllen = alllen + ((sp)*kerning[str.Substring(j,1)]);
			
			j++;
		}
		
		float x = alllen*-0.5f;
		j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col);
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}

		// The returned value covers centre to centre only. The outer glyph edges reach about half
		// a glyph further on each side.
		return alllen;
	}

	//文字列の幅つかむ
	public float textWidth( string str, float sca, float sp){
		// Measures without drawing, using the same sum as drawTextC: pitch sca*sp times kerning
		// for every character except the last. Example: "AB" at sca 2, sp 0.5 returns 1.
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		int j = 0;
		for(int i = 1; i < length; i++){
			
			alllen = alllen + ((sp)*kerning[str.Substring(j,1)]);
			
			j++;
		}
		
		return alllen;
	}

	/// <summary>
	/// Draws like drawTextC_sl and returns the same centre-to-centre span as drawTextC_width.
	/// </summary>
	public float drawTextC_width_sl(int startTexID, string str, float y, float sca, float sp, Color col = new Color(), float slide = 0.0f){
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		int j = 0;
		for(int i = 1; i < length; i++){
			
			alllen = alllen + ((sp)*kerning[str.Substring(j,1)]);
			
			j++;
		}
		
		float x = alllen*-0.5f;
		j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX(eigoID, slide + x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col);
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}
		
		return alllen;
	}

	//■■■ 一定の間隔で0123456789中から描画
	//■ 0 ■
	//■■■


	public void drawTextCX(int startTexID, string str, float xShift, float y, float sca, float sp, Color col = new Color()){
		// Centred on 0 like drawTextC, then moved by xShift, so the row is centred on xShift.
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		int j = 0;
		for(int i = 1; i < length; i++){
			
			alllen = alllen + ((sp)*kerning[str.Substring(j,1)]);
			
			j++;
		}
		
		float x = alllen*-0.5f;
		j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f) + xShift, y, sca, 0.0f, 1.0f, col);
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}

	}

	public void drawTextCX_naname(int startTexID, string str, float xShift, float y, float sca, float sp, Color col = new Color(), float naname=0.0f, float asp = 1.0f, float rot = 0.0f){
		// Centred on xShift like drawTextCX, with each glyph sheared by naname. rot and asp are
		// passed through to drawTexLX_naname.
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		int j = 0;
		for(int i = 1; i < length; i++){
			
			alllen = alllen + ((sp)*kerning[str.Substring(j,1)]);
			
			j++;
		}
		
		float x = alllen*-0.5f;
		j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX_naname(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f) + xShift, y, sca, rot, asp, col, naname);
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}
		
	}

	public void drawText_2017(int startTexID, string str, float xShift, float y, float sca, float sp, Color col = new Color(), float naname=0.0f, float asp = 1.0f, float rot = 0.0f){
		// The span adds, for each neighbouring pair among the first length - 1 characters, half of
		// each glyph's width (sca*aspect) plus sp, and then removes one sp. The layout advances by
		// each glyph's full width plus sp. Every glyph is sheared by a fixed 0.1, whatever the
		// naname argument.
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		int j = 0;

		for(int i = 1; i < length; i++){

			// The pair (j - 1, j) needs j ≥ 1, which is why the first step adds nothing.
			if(i >= 2){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			int eigoID2 = startTexID + eigo[str.Substring( (j-1),1)];
			alllen = alllen + ((0.5f*(sca)*(uvParams[startTexID + eigo[str.Substring(j,1)], 8]))+(sp));
			alllen = alllen + ((0.5f*(sca)*(uvParams[eigoID2, 8])));
			}
			j++;
		}
		
		alllen -= sp;

		float x = alllen*-0.5f;
		j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX_naname(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f) + xShift, y, sca, rot, asp, col, 0.1f);
			// Advances by the full width of the glyph just drawn, plus the scaled gap sp.
			k = (k+( ((sca)*(uvParams[eigoID, 8])))+(sp));
			j++;
		}
		
	}



	public void drawText_2017b(int startTexID, string str, float xShift, float y, float sca, float sp, Color col = new Color(), float naname=0.0f, float asp = 1.0f, float rot = 0.0f){
		// Proportional layout: each glyph is sca*aspect wide, and neighbouring centres are half of
		// each width plus sp apart. The string is centred on x = 0; the row does not move with
		// xShift.
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;



		for(int i = 0; i < length; i++){

			
				// Region per character, stored once so that the drawing loop below needs no second
				// lookup.
				tempInt[i] = startTexID + eigo[str.Substring(i,1)];

			tempFloat[i] = (sca)*(uvParams[tempInt[i], 8]);
			
				alllen += tempFloat[i];
			alllen = alllen + (sp);

		}

		// Removing half of the first and last widths and one sp leaves alllen as the distance
		// between the first and last glyph centres. An empty string makes str.Length - 1 equal -1
		// and throws IndexOutOfRangeException.
		alllen -= (tempFloat[0]*0.5f) + (tempFloat[str.Length-1]*0.5f) + (sp);
		
		float x = alllen*-0.5f;

		for (int i = 0; i < str.Length; i++){
			drawTexLX_naname(tempInt[i], x, y, sca, rot, asp, col, naname);
			// On the last step this reads tempFloat[i + 1], a value left by an earlier call or 0.
			// The x it produces is not read after the loop.
			x += (tempFloat[i]*0.5f) + (tempFloat[i + 1]*0.5f) + (sp);
		}
		
	}

	public void drawText_2017bc(int startTexID, string str, float xShift, float y, float sca, float sp, Color col = new Color(), float naname=0.0f, float asp = 1.0f, float rot = 0.0f){
		// Same as drawText_2017b, but each width is multiplied by the character's kerning and the
		// row is moved by xShift. Example: a space glyph of aspect 1 at sca 1 counts as 0.36 wide.
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		
		
		
		for(int i = 0; i < length; i++){
			
			
			tempInt[i] = startTexID + eigo[str.Substring(i,1)];
			
			// The kerned width feeds both the total span and the step between centres.
			tempFloat[i] = (sca)*(uvParams[tempInt[i], 8]) * kerning[str.Substring(i,1)];
			
			alllen += tempFloat[i];
			alllen = alllen + (sp);
			
		}
		
		alllen -= (tempFloat[0]*0.5f) + (tempFloat[str.Length-1]*0.5f) + (sp);
		
		float x = alllen*-0.5f;
		
		for (int i = 0; i < str.Length; i++){
			drawTexLX_naname(tempInt[i], x + xShift, y, sca, rot, asp, col, naname);
			x += (tempFloat[i]*0.5f) + (tempFloat[i + 1]*0.5f) + (sp);
		}
		
	}



	/// <summary>
	/// Kerned proportional layout like drawText_2017bc, with align choosing the anchor.
	/// </summary>
	public void drawText_2017c(int startTexID, string str, float xShift, float y, float sca, float sp, Color col = new Color(), float naname=0.0f, float asp = 1.0f, float rot = 0.0f, int align = 0){
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;



		for(int i = 0; i < length; i++){

			
			tempInt[i] = startTexID + eigo[str.Substring(i,1)];

			tempFloat[i] = (sca)*(uvParams[tempInt[i], 8]) * kerning[str.Substring(i,1)];

				alllen += tempFloat[i];
			alllen = alllen + (sp);

		}

		alllen -= (tempFloat[0]*0.5f) + (tempFloat[str.Length-1]*0.5f) + (sp);

		float x = 0.0f;

		// align 0 centres the row on xShift. Any other value starts the first glyph's centre at
		// xShift.
		if(align == 0){
			x = alllen*-0.5f;
		}
		float sign = 1.0f;
		// With align 2 the step is negated, so each next glyph goes further left and the first
		// character ends up rightmost.
		if(align == 2){
			sign = -1.0f;
		}



		for (int i = 0; i < str.Length; i++){
			drawTexLX_naname(tempInt[i], x + xShift, y, sca, rot, asp, col, naname);
			x += ((tempFloat[i]*0.5f) + (tempFloat[i + 1]*0.5f) + (sp)) * sign;
		}
		
	}




	/// <summary>
	/// Kerned proportional layout with align: 0 centres the row on xShift, 1 puts the first glyph's
	/// centre at xShift, and 2 puts the last glyph's centre there. Example: widths 0.4 and 0.6
	/// after scaling and a scaled gap of 0.1 give alllen = 1.2 - 0.2 - 0.3 - 0.1 = 0.6, so the
	/// centres land at -0.3 and +0.3.
	/// </summary>
	public void drawText_2017d(int startTexID, string str, float xShift, float y, float sca, float sp, Color col = new Color(), float naname=0.0f, float asp = 1.0f, float rot = 0.0f, int align = 0){
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;



		for(int i = 0; i < length; i++){

			
			tempInt[i] = startTexID + eigo[str.Substring(i,1)];

			tempFloat[i] = (sca)*(uvParams[tempInt[i], 8]) * kerning[str.Substring(i,1)];

			alllen += tempFloat[i];
			alllen = alllen + (sp);

		}

		// Turns the summed widths and gaps into the first-to-last centre span. An empty string
		// throws here, because index -1 is read.
		alllen -= (tempFloat[0]*0.5f) + (tempFloat[str.Length-1]*0.5f) + (sp);

		float x = alllen*-0.5f;
		if(align == 1){
			x = 0.0f;
		}else if(align == 2){
			// x = -alllen puts the first centre alllen to the left, so the last glyph's centre
			// lands exactly on xShift.
			x = -alllen;
		}

		for (int i = 0; i < str.Length; i++){
			drawTexLX_naname(tempInt[i], x + xShift, y, sca, rot, asp, col, naname);
			// Centre-to-centre step: half this glyph's width, half the next glyph's width, plus
			// sp.
			x += (tempFloat[i]*0.5f) + (tempFloat[i + 1]*0.5f) + (sp);
		}
		
	}



	/// <summary>
	/// Centred on xShift like drawTextCX_naname, except that characters from position col2bd
	/// onward, counting from 1, use col2. Example: col2bd 3 on "ABCD" draws A and B in col and C
	/// and D in col2. With the default 999, every character of a shorter string stays in col.
	/// </summary>
	public void drawTextCX_naname_cl(int startTexID, string str, float xShift, float y, float sca, float sp, Color col = new Color(), float naname=0.0f, float asp = 1.0f, float rot = 0.0f, int col2bd = 999, Color col2 = new Color()){
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		int j = 0;
		for(int i = 1; i < length; i++){
			
			alllen = alllen + ((sp)*kerning[str.Substring(j,1)]);
			
			j++;
		}
		
		float x = alllen*-0.5f;
		j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];

			// i counts from 1, so col2bd 1 puts the whole string in col2.
			if(i >= col2bd){
				drawTexLX_naname(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f) + xShift, y, sca, rot, asp, col2, naname);
			}else{
				drawTexLX_naname(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f) + xShift, y, sca, rot, asp, col, naname);
			}
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}
		
	}

	//■■■ 一定の間隔で0123456789中から描画
	//■ 0 ■
	//■■■
	public void drawTextC_naname(int startTexID, string str, float y, float sca, float sp, Color col = new Color(), float naname=0.0f){
		// Centred on x = 0 like drawTextC, with every glyph sheared by naname. There is no x
		// offset.
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		int j = 0;
		for(int i = 1; i < length; i++){
			
			alllen = alllen + ((sp)*kerning[str.Substring(j,1)]);
			
			j++;
		}
		
		float x = alllen*-0.5f;
		j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX_naname(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col, naname);
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}
	}

	//■■■ 一定の間隔で0123456789中から描画
	//■ 0 ■
	//■■■
	public void drawTextC_bigmen(int startTexID, string str, float y, float sca, float sp, Color col = new Color(), float naname=0.0f){
		// Same layout as drawTextC_naname: centred on 0 and sheared by naname.
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		int j = 0;
		for(int i = 1; i < length; i++){
			
			alllen = alllen + ((sp)*kerning[str.Substring(j,1)]);
			
			j++;
		}
		
		float x = alllen*-0.5f;
		j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX_naname(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col, naname);
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}
	}

	//■■■ 一定の間隔で0123456789中から描画
	//■ 0 ■
	//■■■
	public void drawTextC_bigmenX(int startTexID, string str, float y, float sca, float sp, Color col = new Color(), float naname=0.0f, float xShift=0.0f ){
		// Same as drawTextC_bigmen, with the centred row moved by xShift.
		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		int j = 0;
		for(int i = 1; i < length; i++){
			
			alllen = alllen + ((sp)*kerning[str.Substring(j,1)]);
			
			j++;
		}
		
		float x = alllen*-0.5f;
		j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX_naname(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f) + xShift, y, sca, 0.0f, 1.0f, col, naname);
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}
	}

	//■■■ 一定の間隔で0123456789右から描画
	//■ 0 ■
	//■■■
	public void drawTextR_bigmen(int startTexID, string str, float x, float y, float sca, float sp, Color col = new Color(),  float naname=0.0f ){
		// Right-anchored like drawTextR_naname: the last character is centred at x and earlier
		// characters step left.
		sp = sca * sp;
		int length = str.Length;
		
		
		int j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(length - j -1,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX_naname(eigoID, x - (k) + ((1-kerning[str.Substring(length - j -1,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col, naname);
			k = k + ((sp)*kerning[str.Substring(length - j -1,1)]);
			j++;
		}
		
		
	}

	//■■■ 一定の間隔で0123456789右から描画
	//■ 0 ■
	//■■■
	public void drawTextL_bigmen(int startTexID, string str, float x, float y, float sca, float sp, Color col = new Color(), float naname=0.0f ){
		// Lays out from the left in string order, starting at x, the same as drawTextL_naname.
		sp = sca * sp;
		int length = str.Length;
		
		int j = 0;
		float k = 0.0f;
		
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX_naname(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col, naname);
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}
		
	}






	/// <summary>
	/// Draws a score as digits from regions 0–9, with region 300 placed before the last two digits
	/// and region 301 after the last digit. The whole row is centred on x = 0 at height stg_y, and
	/// its sizes and gaps are multiplied by the screen aspect ratio.
	/// </summary>
	public void drawscore(int scoreint, float sc_nw, float sc_sp, float stg_y ){

		//おれおれスコアとタイム
		//:math
		float mathAsp = ((float)Screen.width / (float)Screen.height) * 10.0f;



		//:score


		string str = scoreint.ToString ();
		// Pads to at least three digits. Example: 7 becomes "007". Any value below 1, negatives
		// included, shows as "000".
		if(scoreint < 1){
			str = "000";
		}else if(scoreint < 10){
			str = "00" + str;
		}else if(scoreint < 100){
			str = "0" + str;
		}


		float asp = (float)Screen.width / (float)Screen.height;
		
		int len = str.Length;
		
		float px = len;
		
		// four starts at -0.5*asp times a width made of (len - 0.5) digit widths, len + 1 gaps and
		// the two marks' widths, so the row sits about centred on 0.
		float four = ((px - 0.5f)*sc_nw +(sc_sp*(px +1))+ (sc_nw*(1.148148137f)*0.5f) + ( sc_nw*(0.3703703680f) ) )*-0.5f*asp;


		float p;
		
		int j = 0;
		int pos = 0;
		
		// Runs len + 2 steps. For "12345": steps 1–3 draw 1, 2, 3, step 4 draws region 300, steps
		// 5–6 draw 4, 5, and step 7 draws region 301. pos advances only on digit steps, so every
		// digit is used once.
		for(int i = 1; i <= (len + 2) ; i++){
			
			if(i == (len-1)){
				// Region 300 is drawn at 0.3703703680 of a digit's width.
				p = mathAsp*sc_nw*0.3703703680f;
				j = 300;
			}else if(i  == (len + 2)){
				// Region 301 is drawn at 0.9315068493 of a digit's width.
				p = mathAsp*sc_nw*0.9315068493f;
				j = 301;
			}else{
				p = mathAsp*sc_nw;
				j = int.Parse(str.Substring(pos, 1));
				pos++;
			}

			// drawTexLY gets sca = p*0.1. mathAsp is ten times the aspect, so a digit comes out
			// aspect*sc_nw wide, matching the aspect-scaled advances.
			drawTexLY (j                       , four, stg_y, (p)*0.1f);

			// Gaps on either side of region 300 use half a digit plus half of region 300's width.
			// The gap before region 301 uses the 1.148148137 factor. All other steps move one
			// digit width plus sc_sp.
			if(i==len - 2 || i == len - 1){
				four += (sc_sp*1.0f + sc_nw*0.5f + sc_nw*0.5f * 0.3703703680f) * asp;
			}else if(i == len + 1){
				four += (sc_sp*1.0f + sc_nw*0.5f + sc_nw*0.5f * (1.148148137f)) * asp;
			}else{
				four += (sc_sp*1.0f + sc_nw                     ) * asp;
			}
		}

	}

	/// <summary>
	/// Formats minutes, seconds and milliseconds as "mm.ss.fff" and drops the last character.
	/// Example: 1 min 5.347 s gives "01.05.347" and then "01.05.34". Only TimeSpan.Minutes is used,
	/// so hours are not shown.
	/// </summary>
	public string drawTimer2017(System.TimeSpan ts){
		string time = ts.Minutes.ToString("D2") + "." + ts.Seconds.ToString("D2") + "." + ts.Milliseconds.ToString("D3");
		time = time.Substring (0, time.Length-1);

		return time;

	}
	

	public void drawTime(int scoreint, float sc_nw, float sc_sp, float stg_y, System.TimeSpan ts){
		
		// Seven digits: mm, ss, fff. Example: 1:02:03.456 gives "0203456", since hours are
		// dropped.
		string str = ts.Minutes.ToString("D2") + ts.Seconds.ToString("D2") + ts.Milliseconds.ToString("D3");
		
		
		// asp is ten times the screen aspect and sets glyph size. sub is the plain aspect and sets
		// the spacing.
		float asp = ((float)Screen.width / (float)Screen.height) * 10.0f;
		
		float sub = (float)Screen.width / (float)Screen.height;
		
		int len = 7;
		
		float px = len;
		
		float four = ((px - 0.5f)*sc_nw +(sc_sp*(px +1))+ (sc_nw*(0.37037036801f)*0.5f) + ( sc_nw*(0.37037036801f) ) )*-0.5f*sub;
		
		float p;
		
		int j = 0;
		int pos = 0;
		
		// Runs 9 steps: digits at steps 1, 2, 4, 5, 7, 8 and 9, region 10 at step 3 and region 11
		// at step 6, which gives "mm", 10, "ss", 11, "fff". Every step advances by the same width.
		for(int i = 1; i <= (len + 2) ; i++){
			if(i == (len-1)){
				p = asp*sc_nw;
				j = 11;
			}else if(i  == (len-4)){
				p = asp*sc_nw;
				j = 10;
			}else{
				p = asp*sc_nw;
				j = int.Parse(str.Substring(pos, 1));
				pos++;
			}

			drawTexLY (j                       , four, stg_y,(p)*0.1f);
			four += (sc_sp*1.0f + sc_nw ) * sub;

		}
		
	}

	public void drawTime2(int scoreint, float sc_nw, float sc_sp, float stg_y, System.TimeSpan ts){
		
		// Milliseconds are shown as hundredths, so str always has six characters.
		string str = ts.Minutes.ToString("D2") + ts.Seconds.ToString("D2") + (ts.Milliseconds / 10).ToString("D2");
		

		
		float asp = ((float)Screen.width / (float)Screen.height) * 10.0f;
		
		float sub = (float)Screen.width / (float)Screen.height;
		
		int len = 6;
		
		float px = len;
		
		float four = ((px - 0.5f)*sc_nw +(sc_sp*(px +1))+ (sc_nw*(1)*0.5f) + ( sc_nw*(1) ) )*-0.5f*sub;
		
		float p;
		
		int j = 0;
		int pos = 0;
		
		// Runs 8 steps: digits at steps 1, 2, 4, 5, 7 and 8, region 10 at step 3 and region 11 at
		// step 6, with uniform advances.
		for(int i = 1; i <= (len + 2) ; i++){
			if(i == (len)){
				p = asp*sc_nw;
				j = 11;
			}else if(i  == (len-3)){
				p = asp*sc_nw;
				j = 10;
			}else{
				p = asp*sc_nw;
				j = int.Parse(str.Substring(pos, 1));
				pos++;
			}

			drawTexLY (j                       , four, stg_y, (p)*0.1f);
			four += (sc_sp*1.0f + sc_nw )  * sub;
			
		}
		
	}




	public void drawTime3(int scoreint, float sc_nw, float sc_sp, float stg_y, System.TimeSpan ts){
		
		// ratio / 54 ≈ 0.074 sets the separator width as a fraction of a digit. It appears in the
		// starting offset, in the separator shift and in the narrower gaps.
		float ratio = 4.0f;

		// Same six-digit string and step order as drawTime2.
		string str = ts.Minutes.ToString("D2") + ts.Seconds.ToString("D2") + (ts.Milliseconds / 10).ToString("D2");
	
		
		float asp = ((float)Screen.width / (float)Screen.height) * 10.0f;
		
		float sub = (float)Screen.width / (float)Screen.height;
		
		int len = 6;
		
		float px = len;
		
		float four = ((px - 0.5f)*sc_nw +(sc_sp*(px +1))+ (sc_nw*(ratio/54)*0.5f) + ( sc_nw*(ratio/54) ) )*-0.5f*sub;
		
		float p;
		
		int j = 0;
		int pos = 0;

		for(int i = 1; i <= (len + 2) ; i++){
			if(i == (len)){
				p = asp*sc_nw;
				j = 11;
			}else if(i  == (len-3)){
				p = asp*sc_nw;
				j = 10;
			}else{
				p = asp*sc_nw;
				j = int.Parse(str.Substring(pos, 1));
				pos++;
			}


			float rP = 0.0f;
			if(i==len || i== len-3){
				// Separators are moved left by a quarter of the part of the glyph width beyond the
				// separator width. Example: with p*0.1 = 1, rP = 1 × (1 - 4/54) × -0.25 ≈ -0.231.
				rP = p*0.1f*(1-(ratio/54)) * -0.25f;

				
			}

			drawTexLY (j , four + rP, stg_y, (p)*0.1f);
			// After a separator the advance is half a digit plus half a separator plus the gap, so
			// the following digit closes up against it.
			if(i==len || i== len-3){
				four += (sc_sp*1.0f + sc_nw*0.5f + sc_nw*0.5f * (ratio/54)) * sub;
				
			}else{
				four += (sc_sp*1.0f + sc_nw) * sub;
			}
			
		}
		
	}



	/// <summary>
	/// Same layout as drawTime3, but the row's start moves a further sc_nw/2 left and colour col is
	/// applied.
	/// </summary>
	public void drawTime4(float sc_nw, float sc_sp, float stg_y, System.TimeSpan ts, Color col = new Color()){
		
		float ratio = 4.0f;
		
		string str = ts.Minutes.ToString("D2") + ts.Seconds.ToString("D2") + (ts.Milliseconds / 10).ToString("D2");
		
		
		float asp = ((float)Screen.width / (float)Screen.height) * 10.0f;
		
		float sub = (float)Screen.width / (float)Screen.height;
		
		int len = 6;
		
		float px = len;
		
		float four = ((px - 0.5f)*sc_nw +(sc_sp*(px +1))+ (sc_nw*(ratio/54)*0.5f) + ( sc_nw*(ratio/54) ) )*-0.5f*sub;
		// Extra shift of half a digit to the left, applied once to the whole row.
		four -= sc_nw*0.5f;
		float p;


		int j = 0;
		int pos = 0;
		
		for(int i = 1; i <= (len + 2) ; i++){
			if(i == (len)){
				p = asp*sc_nw;
				j = 11;
			}else if(i  == (len-3)){
				p = asp*sc_nw;
				j = 10;
			}else{
				p = asp*sc_nw;
				j = int.Parse(str.Substring(pos, 1));
				pos++;
			}
			
			
			float rP = 0.0f;
			if(i==len || i== len-3){
				rP = p*0.1f*(1-(ratio/54)) * -0.25f;
				
				
			}


			// Regions are offset by 15, so digits use 15–24 and the separators use 25 and 26.
			// drawTexLY turns an all-zero col into white.
			drawTexLY (j+15 , four + rP, stg_y, (p)*0.1f,0,1,col);
			if(i==len || i== len-3){
				four += (sc_sp*1.0f + sc_nw*0.5f + sc_nw*0.5f * (ratio/54)) * sub;
				
			}else{
				four += (sc_sp*1.0f + sc_nw) * sub;
			}
			
		}
		
	}



	//---------------------------
	// byo:mm:ss:mm
	//---------------------------


	public void drawTime4nnn1(float sca, float sp, float y, System.TimeSpan ts, Color col = new Color())
	{
		// Uses the kerned fixed-pitch font from region 0 and centres on x = 0, exactly as
		// drawTextC does.
		int startTexID = 0;
		// Builds "mm:ss.ff" with the kerned font starting at region 0, hundredths after the dot.
		string str = ts.Minutes.ToString("D2") +":"+ ts.Seconds.ToString("D2") + "." + (ts.Milliseconds / 10).ToString("D2");

		// For a non-negative span the string is already eight characters, since Minutes and
		// Seconds stay below 60 and hundredths below 100, so Substring keeps all of it.
		str = str.Substring(0,8);

		sp = sca * sp;
		float alllen = 0.0f;
		int length = str.Length;
		int j = 0;
		for(int i = 1; i < length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			alllen = alllen + ((sp)*kerning[str.Substring(j,1)]);
			
			j++;
		}
		
		// Centre-to-centre span as in drawTextC, halved to centre the row on 0.
		float x = alllen*-0.5f;
		j = 0;
		float k = 0.0f;
		for(int i=1; i<= length; i++){
			int eigoID = startTexID + eigo[str.Substring(j,1)];
			
			//x座標 - アスキーあいうえお関係の無い文字でまかせ●う。＊
			drawTexLX(eigoID, x + (k) - ((1-kerning[str.Substring(j,1)])*sp*0.5f), y, sca, 0.0f, 1.0f, col);
			k = k + ((sp)*kerning[str.Substring(j,1)]);
			j++;
		}


	}


	/// <summary>
	/// Same glyphs, separator shift and gaps as drawTime3, but the row starts at stg_x minus half a
	/// digit instead of being centred, and col is applied.
	/// </summary>
	public void drawTime4_xp(float sc_nw, float sc_sp, float stg_x, float stg_y, System.TimeSpan ts, Color col = new Color()){
		
		float ratio = 4.0f;
		
		string str = ts.Minutes.ToString("D2") + ts.Seconds.ToString("D2") + (ts.Milliseconds / 10).ToString("D2");
		
		
		float asp = ((float)Screen.width / (float)Screen.height) * 10.0f;
		
		float sub = (float)Screen.width / (float)Screen.height;
		
		int len = 6;
		
		float px = len;
		
		float four = stg_x;
		
		// Half a digit to the left of stg_x, so stg_x lands about on the first digit's right half.
		four -= sc_nw*0.5f;
		float p;
		
		
		int j = 0;
		int pos = 0;
		
		for(int i = 1; i <= (len + 2) ; i++){
			if(i == (len)){
				p = asp*sc_nw;
				j = 11;
			}else if(i  == (len-3)){
				p = asp*sc_nw;
				j = 10;
			}else{
				p = asp*sc_nw;
				j = int.Parse(str.Substring(pos, 1));
				pos++;
			}
			
			
			float rP = 0.0f;
			if(i==len || i== len-3){
				rP = p*0.1f*(1-(ratio/54)) * -0.25f;
				
				
			}

			
			drawTexLY (j , four + rP, stg_y, (p)*0.1f, 0.0f, 1.0f, col);
			if(i==len || i== len-3){
				four += (sc_sp*1.0f + sc_nw*0.5f + sc_nw*0.5f * (ratio/54)) * sub;
				
			}else{
				four += (sc_sp*1.0f + sc_nw) * sub;
			}
			
		}
		
	}
	
	

	
	/// <summary>
	/// Same layout as drawTime4 with regions 0–11, but it takes the digits from ts. Its first six
	/// characters must be decimal digits: fewer throw ArgumentOutOfRangeException in Substring and
	/// non-digits throw FormatException in int.Parse.
	/// </summary>
	public void drawTime4str(float sc_nw, float sc_sp, float stg_y, string ts, Color col = new Color()){
		
		float ratio = 4.0f;
		
		string str = ts;
		
		float asp = ((float)Screen.width / (float)Screen.height) * 10.0f;
		
		float sub = (float)Screen.width / (float)Screen.height;
		
		int len = 6;
		
		float px = len;
		
		float four = ((px - 0.5f)*sc_nw +(sc_sp*(px +1))+ (sc_nw*(ratio/54)*0.5f) + ( sc_nw*(ratio/54) ) )*-0.5f*sub;
		four -= sc_nw*0.5f;
		float p;
		
		
		int j = 0;
		int pos = 0;
		
		for(int i = 1; i <= (len + 2) ; i++){
			if(i == (len)){
				p = asp*sc_nw;
				j = 11;
			}else if(i  == (len-3)){
				p = asp*sc_nw;
				j = 10;
			}else{
				p = asp*sc_nw;
				// Reads characters 0–5 of ts in order, one per digit step. Steps 3 and 6 place
				// separators and consume no character.
				j = int.Parse(str.Substring(pos, 1));
				pos++;
			}
			
			
			float rP = 0.0f;
			if(i==len || i== len-3){
				rP = p*0.1f*(1-(ratio/54)) * -0.25f;
				
				
			}
			
			
			drawTexLY (j , four + rP, stg_y, (p)*0.1f, 0.0f, 1.0f, col);
			if(i==len || i== len-3){
				four += (sc_sp*1.0f + sc_nw*0.5f + sc_nw*0.5f * (ratio/54)) * sub;
				
			}else{
				four += (sc_sp*1.0f + sc_nw) * sub;
			}
			
		}
		
	}

	
	
	/// <summary>
	/// Six digits (minutes, seconds, hundredths) with a separator after the second and the fourth,
	/// steps 0 to len+1. Digits come from regions 10–19 and both separators from region 20.
	/// </summary>
	public void drawTime6(int scoreint, float sc_nw, float sc_sp, float stg_y, System.TimeSpan ts){
		
		// The string has seven characters, but only six are read, so the last millisecond digit is
		// dropped. Example: 12.345 s at 0 minutes gives "0012345" and draws 0 0, separator, 1 2,
		// separator, 3 4.
		string str = ts.Minutes.ToString("D2") + ts.Seconds.ToString("D2") + ts.Milliseconds.ToString("D3");
		
		
		float asp = ((float)Screen.width / (float)Screen.height) * 10.0f;
		
		float sub = (float)Screen.width / (float)Screen.height;
		
		int len = 6;
		
		float px = len;
		
		float four = ((px - 0.5f)*sc_nw +(sc_sp*(px +1))+ (sc_nw*(0.370370368f)*0.5f) + ( sc_nw*(0.370370368f) ) )*-0.5f*sub;
		
		float p;
		
		int j = 0;
		int pos = 0;
		
		// Steps run from 0 to 7: separators at steps 2 and 5, digits at the other six steps.
		for(int i = 0; i <= (len + 1) ; i++){
			if(i == (len-1)){
				p = asp*sc_nw*0.370370368f;
				j = 20;
			}else if(i  == (len-4)){
				p = asp*sc_nw*0.370370368f;
				j = 20;
			}else{
				p = asp*sc_nw;
				j = 10 + int.Parse(str.Substring(pos, 1));
				pos++;
			}

			drawTexLY (j , four, stg_y, (p)*0.1f);
			// The narrower gaps come after steps 4 and 5, around the second separator. The gaps
			// around the first separator at step 2 use the full digit width.
			if(i==len-2 || i == len-1){
				four += (sc_sp*1.0f + sc_nw*0.5f + sc_nw*0.5f * (0.370370368f)) * sub;
			}else if(i == len + 1){
				four += (sc_sp*1.0f + sc_nw*0.5f + sc_nw*0.5f * (1.148148137f)) * sub;
			}else{
				four += (sc_sp*1.0f + sc_nw                     ) * sub;
			}
		}
		
	}



	/// <summary>
	/// Thin line of half-thickness 0.01 from (xa, ya) to (xb, yb). The line's angle is folded into
	/// 0–90° and used to split the offset between x and y linearly rather than with sine and
	/// cosine.
	/// </summary>
	public void drawLine(float xa, float ya, float xb, float yb, Color col = new Color()){
		float bold = 0.01f;
		float naname = GetAim(new Vector2(xa, ya), new Vector2(xb, yb));
		// Atan2 gives -180 to 180, and adding 180 to negatives maps every direction into 0–180.
		if(naname < 0.0f){
			naname += 180.0f;
		}
		if(naname > 90.0f && naname <= 180.0f){
			// 180 - angle folds 90–180 back into 0–90, so a line and its reverse get the same
			// offsets.
			naname = (naname -180.0f) * -1.0f;
		}
		// Example: a horizontal line gives percentX 0, so the offsets are ±0.01 in y only. A
		// vertical line gives ±0.01 in x. A 45° line gives 0.005 on each axis.
		float percentX = naname / 90.0f;
		float percentY = 1.0f - percentX;


		float x1 = xa + bold*percentX;
		float x2 = xa - bold*percentX;
		float x3 = xb - bold*percentX;
		float x4 = xb + bold*percentX;

		float y1 = ya - bold*percentY;
		float y2 = ya + bold*percentY;
		float y3 = yb + bold*percentY;
		float y4 = yb - bold*percentY;
		

		// Vertices are assigned in the order 0, 2, 1, 3 here. Vertices 0 and 2 are the two
		// start-side points, and 1 and 3 the two end-side points.
		vertices[plane_id * 4 + 0] = new Vector3(x1, y1);
		vertices[plane_id * 4 + 2] = new Vector3(x2, y2);
		vertices[plane_id * 4 + 1] = new Vector3(x3, y3);
		vertices[plane_id * 4 + 3] = new Vector3(x4, y4);

		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;

		// UVs are taken from region 356 in the shared corner order.
		uv[plane_id * 4 + 2] = new Vector2 (uvParams[356, 0], uvParams[356, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[356, 2], uvParams[356, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[356, 4], uvParams[356, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[356, 6], uvParams[356, 7]);
		plane_id++;
	}


	public void drawLine_sl(float xa, float ya, float xb, float yb, Color col = new Color() , float slide = 0.0f){
		// Both end points move by slide before the offsets are worked out, so the line is shifted
		// and keeps its shape.
		xa += slide;
		xb += slide;

		float bold = 0.01f;
		// Same folding as drawLine follows. GetAim2 computes the same value as GetAim.
		float naname = GetAim2(new Vector2(xa, ya), new Vector2(xb, yb));
		if(naname < 0.0f){
			naname += 180.0f;
		}
		if(naname > 90.0f && naname <= 180.0f){
			naname = (naname -180.0f) * -1.0f;
		}
		float percentX = naname / 90.0f;
		float percentY = 1.0f - percentX;
		
		
		float x1 = xa + bold*percentX;
		float x2 = xa - bold*percentX;
		float x3 = xb - bold*percentX;
		float x4 = xb + bold*percentX;
		
		float y1 = ya - bold*percentY;
		float y2 = ya + bold*percentY;
		float y3 = yb + bold*percentY;
		float y4 = yb - bold*percentY;
		
		
		vertices[plane_id * 4 + 0] = new Vector3(x1, y1);
		vertices[plane_id * 4 + 2] = new Vector3(x2, y2);
		vertices[plane_id * 4 + 1] = new Vector3(x3, y3);
		vertices[plane_id * 4 + 3] = new Vector3(x4, y4);
		
		if (col == new Color(0.0f, 0.0f, 0.0f, 0.0f)) {
			col = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}
		
		colors [plane_id * 4 + 0] = colors [plane_id * 4 + 1] = colors [plane_id * 4 + 2] = colors [plane_id * 4 + 3] = col;
		
		uv[plane_id * 4 + 2] = new Vector2 (uvParams[356, 0], uvParams[356, 1]);
		uv[plane_id * 4 + 0] = new Vector2 (uvParams[356, 2], uvParams[356, 3]);
		uv[plane_id * 4 + 3] = new Vector2 (uvParams[356, 4], uvParams[356, 5]);
		uv[plane_id * 4 + 1] = new Vector2 (uvParams[356, 6], uvParams[356, 7]);
		plane_id++;
	}

	/// <summary>
	/// Same Atan2-based angle in degrees as GetAim.
	/// </summary>
	public float GetAim2(Vector2 p1, Vector2 p2){
		float x = p2.x - p1.x;
		float y = p2.y - p1.y;
		
		float rad = Mathf.Atan2(y, x);
		float ang = rad * Mathf.Rad2Deg;
		return ang;
	}

	/// <summary>
	/// Allocates the CPU arrays for num quads and a new Mesh. It stores the mesh in the field as
	/// well as returning it, then uploads the initial data once.
	/// </summary>
	private Mesh CreatePlanes(int num)
	{
		mesh = new Mesh();
		//配列の用意
		vertices = new Vector3[4 * num];
		// Unity meshes use 16-bit indices by default, which caps the vertex count 4*num at 65535,
		// so num can be at most 16383.
		triangles = new int[6 * num];
		uv = new Vector2[4 * num];
		colors = new Color[4 * num];
		
		//頂点情報
		for(int i = 0; i < num ; i++)
		{
			// All corners start at the origin, so each quad has zero area until something draws
			// into it.
			vertices[i * 4 + 0] = vertices[i * 4 + 1] = vertices[i * 4 + 2] = vertices[i * 4 + 3] = Vector3.zero;
		}
		
		//三角ポリゴンの張り方
		for(int i = 0; i < num ; i++){
			// Triangles 0-1-2 and 3-1-0 share the 0-1 diagonal. In the usual layout that diagonal
			// runs from top-right to bottom-left.
			triangles[i * 6 + 0] = i * 4 + 0;
			triangles[i * 6 + 1] = i * 4 + 1;
			triangles[i * 6 + 2] = i * 4 + 2;
			triangles[i * 6 + 3] = i * 4 + 3;
			triangles[i * 6 + 4] = i * 4 + 1;
			triangles[i * 6 + 5] = i * 4 + 0;
		}
		
		///UV情報
		for(int i = 0;i < 4 * num; i++){
			uv[i] = Vector2.zero;
		}

		for(int i = 0;i < 4 * num; i++){
			// Colours start as opaque white.
			colors[i] = new Color(1,1,1,1);
		}
		
		//メッシュにポリゴン情報を登録
		mesh.vertices = vertices;
		// The triangles are uploaded only here. The index pattern never changes, so UpdateMesh
		// does not send it again.
		mesh.triangles = triangles;
		mesh.uv = uv;
		mesh.colors = colors;
		//法線情報の計算
		mesh.RecalculateNormals();
		//境界情報の計算
		mesh.RecalculateBounds();
		
		return mesh;
	}

	/// <summary>
	/// Converts a pixel rectangle (x, y from the top, width, height) into the ten uvParams entries.
	/// Example: (72, 0, 822, 37, 91) with texSize 2048 gives u 0 to 0.0181, v 0.5986 at the top and
	/// 0.5542 at the bottom, aspect 37/91 ≈ 0.407 and pixel width 37.
	/// </summary>
	public void setTexParams(int texID, float uv1, float uv2, float uv3, float uv4){
		uvParams[texID, 0] =  (uv1) / texSize;
		// V is flipped, because the pixel y counts down from the atlas top while UV v counts up
		// from the bottom.
		uvParams[texID, 1] = 1.0f -(uv2 / texSize);
		uvParams[texID, 2] = (uv1 + uv3) / texSize;
		uvParams[texID, 3] = 1.0f - (uv2 / texSize);
		uvParams[texID, 4] = (uv1 + uv3) / texSize;
		uvParams[texID, 5] = 1.0f - (uv2 + uv4) / texSize;
		uvParams[texID, 6] = (uv1) / texSize;
		uvParams[texID, 7] = 1.0f -(uv2 + uv4) / texSize;
		// Entry [8], the width/height ratio, is what the draw methods use to size quads. Entry [9]
		// keeps the pixel width.
		uvParams[texID, 8] = uv3 / uv4;
		uvParams[texID, 9] = uv3;
	}



	/// <summary>
	/// Tests the mouse against the quad recorded for button pln_id. The pointer is mapped into a
	/// space where y runs from -5 to 5 and x from -5*aspect to 5*aspect, centred on 0, and then
	/// compared directly with that quad's stored corners.
	/// </summary>
	public bool touch_chkN(int pln_id, float atari_hosei = 1.0f, float atari_hosei2 = 0.0f){
		//タッチ判定

		float x;
		float y;

		x = Input.mousePosition.x / Screen.width;
		
		y = Input.mousePosition.y / Screen.height;

		// Example: a 1920 by 1080 screen with the mouse at (1440, 810) gives x = 17.78 × 0.75 -
		// 8.89 ≈ 4.44 and y = 7.5 - 5 = 2.5.
		x = ( 10.0f*((float)Screen.width / (float)Screen.height) * x) - ( 10.0f*((float)Screen.width / (float)Screen.height) *0.5f);
		y = ( 10.0f*y) - (5.0f);
		// Size and bounds come from vertex 1 (lower-left) and vertex 0 (upper-right), which is how
		// drawTex_NX places them when no flip or rotation is used.
		float wid = Mathf.Abs(vertices[btnID[pln_id] * 4 ].x - vertices[btnID[pln_id] * 4 + 1].x);
		float hei = Mathf.Abs(vertices[btnID[pln_id] * 4 ].y - vertices[btnID[pln_id] * 4 + 1].y);

		// Each side moves out by (atari_hosei-1) times the size, plus atari_hosei2. 1.0, the
		// default, is the drawn box, and 1.2 widens each side by 20%.
		if(x >= vertices[btnID[pln_id] * 4 + 1].x - (atari_hosei - 1.0f) * wid - atari_hosei2 &&
          	  x <= vertices[btnID[pln_id] * 4 ].x + (atari_hosei - 1.0f) * wid + atari_hosei2 &&
		   y >= vertices[btnID[pln_id] * 4 + 1].y - (atari_hosei - 1.0f) * hei - atari_hosei2 &&
		   y <= vertices[btnID[pln_id] * 4].y + (atari_hosei - 1.0f) * hei + atari_hosei2){

			// The mouse counts as inside when all four bounds hold, edges included.
			return true;
		}else{
			return false;
		}
	}


	//タッチ

	public bool touch_chk(int pln_id, Vector2 tpos, float atari_hosei, float atari_hosei2 = 0.0f){
		//タッチ判定
		
		float x;
		float y;
		
		
		
		// Same test as touch_chkN, but for a caller-given position in screen pixels, such as a
		// touch point, and atari_hosei has no default.
		x = tpos.x / Screen.width;
		
		y = tpos.y / Screen.height;
		
		
		
		// Same mapping as touch_chkN: y is scaled to -5…5 and x to ±5 times the screen aspect.
		x = ( 10.0f*((float)Screen.width / (float)Screen.height) * x) - ( 10.0f*((float)Screen.width / (float)Screen.height) *0.5f);
		y = ( 10.0f*y) - (5.0f);

		float wid = Mathf.Abs(vertices[btnID[pln_id] * 4 ].x - vertices[btnID[pln_id] * 4 + 1].x);
		float hei = Mathf.Abs(vertices[btnID[pln_id] * 4 ].y - vertices[btnID[pln_id] * 4 + 1].y);
		
		// Same bounds as touch_chkN, widened by (atari_hosei - 1) times the quad size plus
		// atari_hosei2 on each side.
		if(x >= vertices[btnID[pln_id] * 4 + 1].x - (atari_hosei - 1.0f) * wid - atari_hosei2 &&
		   x <= vertices[btnID[pln_id] * 4 ].x + (atari_hosei - 1.0f) * wid + atari_hosei2 &&
		   y >= vertices[btnID[pln_id] * 4 + 1].y - (atari_hosei - 1.0f) * hei - atari_hosei2 &&
		   y <= vertices[btnID[pln_id] * 4].y + (atari_hosei - 1.0f) * hei + atari_hosei2){
			
			return true;
		}else{
			return false;
		}
	}
}
