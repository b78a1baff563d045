/*
 * Loads one tutorial chapter's sentences through Localization in init, serves them by index, and
 * shows or hides an optional indicator object, which Start hides. When waitTapForRiseTutorial is
 * set, index sentenceLength counts as an extra empty final step.
 */
using System;

[Serializable]
public class TutorialChapter : UnityEngine.MonoBehaviour
{
	public string tutorialName;

	public UnityEngine.GameObject indicator;

	public string sceneNameLabel;

	public int chapterNo;

	public int sentenceLength;

	public bool waitTapForRiseTutorial;

	[UnityEngine.HideInInspector()]
	public string[] sentences;

	public virtual void Start()
	{
		hideIndicator();
	}

	public virtual void init()
	{
		// init must run before getSentence, or sentences is unset.
		this.sentences = new string[this.sentenceLength];
		for (int i = 0; i < this.sentenceLength; i++) {
			// A label "intro", chapter 2 and i 0 give the key "tutorial_intro_2_0".
			this.sentences[i] = (string) Localization.getString("tutorial_" + this.sceneNameLabel + "_" + this.chapterNo + "_" + i);
		}
	}

	public virtual string getSentence(int index)
	{
		// This index is one past the array, so it returns empty instead of indexing out of range.
		if (this.waitTapForRiseTutorial && index == this.sentenceLength) {
			return string.Empty;
		}
		return this.sentences[index];
	}

	public virtual void showIndicator()
	{
		if (indicator) {
			indicator.SetActiveRecursively(true);
		}
	}

	public virtual void hideIndicator()
	{
		if (indicator) {
			indicator.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// With sentenceLength 3, the last index is 2, or 3 when the extra tap step is enabled.
	/// </summary>
	public virtual bool isLastSentence(int index)
	{
		if (this.waitTapForRiseTutorial) {
			if (this.sentenceLength == index) {
				return true;
			}
		} else {
			if (this.sentenceLength - 1 == index) {
				return true;
			}
		}
		return false;
	}
}
