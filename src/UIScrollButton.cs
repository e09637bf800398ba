/*
 * Holds layout elements that SetWidthPack sizes to the screen width in pixels, so each pack spans
 * one screen; Start and Update have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScrollButton : MonoBehaviour {

    [SerializeField] public RectTransform panelContentCenter;

    private float widthDevice;
    
	[SerializeField]  public LayoutElement[] pack;

	void Start () {
	
	}
	
	void Update () {
        
    }


    void SetWidthPack()
    {
        widthDevice = Screen.width;
        foreach (var item in pack)
        {
            item.preferredWidth = widthDevice;
        }
    }
}
