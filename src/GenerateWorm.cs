/*
 * Builds a physics chain of nodeNum nodes at startup, then pushes it around with random impulses
 * every frame. Start makes a free "_head" rigidbody. For each index it then makes an empty wrapper
 * that carries the Rigidbody and joint and holds a head, body or tail prefab instance as a child.
 * Each wrapper is jointed to the one before it, the first to "_head", and all are parented under
 * oya. Update needs the nodes array filled by Start, and attackCnt is a cooldown shared by its
 * impulse branches.
 */
using UnityEngine;

// this script will be attached to a sphere
public class GenerateWorm : MonoBehaviour
{
    // worm node 
    public GameObject head;
    public GameObject body;
    public GameObject tail;
    private GameObject[] nodes;

    // parameters
    public string wormName = "worm";

    public int nodeNum = 12; 
    public float linearLimit = 0.2f;
    public float angularLimit = 6.0f;
    public float nodeDistance = 5.0f;

    public float headMass = 5.0f;
    public float bodyMass = 1.0f;

    public float spring1 = 2000f;
    public float damp1 = 0.05f;
    public float spring2 = 50f;
    public float damp2 = 10f;
    public float drag = 0.15f;
    public float angularDrag = 0.1f;

	public float dm_fat = 1f;
	public int dm_actSpace = 50;
	public int dm_attackRange = 120;
	public int dm_uneriRange = 80;

	public float dm_attackPowMin = 120;
	public float dm_attackPowMax = 420;
	public float dm_uneriPowMin = 10;
	public float dm_uneriPowMax = 72;
	public float head_size = 1.0f;
	public GameObject oya;
	int attackCnt = 0;
	int biteMode = 0;
	int mainCnt = 0;
    void Start()
    {   
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        nodes = new GameObject[nodeNum];

        // This body gets a Rigidbody but no joint, so it is the free anchor that node 0 binds to;
        // it keeps bodyMass and stays outside oya.
        GameObject rbNode = new GameObject(wormName + "_head");
        rbNode.transform.localPosition = transform.position;
        SetPhysicProperty(rbNode, null);

        for (int i = 0; i < nodeNum; i++)
        {
            GameObject prefabNode = new GameObject(wormName + "_node_" + i);
            nodes[i] = prefabNode;
            // Wrappers are laid along x starting one step before the spawner: with nodeDistance 5,
            // node 0 sits at x−5, node 1 on the spawner and node 11 at x+50.
            prefabNode.transform.localPosition = transform.position + new Vector3((i-1) * nodeDistance, 0, 0);

            GameObject node;
            if (i == 0)
            {
                node = (GameObject)Instantiate(head, prefabNode.transform.position, prefabNode.transform.rotation);
				node.transform.localScale *= head_size;
            }
            else if (i == nodeNum - 1)
            {
                node = (GameObject)Instantiate(tail, prefabNode.transform.position, prefabNode.transform.rotation);
            }
            else
            {
                node = (GameObject)Instantiate(body, prefabNode.transform.position, prefabNode.transform.rotation);
            }
			// Every node is scaled to dm_fat, and the head by head_size on top of it.
			node.transform.localScale = new Vector3(dm_fat,dm_fat,dm_fat) * (i == 0 ? head_size : 1f);
            node.transform.parent = prefabNode.transform;

            // The joint target needs a Rigidbody already, which holds because the previous wrapper
            // got one in the prior iteration.
            SetPhysicProperty(prefabNode, i == 0 ? rbNode : nodes[i - 1]);
			prefabNode.transform.parent = oya.transform;
        }
        // Runs after the loop because SetPhysicProperty gives every wrapper bodyMass, so only the
        // head is overridden here.
        nodes[0].GetComponent<Rigidbody>().mass = headMass;
    }

    /// <summary>
    /// Adds a gravity-free Rigidbody and, when boundTo is given, a ConfigurableJoint to its
    /// Rigidbody limiting all six axes: linear play of linearLimit held by spring1/damp1, rotation
    /// held by spring2/damp2.
    /// </summary>
    void SetPhysicProperty(GameObject node, GameObject boundTo, bool isFixed = false)
    {
        Rigidbody nodeRB = node.AddComponent<Rigidbody>();
        nodeRB.mass = bodyMass;
        nodeRB.drag = drag;
        nodeRB.angularDrag = angularDrag;
        nodeRB.useGravity = false; 

        if(isFixed)
        {
            nodeRB.isKinematic = true;  
        }

        // bound
        if (boundTo != null)
        {   
            ConfigurableJoint cj = node.AddComponent<ConfigurableJoint>();
            cj.enablePreprocessing = false; 
            cj.enableCollision = false;
            cj.connectedBody = boundTo.GetComponent<Rigidbody>();

            // SoftJointLimit and SoftJointLimitSpring are structs, so each assignment to the joint
            // copies the current values, letting one variable serve several limits.
            SoftJointLimit sj = new SoftJointLimit();
            SoftJointLimitSpring sjs = new SoftJointLimitSpring();

            sj.limit = linearLimit;
            cj.linearLimit = sj;
            
            sjs.spring = spring1;
            sjs.damper = damp1;
            cj.linearLimitSpring = sjs;

            sj.limit = angularLimit;
            cj.angularYLimit = sj;
            cj.angularZLimit = sj;
            cj.highAngularXLimit = sj;
            // Only the X axis has separate low and high limits; negating gives −6 to 6 degrees
            // with the default angularLimit.
            sj.limit = -angularLimit;
            cj.lowAngularXLimit = sj;

            cj.xMotion = ConfigurableJointMotion.Limited;
            cj.yMotion = ConfigurableJointMotion.Limited;
            cj.zMotion = ConfigurableJointMotion.Limited;
            cj.angularXMotion = ConfigurableJointMotion.Limited;
            cj.angularYMotion = ConfigurableJointMotion.Limited;
            cj.angularZMotion = ConfigurableJointMotion.Limited;

            sjs.spring = spring2;
            sjs.damper = damp2;
            cj.angularXLimitSpring = sjs;
            cj.angularYZLimitSpring = sjs;
        }
    }
	// Update is called once per frame
	void Update () {
		mainCnt ++;
		// Every 400 frames the bite mode may toggle, once.
		if(mainCnt%400==0){
			if(biteMode==1){
				// The int Range excludes its upper bound, so 80..99 of 0..99 gives a 20% chance
				// per check.
				if(Random.Range(0,100)>=80)biteMode = 0;
			}
			else if(biteMode==0){
				if(Random.Range(0,100)>=80)biteMode = 1;
			}
		}
			attackCnt++;
			// Each condition in this chain draws its own random number, so branches are tried in
			// order; with defaults, once dm_actSpace frames have passed this one fires with a
			// 1-in-80 chance per frame.
			if(attackCnt>=dm_actSpace && Random.Range(0, dm_uneriRange)==0){
				//両方
				Rigidbody node = nodes[Random.Range(0,nodes.Length)].GetComponent<Rigidbody>();
				// Impulse size is 200 to 1440 by default, applied one unit off centre so it also
				// adds spin.
				Vector3 impactVec = Random.onUnitSphere * Random.Range(dm_uneriPowMin,dm_uneriPowMax)*20;
				node.AddForceAtPosition(impactVec, node.position + Random.onUnitSphere * 1, ForceMode.Impulse);
				attackCnt = 0;
			}else if(attackCnt>=dm_actSpace && Random.Range(0, dm_attackRange)==0){
			//噛む
			if(biteMode==1){
				Rigidbody node = nodes[0].GetComponent<Rigidbody>();
				// Pushes the head toward Camera.main with 1200 to 4200 by default, at a point 18
				// units off centre.
				Vector3 impactVec = Random.Range(dm_attackPowMin,dm_attackPowMax)*10 * (Camera.main.transform.position - nodes[0].transform.position).normalized;
				node.AddForceAtPosition(impactVec, node.position + Random.onUnitSphere * 18, ForceMode.Impulse);
				attackCnt = 0;
			}
		}else if(attackCnt>=dm_actSpace && Random.Range(0, dm_attackRange)==0){
			//突っ込んでくる
			Rigidbody node = nodes[0].GetComponent<Rigidbody>();
			Vector3 impactVec = Random.Range(dm_attackPowMin,dm_attackPowMax) * nodes[0].transform.forward * 0.2f*20;
			node.AddForce(impactVec, ForceMode.Impulse);
			attackCnt = 0;
		}else if(Random.Range(0, dm_attackRange)==0){
			//わざわざ
			Rigidbody node = nodes[0].GetComponent<Rigidbody>();
			// Ignores the cooldown and leaves attackCnt alone, so nudges of 240 to 840 can come
			// any frame with a 1-in-120 chance when earlier branches are skipped.
			Vector3 impactVec = Random.Range(dm_attackPowMin,dm_attackPowMax) * Random.onUnitSphere * 0.1f*20;
			node.AddForce(impactVec, ForceMode.Impulse);
		}
	}
}
