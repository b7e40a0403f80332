/*
 * LoadMoney prints once, waits one frame, then prints again, so callers wait one frame.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class test02 : MonoBehaviour
{

	
	public virtual IEnumerator  LoadMoney (){
		print ("loadmoney test started");
		yield return null;
		print ("loadmoney test finished");
	}
	
}
