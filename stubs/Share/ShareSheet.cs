// Stand-in for the phone's share sheet: it reports the file it is asked to share.
using UnityEngine;

public static class ShareSheet
{
    public static void ShareFile(string path) => Debug.Log("Share sheet: " + path);
}
