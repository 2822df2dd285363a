/*
 * Sets the title's material once at start from the current language code: simplified Chinese, a
 * shared material for ZH and ZH_TW, Japanese, or English for EN and any unrecognised code.
 */
using UnityEngine;

public class MainTitleLocalize : MonoBehaviour
{
	public Material ZHCN_Material;
	public Material ZH_Material;
	public Material EN_Material;
	public Material JA_Material;

	// Use this for initialization
	void Start ()
	{
		switch( Game.GetLocalizationManager().GetLanguage() )
		{
			case "ZH_CN":
				transform.renderer.material	= ZHCN_Material;
				break;
			case "ZH":
			case "ZH_TW":
				transform.renderer.material	= ZH_Material;
				break;
			case "EN":
				transform.renderer.material	= EN_Material;
				break;
			case "JA":
				transform.renderer.material	= JA_Material;
				break;
			default:
				transform.renderer.material	= EN_Material;
				break;
		}
	}
}
