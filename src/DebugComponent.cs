using UnityEngine;

public class DebugComponent : MonoBehaviour
{
	public static string s_LogText="Log:";
	// Other names the code logs under; all write the one text shown.
	public static string recordText { get { return s_LogText; } set { s_LogText = value; } }
	public static string a { get { return s_LogText; } set { s_LogText = value; } }
	public static string s_LogStr { get { return s_LogText; } set { s_LogText = value; } }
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
