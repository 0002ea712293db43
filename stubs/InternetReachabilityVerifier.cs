// Stand-in for InternetReachabilityVerifier (an asset-store plugin that checks for a working
// internet connection): an empty component, only ever looked up by type.
using UnityEngine;

public class InternetReachabilityVerifier : MonoBehaviour
{
}
