/*
 * Plays clips through the AudioSource on its own object and shows effect objects for a while.
 * PlayEff moves, scales and shows EffObj[num], then its coroutine hides that effect after time
 * seconds; EffFals hides all of them at once.
 */
using UnityEngine;
using System.Collections;

namespace NewYearName
{
	public class SoundScript : MonoBehaviour
	{
		public AudioClip[] AudioClipSound;
		public GameObject[] EffObj;

		public void PlaySound(int a, float vol)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioClipSound[a], vol);
		}

		/// <summary>
		/// Shows effect num at pos and scale, and hides it again after time seconds.
		/// </summary>
		public void PlayEff(Vector3 pos, int num, float time, float scale)
		{
			EffObj[num].transform.position = pos;
			EffObj[num].transform.localScale = new Vector3(scale, scale, scale);
			EffObj[num].SetActive(true);
			StartCoroutine(CoPlayEff(num, time));
		}

		IEnumerator CoPlayEff(int num, float time)
		{
			// Calling PlayEff again on the same effect leaves the earlier coroutine running, and
			// that one hides the effect at its own time.
			yield return new WaitForSeconds(time);
			EffNumFals(num);
		}

		public void EffFals()
		{
			for (int i = 0; i < EffObj.Length; i++)
			{
				EffObj[i].SetActive(false);
			}
		}

		public void EffNumFals(int n)
		{
			EffObj[n].SetActive(false);
		}
	}
}
