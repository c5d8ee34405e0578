/*
 * Static helpers for shuffling an int array and rounding a float to a number of decimal places.
 */
using System;
using UnityEngine;


[Serializable]
public class opC_H_UtilFunctions : MonoBehaviour
{
	public opC_H_UtilFunctions() {
	}
	
	/// <summary>
	/// Fisher–Yates shuffle in place, returning the same array; Range's exclusive maximum makes i+1
	/// include i, and arrays of length 0 or 1 stay unchanged.
	/// </summary>
	public static int[] RandomizeBuiltinIntegerArray(int[] IntegerArray) {
		{
			var i = (IntegerArray.Length - 1);
			while (i > 0) {
				var RandomIndex = UnityEngine.Random.Range(0, i + 1);
				var OldValue = IntegerArray[i];
				IntegerArray[i] = IntegerArray[RandomIndex];
				IntegerArray[RandomIndex] = OldValue;
				--i;
			}
		}
		return IntegerArray;
	}
	
	public static float ToFixed(float TheFloat, int DecimalPlaces) {
		// The parameter becomes the scale factor: ToFixed(3.14159f, 2) scales by 100, rounds
		// 314.159 to 314 and returns 3.14.
		DecimalPlaces = (int)Mathf.Pow(10, DecimalPlaces);
		TheFloat = (Mathf.Round((TheFloat * DecimalPlaces)) / DecimalPlaces);
		return TheFloat;
	}
}
