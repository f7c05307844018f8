/*
 * Draws a GUI block each pass: a label on what iTween can animate, a row with a note on language
 * support, and a button that opens its documentation page.
 */
using UnityEngine;

public class SampleInfo : MonoBehaviour {
    void OnGUI () {
        //Some information about iTween
        GUILayout.Label("iTween can spin, shake, punch, move, handle audio, fade color and transparency \nand much more with each task needing only one line of code.");
        GUILayout.BeginHorizontal();
        GUILayout.Label("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:");
        if(GUILayout.Button("http://itween.pixelplacement.com")) Application.OpenURL("http://itween.pixelplacement.com");
        GUILayout.EndHorizontal();
    }
}
