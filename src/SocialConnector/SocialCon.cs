/*
 * Shares a screenshot of the game on Android or iOS. CoSetShare captures the screen as image.png,
 * waits, then passes the text, URL and the image path under persistentDataPath to
 * SocialConnector.Share.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using SocialConnector;

namespace SocialConnector
{
	/// <summary>
	/// ソーシャルシェアリングスクリプト
	/// </summary>
	public class SocialCon : MonoBehaviour
	{
		private string text = string.Empty;
		private string URL = string.Empty;
	
		// Use this for initialization
		void Start ()
		{
			// Removes any image left from an earlier share so a stale file is not sent;
			// File.Delete does not throw when the file is absent.
			File.Delete (imagePath);
		}
		
		// Update is called once per frame
		void Update ()
		{
		}
	
		string imagePath {
			get {
				return Application.persistentDataPath + "/image.png";
			}
		}

		/// <summary>
		/// シェア
		/// </summary>
		public void SetShare ()
		{
			if (Application.platform == RuntimePlatform.Android
				|| Application.platform == RuntimePlatform.IPhonePlayer) {
				StartCoroutine (CoSetShare ());
			}
		}
	
		/// <summary>
		/// シェア
		/// </summary>
		/// <returns>The set share.</returns>
		private IEnumerator CoSetShare ()
		{
			Application.CaptureScreenshot ("image.png");
			// Waiting for the end of the frame and then one more second gives the capture time to
			// be written before its path is handed on.
			yield return new WaitForEndOfFrame ();
			if (Application.platform == RuntimePlatform.Android) {
				text = string.Empty;
				URL = string.Empty;
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				text = string.Empty;
				URL = string.Empty;
			}
			yield return new WaitForSeconds(1f);
			SocialConnector.Share (text, URL, imagePath);
		}
	}
}
