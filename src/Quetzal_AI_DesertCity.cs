/*
 * Moves a flying creature along PatrolWayPoints by stepping its transform forward each frame, but
 * only while the player is within WaitDistance. On reaching the last waypoint it destroys itself.
 * Any exception in Update is caught and ignored, so a missing player or waypoint leaves it
 * standing still.
 */
using UnityEngine;

[System.Serializable]
public class Quetzal_AI_DesertCity : MonoBehaviour{

	private GameObject player;

    public RaycastHit hit;
    public bool isInDanger = false;
	public Transform[] PatrolWayPoints;
	public float WaitDistance = 10.0f;
	
	public float PatrolSpeed = 0.04f;
	public float DangerSpeed = 0.3f;
	
	private int PatrolWayPointCounter = 0;

	private float damp = 6.0f;
	private int savedTime = 0;
	
	private float distanceToDetect = 0.08f;
	
	public void Start () 
	{
		player = GameObject.FindWithTag("Player");
		transform.LookAt(PatrolWayPoints[PatrolWayPointCounter].transform.position);	
	}
	
	public void Update () 
	{

		try {
			
		var TargetDistance = Vector3.Distance (transform.position, PatrolWayPoints[PatrolWayPointCounter].position);
		var DistanceToTarget = Vector3.Distance (transform.position, player.transform.position);
		if (DistanceToTarget > WaitDistance)
		{
		}else if (TargetDistance < distanceToDetect)
		{
			if(PatrolWayPointCounter == PatrolWayPoints.Length - 1)					
			{
				PatrolWayPointCounter = 0;
                Destroy(gameObject);
			}else
			{
				PatrolWayPointCounter+= 1;
			}
			transform.LookAt(PatrolWayPoints[PatrolWayPointCounter].transform.position);		
		}else
		{
			isInDanger = false;
            // After the first moving frame the arrival radius grows from 0.08 to 1.5 units, so
            // later waypoints count as reached from farther away.
            distanceToDetect = 1.5f;

			if(isInDanger){
				transform.position += transform.forward * DangerSpeed;
			}else{
			transform.position += transform.forward * PatrolSpeed;
			}
		}
			
		}catch(System.Exception){
		}


	}	
}
