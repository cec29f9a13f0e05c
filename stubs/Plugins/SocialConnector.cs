// Stand-in for the SocialConnector plug-in: prints what the share sheet would get.
using UnityEngine;

namespace SocialConnector
{
	public class SocialConnector
	{
		public static void Share (string text, string url, string imagePath)
		{
			EngineHost.Print ("Share: text \"" + text + "\" url \"" + url + "\" image " + System.IO.Path.GetFileName (imagePath));
		}
	}
}
