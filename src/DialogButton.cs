/*
 * Makes a sprite act as a pressable button by raycasting from a camera into its collider. Start
 * fits its scale and position to the screen and records the resulting scale. Update tracks a press
 * that begins on this collider: it shrinks the button and swaps in the pressed sprite, then on
 * release restores both and raises TouchDown_Click_Event only if the pointer is still over the
 * collider. Android reads every touch, and other platforms read the left mouse button.
 * SetActive(false) stops all input handling, while SetDisable suppresses the press visuals.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour
{
	public Sprite texture1;
	public Sprite texture2;
	private bool isActive = true;
	private bool isTouchDown ;
	public float offsetX = 0.5f;
	public float offsetY = 0.5f;
	public bool hasTexture;
	private bool disabled;
	private SpriteRenderer render;
	public Camera cam;
	private Transform selected;
	float px, py;
	public int Tagging;
	public bool maintainAspectRation;
	public bool MultiresPosition=true;
	public bool MultiresScale=true;
	public int DefaultScreenHeight=640;
	public int DefaultScreenWidth=960;
	public event System.Action<GameObject> TouchDown_Click_Event;
	
	
	void Start () 
	{
		// Without an assigned camera, the one tagged HUDCamera is used, and every hit test below
		// casts from it.
		if(cam == null)
		{
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		}
		
		if(MultiresScale && MultiresPosition)
		{
			makeMultiresolution(true,true);
		}
		else if(MultiresPosition)
		{
			makeMultiresolution(false,true);
		}
		else if(MultiresScale)
		{
			makeMultiresolution(true,false);
		}
		
		// Captured after makeMultiresolution, so press and release animations return to the
		// screen-fitted scale rather than the authored one.
		px = transform.localScale.x;
		py =  transform.localScale.y;
		render = GetComponent<SpriteRenderer>();
	}
	
	public void SetActive(bool s)
	{
		isActive = s;
	}
	
	public bool GetActive()
	{
		return isActive;
	}
	public void SetDisable(bool s)
	{
		disabled = s;
	}
	
	public bool isDisabled()
	{
		return disabled;
	}
	public void  Normal()
	{
		if(hasTexture)
		{
			render.sprite = texture1;
		}	
	}
	public void  Selected()
	{
		if(hasTexture)
		{
			render.sprite = texture2;
		}		
	}
		
	void Update ()
	{
		if(isActive)
		{
			RaycastHit hit ;
			// The mouse ray is built even on Android, where each touch replaces it. All raycasts
			// here reach only 100 units.
			Ray touchRay = cam.ScreenPointToRay(Input.mousePosition);
			Vector2 mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if(Application.platform == RuntimePlatform.Android)
			{
				for (int i = 0; i < Input.touchCount; ++i) 
				{
					
					Touch touch = Input.GetTouch(i);
					
					Vector3 touchPosition = touch.position;
					touchRay = cam.ScreenPointToRay(touchPosition);
					
					
					// Every button runs this loop, so a press registers on this button only when
					// the hit collider belongs to this transform.
					if ( touch.phase == TouchPhase.Began && Physics.Raycast(touchRay, out hit, 100) )
					{

						if(hit.collider.transform == transform)
						{
							selected = transform;
							isTouchDown = true;
							if(!disabled)
							{
								if(hasTexture)
								{
									render.sprite = texture2;	
								}
								iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px-offsetX,  "y", py-offsetY,  "time", 0.4f, "easetype",  iTween.EaseType.easeOutElastic));
							}
						}
					}

				// While dragging, the pressed look is reapplied each frame the touch stays over
				// the selected collider. Moving off leaves the button looking pressed until
				// release.
				if(touch.phase == TouchPhase.Moved && selected && !disabled)
					{

						if(Physics.Raycast(touchRay, out hit, 100))
						{
						
							if(selected == hit.collider.transform)
							{
								if(isTouchDown)
								{
									if(hasTexture)
									{
										render.sprite = texture2;		
									}
									iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px-offsetX,  "y", py-offsetY,  "time", 0.4f, "easetype",  iTween.EaseType.easeOutElastic));
								}
								else
								{
									iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px,  "y", py,  "time", 0.4f, "easetype",  iTween.EaseType.easeOutElastic));
								}
							}
						}

					}
					else if ((touch.phase == TouchPhase.Ended) &&  selected)
					{
						// Release restores the normal scale and sprite. The click fires only if
						// the release ray hits the same collider, so sliding off before lifting
						// cancels the click.
						if(isTouchDown)
						{
							isTouchDown = false;
							if(!disabled)
							{
								iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px,  "y", py,  "time", 0.4f, "easetype",  iTween.EaseType.easeOutElastic));
								if(hasTexture)
								{
									render.sprite = texture1;		
								}
							}
						}
						

						if(Physics.Raycast(touchRay, out hit, 100) && TouchDown_Click_Event !=null && selected == hit.collider.transform)
						{
							TouchDown_Click_Event(transform.gameObject);

						}
						// Cleared on every release so the next press has to begin on a collider
						// again.
						selected = null;
					}

				}
			}
			else
			{
				// The desktop path mirrors the touch path, with button down, held and up standing
				// in for Began, Moved and Ended.
				if(Input.GetMouseButtonDown(0) && Physics.Raycast(touchRay, out hit, 100) )
				{
					
						if(hit.collider.transform == transform)
						{
							selected = transform;
							isTouchDown = true;
							if(!disabled)
							{
								if(hasTexture)
								{
									render.sprite = texture2;	
								}
								iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px-offsetX,  "y", py-offsetY,  "time", 0.4f, "easetype",  iTween.EaseType.easeOutElastic));
							}
					}
				}
				
				if(Input.GetMouseButton(0) && selected && !disabled)
				{
					
					if(Physics.Raycast(touchRay, out hit, 100))
					{
						
						if(selected == hit.collider.transform)
						{
							if(isTouchDown)
							{
								if(hasTexture)
								{
									render.sprite = texture2;	
								}
								iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px-offsetX,  "y", py-offsetY,  "time", 0.4f, "easetype",  iTween.EaseType.easeOutElastic));
							}
							else
							{
									iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px,  "y", py,  "time", 0.4f, "easetype",  iTween.EaseType.easeOutElastic));
							}
						}
					}
				}
				else if(Input.GetMouseButtonUp(0) &&  selected)
				{
						if(isTouchDown)
						{
							isTouchDown = false;
							if(!disabled)
							{
								iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px,  "y", py,  "time", 0.4f, "easetype",  iTween.EaseType.easeOutElastic));
								if(hasTexture)
								{
									render.sprite = texture1;	
								}
							}
						}
						
						
						if(Physics.Raycast(touchRay, out hit, 100) && TouchDown_Click_Event !=null && selected == hit.collider.transform)
						{
							TouchDown_Click_Event(transform.gameObject);
						}
						selected = null;
				}
			}
		}
	}
	
	/// <summary>
	/// Builds a screen rectangle with a top-left origin around the button's projected centre,
	/// flipping y with Screen.height. The half-size offsets come from the sprite rect, the size
	/// comes from its texture rect, and both pass through Utils.
	/// </summary>
	Rect createRect()
	{
		return new Rect(cam.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width)/2 , Screen.height- cam.WorldToScreenPoint(transform.position).y  - Utils.getY(render.sprite.rect.height)/2, Utils.getX(render.sprite.textureRect.width), Utils.getY(render.sprite.textureRect.height));		
	}
    
   /// <summary>
   /// The parameters shadow the fields of the same names, so the values Start passes decide the
   /// behaviour. The factor is (DefaultScreenHeight / DefaultScreenWidth) × (screenWidth /
   /// screenHeight). With the 960×640 defaults on a 1280×720 screen it is 0.667 × 1.778 ≈ 1.185, so
   /// a local x scale of 1 becomes about 1.185.
   /// </summary>
   public void makeMultiresolution(bool MultiresScale,bool MultiresPosition)
	{	
		float screenWidth=Screen.width;
		float screenHeight=Screen.height;

		float sx = transform.localScale.x;
		float sy = transform.localScale.y;
		
		float scaleX = sx * (float)DefaultScreenHeight / DefaultScreenWidth * screenWidth / screenHeight;
		float scaleY = sy * (float)DefaultScreenHeight / DefaultScreenWidth * screenWidth / screenHeight;
		if(MultiresScale)
		{
			// Without maintainAspectRation only the width stretches. With it, both axes use the
			// same factor, and scaleY is derived from sy.
			if (!maintainAspectRation) 
			{
				transform.localScale = new Vector3( scaleX, transform.localScale.y, transform.localScale.z);
			}
			else
			{
				transform.localScale = new Vector3(scaleX, scaleY, transform.localScale.z);
			}
		}
		if(MultiresPosition)
		{
			// Only the x position is scaled, by the same factor, so horizontal layout spreads with
			// screen width while y stays put.
			float x = transform.localPosition.x * (float)DefaultScreenHeight / DefaultScreenWidth * screenWidth / screenHeight;
			transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
