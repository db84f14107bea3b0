/*
 * Each frame, asks the scene's newMain7 to destroy this object by name once it falls to y -30;
 * when an object tagged p1 or p2 hits it, that player gets 1000 points and newMain7 may split it.
 */
using UnityEngine;

public class unko : MonoBehaviour
{

    newMain7 nm7;
    // Use this for initialization
    void Start()
    {
        nm7 = FindObjectOfType<newMain7>();//newMain7のデータをくれ!
    }

    // Update is called once per frame
    void Update()
    {
        if (this.transform.position.y <= -30)
        {
            // This runs every frame while the object stays at or below -30.
            nm7.destroyFrac(this.transform.name);//たまりすぎたので消してくれ!
        }
    }

    void OnCollisionEnter(Collision collider)//playerかうんこが当たったら
    {
        Debug.Log("うんこ" + collider.gameObject.tag);
        // Collisions with other tags are only logged.
        if (collider.gameObject.tag == "p1" || collider.gameObject.tag == "p2")
        {
            if (collider.gameObject.tag == "p1")
            {
                nm7.AddScore(1, 1000);//newMain7にある、AddScoreを呼んでくれ!
            }
            else
            {
                nm7.AddScore(2, 1000);//newMain7にある、AddScoreを呼んでくれ!
            }            
            //うんこを踏んだ時39%の確率で
            if (Random.Range(0, 100) > 60)
            {
                nm7.fracUnko(this.transform.name);//うんこを割ってくれ!
            }
        }
    }
}
