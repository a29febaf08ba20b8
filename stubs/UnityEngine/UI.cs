// Stand-in for the engine's UI components: a Text shows its text, an Image its colour and sprite; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Color color;

		public Sprite sprite;
	}
}
