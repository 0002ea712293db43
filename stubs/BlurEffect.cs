// Stand-in for BlurEffect (Unity's standard-assets image effect): no image is blurred; the
// component only holds the two settings the scripts change.
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
	public int iterations;
	public float blurSpread;
}
