using UnityEngine;

public class CreditsArrow : MonoBehaviour {
	
	bool panning;
	private Vector3 intendedPosition;

	private float relaxSpeed = 0.5f;
	
	// Update is called once per frame
	void Update () {
		
		Vector3 mousePosition = Vector3.zero;
		
		if (Input.GetMouseButtonDown(0))
		{
			mousePosition = Input.mousePosition;
		}
		
		if(Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended)
		{
			mousePosition = Input.touches[0].position;
		}
		
		//something isn't zero!!
		if (mousePosition != Vector3.zero)
		{
			Ray ray =  Camera.main.ScreenPointToRay(mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast(ray, out hit)){
				//Menu Toggling
				if(hit.transform.name == "Arrow")
				{
					AudioController.Instance.PlaySound("MenuTone");
					SceneSwitcher.Instance.ChangeScenes("MenuScreen");
					panning = true;
				}
			}
		}
		
		if(panning)
		{
			// The camera eases from its own position halfway toward (0, 60, -100) each frame.
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, Vector3.up * 60 + Vector3.forward * -100, relaxSpeed);
		}
	}
}
