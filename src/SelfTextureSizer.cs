/*
 * Scales a GUITexture from a 1280x800 reference to the current screen. For example, theSize
 * (256,128) on a 1920x1200 screen gives a 384x192 inset at the origin.
 */
using UnityEngine;

public class SelfTextureSizer : MonoBehaviour {
	//when used on UI Texture use this script for scaling
	public Vector2 theSize;

	float buildTexPageWidth =1280f;
	float buildTexPageHeight =800f;

	void Start () {
		GuiTextureSizer (GetComponent<GUITexture> (), theSize.x, theSize.y);
	}

	void Update () {
		
	}

	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight )
	{
		guitextureName.pixelInset = new Rect (0, 0, Screen.width * (textureWidth /buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight) );
	}
}
