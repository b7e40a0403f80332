/*
 * Logs around nested coroutine waits: Test waits on Test01, started by name, which waits on
 * test.LoadMoney. The end messages therefore print in reverse order after LoadMoney finishes.
 */
using System;
using UnityEngine;
using System.Collections;
[System.Serializable]
public class test01 : MonoBehaviour
{
	
	public test02 test;
	
	public virtual void  Start (){
		StartCoroutine(Test());
	}
	
	public IEnumerator  Test (){
		Debug.Log("test  - start ");
			yield return StartCoroutine("Test01");
		Debug.Log("test - end ");
	}
	
	
	public IEnumerator  Test01 (){
		Debug.Log("test 01 - start ");
			yield return StartCoroutine(test.LoadMoney());
		Debug.Log("test 01 - finish");
	}
	
}
