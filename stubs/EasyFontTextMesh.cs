// Stand-in for the EasyFont text mesh plug-in: the text is kept, not drawn.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour {
	public string Text { get; set; }
}
