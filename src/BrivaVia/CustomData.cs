using UnityEngine;

namespace BrivaVia {
	/// <summary>
	/// Social server part for custom data; SocialServer holds it, nothing calls into it yet.
	/// </summary>
	public class CustomData : MonoBehaviour {
	}
}
