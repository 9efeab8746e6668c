/*
 * On start, shows or hides the first three children of this object's first child according to
 * which Next_XML slots are set, and copies each set slot's active state onto that child's own
 * first child.
 */
using UnityEngine;

public class TreeChange : MonoBehaviour {
	GameObject Parent;
	[SerializeField]
	GameObject[] Next_XML = new GameObject[3];
	// Use this for initialization
	void Start () {
		Parent = gameObject.transform.GetChild (0).gameObject;
		if (!Parent.activeSelf) {
			return;
		}
		for (int i = 0; i < 3; i++) {
			if (Next_XML [i] == null) {
				Parent.transform.GetChild (i).gameObject.SetActive (false);
			} else {
				Parent.transform.GetChild (i).gameObject.SetActive (true);
				Parent.transform.GetChild (i).GetChild (0).gameObject.SetActive (Next_XML [i].activeSelf);
			}
		}

	}
}
