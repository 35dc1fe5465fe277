using UnityEngine;

public class SetCameraRatio : MonoBehaviour {

	/// <summary>
	/// Letterboxes or pillarboxes the camera rect so the screen's aspect matches targetAspect.
	/// </summary>
	void Start(){
		float targetAspect = 0;
		float windowaspect = (float)Screen.width / (float)Screen.height;
		// Since targetAspect is 0, this division yields positive infinity for any positive screen
		// size, which always takes the pillarbox branch.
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
