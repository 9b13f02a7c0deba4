/*
 * Animates a number counting in digit by digit, from the last digit to the first. Each digit shows
 * ten random values, one every speed seconds, in front of the digits already settled, and then
 * settles. For 305 the shown values are random then "5", random+"5" then "05", random+"05", and
 * finally the formatted "305". ShowNubmer is a coroutine, so the caller must run it with
 * StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShowMovingNumbersHelper : MonoBehaviour {
	public static IEnumerator ShowNubmer(Text targetObj,string formatString, long numberToShow,float speed){

		string tmp = numberToShow.ToString();
		int digit = 1;//何回目の処理か
		string endStr = string.Empty;
		
		while(tmp.Length > 0){
			for(int i = 0; i < 10;i++){
				
				int unitPlace = UnityEngine.Random.Range(0,10);
				
				string resultStr = unitPlace.ToString()+endStr;
				
				targetObj.text = string.Format(formatString,resultStr);
				yield return new WaitForSeconds(speed);
			}
			
			//終端文字列を作成する
			endStr = GetEndString(numberToShow,digit);
			targetObj.text = endStr;
			digit++;
			//文字列の最後の桁を捨てる
			tmp = tmp.Substring(0,tmp.Length-1);
		}
		targetObj.text = string.Format(formatString,numberToShow.ToString());

		yield return null;
	}

	private IEnumerator RunOneDigit(){


		yield return null;
	}

	/// <summary>
	/// Returns the last digit digits, zero-padded. For example, (1234, 2) gives 34, and (5, 2)
	/// gives "05".
	/// </summary>
	public static string GetEndString(long num,int digit){

		return (num%(long)(System.Math.Pow(10,digit))).ToString().PadLeft(digit,'0');
	}
}
