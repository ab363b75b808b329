using UnityEngine;

public class SmallObstacleController : MonoBehaviour {
	public GameObject prefab;
	private int count = 2;
	// Use this for initialization
	void Start () {
		SetObstacles();		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Spawns count copies of prefab as children, so each SmallObstacle's local placement is
	/// relative to this object.
	/// </summary>
	public void SetObstacles (){
		for(int i=0; i<count; ++i){
			var newObj =  Instantiate(prefab) as GameObject;
			newObj.transform.parent = this.transform;
		}
	}
}
