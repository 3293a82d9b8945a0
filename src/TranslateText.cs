/*
 * At Start, treats the sibling Text's current content as a key and replaces it with the
 * translation. Only the English table is read, and unknown keys come back unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TranslateText : MonoBehaviour 
{
	const int ru_RU=1;
	const int en_EN=0;
	
	System.Collections.Hashtable[] translations;

	void Start () 
	{
		// Must come first, because translations stays null until it is built.
		InitTranslations();
		
		Text text = GetComponent<Text>();
		string keyToTranslate = text.text;
		text.text = GetTranslation(keyToTranslate);
	}
	
	string GetTranslation(string keyToTranslate)
	{
		//Language is fixed to English
		int language = en_EN;
		
		if(translations[language].ContainsKey(keyToTranslate))
		{
			return translations[language][keyToTranslate].ToString();
		}
		
		return keyToTranslate;
	}
		
	void InitTranslations()
	{
		// Indexed by the language constants, so the size must cover the highest one, ru_RU at 1.
		translations = new System.Collections.Hashtable[2];
		
		int language = en_EN;
		translations[language] = new System.Collections.Hashtable();
		translations[language].Add("scavenge", "Scavenge");
		
		language = ru_RU;
		translations[language] = new System.Collections.Hashtable();
		translations[language].Add("scavenge", "ваших тестеров");
	}
}
