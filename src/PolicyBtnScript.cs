/*
 * Opens the privacy policy page when its button is clicked.
 */
using UnityEngine;

public class PolicyBtnScript : MonoBehaviour {

	public void BtnClicked()
	{
		Application.OpenURL("http://www.studio.example/privacy.html");
	}
}
