/*
 * Precomputes five tables of num random floats at construction and hands them out in order. Each
 * accessor advances its own index before reading and wraps to 0, so index 0 is first served only
 * after a full cycle. chusen and rnd share one index on the uniform table. resetRnd refills every
 * table in place without resetting indices.
 */
using UnityEngine;

public class OreRnd {
	public class DistRand{
		public float lastVal = 0.5f;
		public float beforeLastVal = 0.5f;
		public float nameraka = 0;
		public float dist = 0.33f;
		public int randNum = 10000;
		public DistRand(float d = 0.33f,int rn = 10000,float name = 0){
			randNum = rn;
			nameraka = name;
			dist = d;
		}
		public float GetDistRand(){
			float rand2 = Random.Range(0f,1f);
			while(Mathf.Abs(lastVal-rand2)<dist&&Mathf.Abs(beforeLastVal-rand2)<dist)rand2 = Random.Range(0f,1f);
			beforeLastVal = lastVal;
			lastVal = rand2;
			if(nameraka==0)return rand2;
			// With nameraka 0.05 the result moves 5% of the way from the previous value toward the
			// draw; with 1 it equals the draw.
			lastVal = Mathf.Lerp(beforeLastVal,rand2,nameraka);
			return Mathf.Lerp(beforeLastVal,rand2,nameraka);
		}
	}
	public class NormRand{
		private float[] rand;
		private int randID = 0;
		public int randNum = 10000;
		public NormRand(int rn = 10000){
			randNum = rn;
			rand = new float[randNum];
			for(int i=0;i<rand.Length;++i)rand[i]=Random.Range(0f,1f);
			randID = 0;
		}
		public float GetNormRand(){
			Debug.Log("S : "+randID);
			return (GetRand()+GetRand()+GetRand()+GetRand()+GetRand()+GetRand())*0.166666f;
		}
		float GetRand(){
			randID ++;
			if(randID >= randNum)randID = 0;
			return rand[randID];
		}
	}
	public class AvrRand{
		private float lastVal = 0.5f;
		private float hosei = 0.8f;
		public AvrRand(int rn = 10000,float _hosei = 0.8f){
			hosei = _hosei;
		}
		public float GetAvrRand(){
			// A running average: with hosei 0.7, starting from 0.5, a draw of 1 gives 0.65.
			lastVal = lastVal*hosei + Random.Range(0f,1f)*(1-hosei);
			return lastVal;
		}
	}
	private float[] nama,dist1,dist2,norm,avrg;
	private int namaID = 0,d1ID = 0,d2ID = 0,normID = 0,avrID = 0;
	private DistRand dr1,dr2;
	private AvrRand av;

	public OreRnd(int num = 5000){
		nama = new float[num];
		dist1 = new float[num];
		dist2 = new float[num];
		norm = new float[num];
		avrg = new float[num];
		dr1 = new DistRand(0.25f,num,0.05f);
		dr2 = new DistRand(0.33f,num,1f);
		av = new AvrRand(num,0.7f);
		resetRnd();
	}

	public bool chusen(float percent){
		namaID++;
		if(namaID>=nama.Length)namaID = 0;
		// True when the value reaches 1 − percent/100: percent 20 sets the threshold to 0.8, about
		// one call in five.
		if(nama[namaID]>=(1.0f-percent/100.0f))return true; 
		return false;
	}
	public float rnd(){
		namaID++;
		if(namaID>=nama.Length)namaID = 0;
		return nama[namaID];
	}
	public float d1(){
		d1ID++;
		if(d1ID>=dist1.Length)d1ID = 0;
		return dist1[d1ID];
	}
	public float d2(){
		d2ID++;
		if(d2ID>=dist2.Length)d2ID = 0;
		return dist2[d2ID];
	}
	public float nrm(){
		normID++;
		if(normID>=norm.Length)normID = 0;
		return norm[normID];
	}
	public float avr(){
		avrID++;
		if(avrID>=avrg.Length)avrID = 0;
		return avrg[avrID];
	}
	public void resetRnd(){
		for(int i=0;i<nama.Length;++i)nama[i]=Random.Range(0f,1f);
		for(int i=0;i<dist1.Length;++i)dist1[i]=dr1.GetDistRand();
		for(int i=0;i<dist2.Length;++i)dist2[i]=dr2.GetDistRand();
		for(int i=0;i<norm.Length;++i)norm[i]=(Random.Range(0f,1f)+Random.Range(0f,1f)+Random.Range(0f,1f)
			+Random.Range(0f,1f)+Random.Range(0f,1f)+Random.Range(0f,1f))/6f;
		for(int i=0;i<avrg.Length;++i)avrg[i]=av.GetAvrRand();
	}
}
