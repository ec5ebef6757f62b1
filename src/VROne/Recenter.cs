using UnityEngine;
using System.Collections;

namespace VROne {
	/// <summary>
	/// Simple countdown that displays in front of the user and recenteres after.
	/// </summary>
	public class Recenter : MonoBehaviour {
		public TextMesh text;
		public float countDownTime= 3f;

		private void Start(){
			StartCoroutine (DoCountDown ());
		}

		/// <summary>
		/// Runs the count down.
		/// </summary>
		IEnumerator DoCountDown()
		{
			// Always three ticks of countDownTime/3 each, so 3 seconds shows 3, 2, 1 a second
			// apart.
			int currentCounter = 3;
			
			
			while (currentCounter > 0)
			{
				text.text =  string.Empty+currentCounter;
				yield return new WaitForSeconds(countDownTime/3f);
				currentCounter--;
			}

			VrHeadTracking.instance.ResetView ();

			// Removes the countdown so the reset happens once.
			Destroy (gameObject);
		}
	}
}
