using UnityEngine;

public class SoundPlayerScript : MonoBehaviour {


	public SoundPlayerScript(){}
	
	void Start()
	{
		// One copy persists across scenes; any later duplicate removes itself.
		DontDestroyOnLoad(this);
		
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
