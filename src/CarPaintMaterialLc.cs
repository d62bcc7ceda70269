/*
 * Loads the paint colour saved under the object's name. If none is saved, it reads and saves the
 * first material's _DiffuseColor instead.
 */
using UnityEngine;

public class CarPaintMaterialLc : MonoBehaviour
{
	//恢复到初始值
	public Color initColor = new Color();
	public Material[] carPoint;
	public void Awake()
	{
		Color curColor = new Color(-1,-1,-1,-1);
		
		Color targetColor = PreviewLabs.PlayerPrefs.GetColor(transform.name + "_color",curColor);
		
		if(curColor.Equals(targetColor))
		{
			initColor = carPoint[0].GetColor("_DiffuseColor");
			PreviewLabs.PlayerPrefs.SetColor (transform.name + "_color",initColor);
			
		}
		else{
			initColor = targetColor;
		}
	}
}
