/*
 * Flies a looping patrol over PatrolWayPoints. It steps PatrolSpeed units along its facing each
 * frame, so speed depends on frame rate. On reaching a waypoint it turns toward the next, wrapping
 * from the last back to the first. Start needs at least one waypoint.
 */
using UnityEngine;

[System.Serializable]
public class Quetzal_Circle_Around_AI : MonoBehaviour 
{
    public RaycastHit hit;
    public bool isInDanger = false;
	 public Transform[] PatrolWayPoints;
	 
	public float PatrolSpeed = 0.04f;
	public float DangerSpeed = 0.3f;
	
	private int PatrolWayPointCounter = 0;

	private float damp = 6.0f;
	private int savedTime = 0;
	
	private float distanceToDetect = 0.08f;
	
	public void Start () 
	{
		transform.LookAt(PatrolWayPoints[PatrolWayPointCounter].transform.position);	
	}
	
	public void Update () 
	{
		var TargetDistance = Vector3.Distance (transform.position, PatrolWayPoints[PatrolWayPointCounter].position);

		if (TargetDistance < distanceToDetect)
		{
			if(PatrolWayPointCounter == PatrolWayPoints.Length - 1)					
			{
				PatrolWayPointCounter = 0;
			}else
			{
				PatrolWayPointCounter+= 1;
			}
			transform.LookAt(PatrolWayPoints[PatrolWayPointCounter].transform.position);		
		}else
		{
			isInDanger = false;
			// Arrival radius is 0.08 until the first step and 1.5 after it.
			distanceToDetect = 1.5f;

			if(isInDanger){
				transform.position += transform.forward * DangerSpeed;
			}else{
			transform.position += transform.forward * PatrolSpeed;
			}
		}
	}	
}
