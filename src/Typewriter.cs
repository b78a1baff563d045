/*
 * Reveals text on a UILabel one character at a time at charsPerSecond, and shows nextIcon once
 * done if showNextIcon is set. refreshText starts a new string. compText jumps to the end on its
 * first call and reports completion on the next call. isCompText only reports. Null or empty text
 * counts as not complete.
 */
using UnityEngine;
using System;

[Serializable]
[RequireComponent(typeof(UILabel))]
public class Typewriter : MonoBehaviour{

	public int					charsPerSecond			= 30;
	public string				text					= string.Empty;

	public GameObject			nextIcon;
	public bool					showNextIcon			= false;

	UILabel						mLabel;
	int							mOffset					= 0;
	float						mNextChar				= 0;


	public virtual void Awake()
	{
		mLabel = (UILabel)(GetComponent(typeof(UILabel)));
		nextIcon.SetActiveRecursively(false);
	}


	public virtual void Update()
	{
		if (string.IsNullOrEmpty(text)) return;

		if (mOffset < text.Length)
		{
			if (mNextChar <= Time.time)
			{
				// Clamping to at least 1 avoids division by zero. For example, 30 gives about
				// 0.033 s between characters.
				charsPerSecond = Mathf.Max(1, charsPerSecond);
				float delay = 1f / charsPerSecond;
				mNextChar = Time.time + delay;
				// Pre-incrementing mOffset means the first reveal already shows one character.
				mLabel.text = text.Substring(0, ++mOffset);
			}
		}else if (mOffset == text.Length && showNextIcon){
			nextIcon.SetActiveRecursively(true);
		}
	}

	public virtual bool compText(){
		if(string.IsNullOrEmpty(text)) return false;
		
		// Returns false when it had to finish the text, so a single click never both skips and
		// advances.
		if (mOffset < text.Length){
			mOffset = text.Length;
			mLabel.text = text.Substring(0, mOffset);
			if(showNextIcon) nextIcon.SetActiveRecursively(true);
			return false;
		}else{
			return true;
		}
	}

	public virtual void refreshText(string _text){
		mLabel.text = string.Empty;
		mOffset = 0;
		// Zeroing mNextChar makes the next Update reveal the first character at once.
		mNextChar = 0;
		text = _text ;
		nextIcon.SetActiveRecursively(false);
	}

	public virtual bool isCompText(){
		if(string.IsNullOrEmpty(text)) return false;
		if (mOffset < text.Length) return false;
		else return true;
	}
}
