/*
 * Awake shows the child named by globalScript.gumMachineChosen and hides the first child, so the
 * choice applies before any Start runs.
 */
using UnityEngine;

public class machineDecorationClass : MonoBehaviour {

	void Awake () 
	{
		Transform childrenSelect = this.transform.Find(globalScript.gumMachineChosen);

		if (childrenSelect == this.transform) 
		{
			// When Find returns this transform itself, the first child is used.
			childrenSelect = this.transform.GetChild (0);
		}

		if (childrenSelect != null) 
		{
			this.transform.GetChild (0).gameObject.SetActive (false);	
			childrenSelect.gameObject.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
