using UnityEngine;



public class Buff : MonoBehaviour {
    public string tooltip = "A generic buff.";
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Does nothing by default; subclasses override it to apply the buff.
    /// </summary>
    public virtual void Activate(Minion target) {

    }
}
