using UnityEngine;

public class HouseDeactivate : MonoBehaviour {
    public bool IsActive;
 
    // Use this for initialization
    void Start () 
    {
        // Every instance starts active whatever value is set in the Inspector.
        IsActive = true;
    }
}
