// Stand-in for 2DxFX (_2dxFX_*): shader effect components that keep their settings and draw nothing.
using UnityEngine;

public class _2dxFX_GrayScale : MonoBehaviour
{
	public Material ForceMaterial;
	public bool ActiveChange = true;
}

public class _2dxFX_Shiny_Reflect : MonoBehaviour
{
	public Material ForceMaterial;
	public bool ActiveChange = true;
}

public class _2dxFX_Negative : MonoBehaviour
{
}

public class _2dxFX_Clipping : MonoBehaviour
{
	public float _ClipLeft;
	public float _ClipRight;
}

public class _2dxFX_CircleFade : MonoBehaviour
{
	public float _InOut;
	public float _Offset;
	public float _Alpha = 1f;
}

public class _2dxFX_Color : MonoBehaviour
{
	public Color _Color = Color.white;
}
