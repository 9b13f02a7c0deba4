/*
 * Each public handler opens its own fixed web address through Application.OpenURL, for wiring to
 * UI buttons.
 */
using UnityEngine;

public class TitleLogoObjectManager : MonoBehaviour {

	private string DORTEDOR_URL = "http://www.studio.example/";
	private string GARVEVIK_URL = "http://project.example/";

	public void ButtonDortedorAct(){
		Application.OpenURL(DORTEDOR_URL);
	}
	public void ButtonGarvevikAct(){
		Application.OpenURL(GARVEVIK_URL);
	}
}
