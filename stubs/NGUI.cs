// Stand-in for the NGUI widgets that the scripts in src/ use: plain holders of what a widget
// shows, and a grid that lays its children out. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color (1, 1, 1, 1);
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 100;

	/// <summary>
	/// Lays the children out one below the other, cellHeight apart.
	/// </summary>
	public void Reposition ()
	{
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).position = new Vector3 (transform.position.x, transform.position.y - i * cellHeight, transform.position.z);
		}
	}
}
