// Stand-in for the phone's share sheet: it says in the player log what was shared.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL (string title, string url) => Debug.Log ("SocialNetworks.ShareURL " + title + " " + url);
}
