// Stand-in for the ads script (GoogleMobileAdsDemoScript): plain; showing an ad is printed.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public int shown;
	public void ShowAd()
	{
		shown++;
		Debug.Log("Ad shown");
	}
}
