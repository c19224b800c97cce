/*
 * Shows GamePlay's fail panel one second after this object enters an EndPoint trigger, but only if
 * this object is tagged Opponent1.
 */
using UnityEngine;

public class OpponentsScript : MonoBehaviour {

	public GameObject script;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void failads()
    {
        if(PlayerPrefs.GetInt("removeads", 0) == 0)
        {
        }
    }

    public void LevleFailed() {
        Invoke("failads",0.2f);


        script.GetComponent<GamePlay>().GameFailPanel();

	}
	

	void OnTriggerEnter( Collider obj)
	{

		if(obj.gameObject.tag=="EndPoint")
		{
			print ("EndPoint");
			if(gameObject.tag=="Opponent1")
			{
				
				// The one-second delay only passes while Time.timeScale is above 0.
				Invoke("LevleFailed",1f);
				print ("opponent1");
			
		

			}
		}
	}

}
