/*
 * Once at Start, shows the inspector-set Russian or English string on the attached Text, picked by
 * the saved "Language" preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLang : MonoBehaviour
{
	private void Start()
	{
		this.text = base.GetComponent<Text>();
		this._currLang = PlayerPrefs.GetInt("Language");
		this.CurrentLanguage();
	}

	/// <summary>
	/// Any value other than 1 or 2 leaves the Text unchanged.
	/// </summary>
	private void CurrentLanguage()
	{
		if (this._currLang == 1)
		{
			this.text.text = this.rus;
		}
		if (this._currLang == 2)
		{
			this.text.text = this.eng;
		}
	}

	private Text text;

	private int _currLang;

	[TextArea(10, 100)]
	public string rus;

	[TextArea(10, 100)]
	public string eng;
}
