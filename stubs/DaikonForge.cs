// Stand-in for Daikon Forge GUI (dfGUI), the interface library: its controls as plain components that keep
// what the scripts set; nothing is drawn. A tap reaches a script's OnClick(control, args) from the host, as
// the library's event dispatch would.
using UnityEngine;

public class dfControl : MonoBehaviour {}

public class dfLabel : dfControl {
	public string Text;
}

public class dfSprite : dfControl {
	public Vector2 RelativePosition;
}

public class dfTabstrip : dfControl {
	public int SelectedIndex;
}

public class dfMouseEventArgs {}
