/*
 * Persists across scene loads and, the first time the network interface reports a connection,
 * calls Logout once.
 */
using UnityEngine;

public class DRM : MonoBehaviour {
    public static bool safeLogout = false;

void Start () {
   DontDestroyOnLoad(this.gameObject);
}
	
void FixedUpdate ()
{
    if (safeLogout)
        return;

    if (NetworkHTTPInterface.isConnectedToServer)
    {
        NetworkManager.GetInstance().Logout();
        safeLogout = true;
    }
}
}
