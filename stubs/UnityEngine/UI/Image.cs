// Stand-in for the Unity engine's UI, not Unity itself: an image holds the color it is given.
namespace UnityEngine.UI {

	public class Image : Component {

		public Color color = new Color (1, 1, 1, 1);
	}
}
