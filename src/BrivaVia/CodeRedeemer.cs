using UnityEngine;

namespace BrivaVia {
	/// <summary>
	/// Social server part for redeeming codes; SocialServer holds it, nothing calls into it yet.
	/// </summary>
	public class CodeRedeemer : MonoBehaviour {
	}
}
