using UnityEngine;

public class MoveGroundMainMenu : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		transform.Translate (0,0,Time.deltaTime*10);
		if (transform.position.z >= 350)
		{
			Vector3 position = transform.position;
			position.z = 0;
			transform.position = position;
		}
	
	}
}
