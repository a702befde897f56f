/*
 * Draws the static s_LogText on every GUI pass as red 20-point text in a fixed 1000×500 area, so
 * any code can append log lines to it, as ApkDownLoad does.
 */
using UnityEngine;

public class DebugComponent : MonoBehaviour
{
	public static string s_LogText="Log:";
	protected void Start()
	{
	
	}
	
	protected void Update () 
	{
	}
	protected void OnGUI()
	{
		GUIStyle style=new GUIStyle();
		style.normal.background=null;
		style.normal.textColor=new Color(1,0,0);
		style.fontSize=20;
		GUI.Button(new Rect(10,100,1000,500),s_LogText,style);
	}
}
