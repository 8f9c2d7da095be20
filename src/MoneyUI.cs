/*
 * Rewrites the label every frame with currentMoney, in the language read once in Awake. When
 * Language is 0, the text is left as authored.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyUI : MonoBehaviour {

	Text text;
	private int _currLang;
	void Awake ()
	{
	text = GetComponent<Text>();
		
	_currLang = PlayerPrefs.GetInt ("Language");
	}	
	
	void Update ()
	{
		if (_currLang == 1)
		{
		text.text = "У вас денег: " + GameManager.currentMoney + " РУБ";
		}
	
		if (_currLang == 2) 
		{
		text.text = "Your money: " + GameManager.currentMoney + " RUB";
		}
	}	
 }
