/*
 * Passes a loaded shader to MapManager once the base loader has handled it.
 */
using UnityEngine;

public class MapShaderLoadComponent : LoadComponent {
	public override void OnLoadedShader(Shader s, string file, string name)
	{
		base.OnLoadedShader (s, file, name);
		Singleton<MapManager>.GetInstance().OnColorShaderLoaded(s);
	}
}
