// Stand-in for the Localized Dialogs plug-in: only the dialog controller type and the skin that the scripts set.
// DialogOnGUI.com exists before any dialog has started, since the city sets a skin before it plays its first dialog.
using UnityEngine;

public class DialogOnGUI : MonoBehaviour
{
	public static DialogOnGUI com = new DialogOnGUI();
	public GUISkin skin;
}

public class DialogController : MonoBehaviour { }
