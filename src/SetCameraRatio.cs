using UnityEngine;

public class SetCameraRatio : MonoBehaviour {

	/// <summary>
	/// Letterboxes or pillarboxes the camera rect so the screen's aspect matches targetAspect.
	/// </summary>
	void Start(){
		float targetAspect = 9f / 16f;
		float windowaspect = (float)Screen.width / Screen.height;
		// For example, 720x1280 matches the 9:16 target and keeps the whole screen; a taller screen
		// gets a letterbox and a wider one a pillarbox.
		float scaleheight = windowaspect / targetAspect;

		Camera camera = GetComponent<Camera>();

		if (scaleheight < 1f) {  
			
			Rect rect = camera.rect;

			rect.width = 1;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1 - scaleheight) / 2f;

			camera.rect = rect;
		} else // add pillarbox
		{
			float scalewidth = (1 / scaleheight);

			Rect rect = camera.rect;

			rect.width = scalewidth;
			rect.height = 1;
			rect.x = (1 - scalewidth) / 2f;
			rect.y = 0;

			camera.rect = rect;
		}

	}
}
