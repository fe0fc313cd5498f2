/*
 * Types out the attached GUIText's text letter by letter: Start stores and clears it, then the
 * coroutine appends one character every letterPause seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]public 
class AutoTypeText : MonoBehaviour
{
	public float letterPause = 0.2f;
	public AudioClip sound;
    private string word;

	// Use this for initialization
	public virtual void Start () {
		word = guiText.text;
		guiText.text = string.Empty;
		
		StartCoroutine(TypeText());
	}
	

	public virtual IEnumerator TypeText () {
		var index = 0;
		var letters = word.ToCharArray();
		var count = letters.Length;
		while (index < count) {
			var letter = letters[index];
			guiText.text += letter;
			// A per-letter sound plays only when the Music pref is 0 and a clip is set.
			if (PlayerPrefs.GetInt("Music")==0 && sound) {
				Debug.Log("Sound");
				audio.PlayOneShot(sound);
			}
			yield return new WaitForSeconds (letterPause);
			++index;
		}
	}
}
