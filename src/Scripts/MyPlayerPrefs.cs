/*
 * Keeps an int array in PlayerPrefs as one key per element, such as "score2" for index 2 under the
 * name "score".
 */
using UnityEngine;

public class MyPlayerPrefs : MonoBehaviour {
	
	public static int[] GetIntArray(string name, int[] arr) {
		
		for(int i=0; i<arr.Length; i++) {
			// Writes into the caller's array, so its length sets how many keys are read; absent
			// keys read as 0.
			arr[i] = PlayerPrefs.GetInt(name + i, 0);
		}
		
		return arr;
		
	}
	
	public static void SaveIntArray(string name, int[] arr) {
		
		for(int i=0; i < arr.Length; i++) {
			PlayerPrefs.SetInt(name + i, arr[i]);
		}
		
	}
	
}
